/*
 * Tests the PRIDALIN user and product services against a local server from ServerFixture. Each
 * test clears PlayerPrefs and points the SDK at the fixture's port; some open a RecordingServer
 * that answers "{}" and records the request body and headers, so what the services send can be
 * checked.
 */
using System;
using System.IO;
using PRIDALIN;
using UnityEngine;
using Xunit;

public class PridalinTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// The services take a MonoBehaviour; a MenuScript on a new GameObject serves for every test in
    /// this class.
    /// </summary>
    private readonly MonoBehaviour mono = new GameObject().AddComponent<MenuScript>();
    private readonly UserService users = new UserService();

    public PridalinTests(ServerFixture fixture)
    {
        // Removing a stored sdk_uid makes RegisterUserIfNeeded register anew unless a test stores
        // one itself.
        PlayerPrefs.DeleteAll();
        TestServers.UseServerAt(fixture.Port);
    }

    [Fact]
    public void RegisterUserIfNeededStoresTheUidTheServerAnswers()
    {
        users.RegisterUserIfNeeded(mono);
        // The server's uid is 64 lowercase hexadecimal characters, and the same value is kept
        // under the sdk_uid key.
        Assert.Matches("^[0-9a-f]{64}$", users.UID());
        Assert.Equal(users.UID(), PlayerPrefs.GetString("sdk_uid"));
    }

    [Fact]
    public void GetProductLogsTheProductAndCallsTheCompletion()
    {
        users.RegisterUserIfNeeded(mono);
        var completed = false;
        var log = new StringWriter();
        var console = Console.Out;
        // The product is logged to the console, so standard output is redirected and restored in
        // finally.
        Console.SetOut(log);
        try
        {
            var position = new LocationInfo { latitude = 52.52f, longitude = 13.4f };
            new ProductService().GetProduct(mono, users.UID(), position, "04A1B2C3x5566", TTLockType.locked, () => completed = true);
        }
        finally
        {
            Console.SetOut(console);
        }
        // The completion has already run when GetProduct returns, so the flag can be checked
        // straight away.
        Assert.True(completed);
        Assert.Contains("\"identifier\":\"04A1B2C3x5566\"", log.ToString());
        Assert.Contains("\"tagType\":\"ntag213\",\"tampered\":false", log.ToString());
    }

    [Fact]
    public void RegisteringIsSkippedWhenAUidIsStored()
    {
        PlayerPrefs.SetString("sdk_uid", "stored-uid");
        users.RegisterUserIfNeeded(mono);
        Assert.Equal("stored-uid", users.UID());
    }

    [Fact]
    public void AnAnswerWithoutUidStoresAnEmptyOne()
    {
        using var server = new RecordingServer("{}");
        users.RegisterUserIfNeeded(mono);
        // The registration request carries a uid field; an answer without one leaves the stored
        // UID empty.
        Assert.Contains("\"uid\":", server.Body);
        Assert.Equal(string.Empty, users.UID());
    }

    /// <summary>
    /// The first row yields ntag213 with both tamper flags false; the other two yield ntag213tt,
    /// tamper-capable, with tamperedState true only for unlocked.
    /// </summary>
    [Theory]
    [InlineData("04A1B2C3x5566", TTLockType.undefined, "ntag213", "false", "false")]
    [InlineData("04A1B2C3D4E5", TTLockType.locked, "ntag213tt", "true", "false")]
    [InlineData("04A1B2C3D4E5", TTLockType.unlocked, "ntag213tt", "true", "true")]
    public void GetProductSendsTheHeadersOfTheIdentifierAndLockType(string identifier, TTLockType lockType,
        string tagType, string tamperCapable, string tamperedState)
    {
        using var server = new RecordingServer("{}");
        new ProductService().GetProduct(mono, "some-uid", new LocationInfo(), identifier, lockType, () => { });
        Assert.Equal(tagType, server.Headers[HeaderKeys.tagType]);
        Assert.Equal(tamperCapable, server.Headers[HeaderKeys.tamperCapable]);
        Assert.Equal(tamperedState, server.Headers[HeaderKeys.tamperedState]);
        // A default LocationInfo is sent as 0 for both latitude and longitude.
        Assert.Equal("0", server.Headers[HeaderKeys.latitude]);
        Assert.Equal("0", server.Headers[HeaderKeys.longitude]);
    }

    [Fact]
    public void AnUnregisteredUidIsRefusedAndTheCompletionIsNotCalled()
    {
        var completed = false;
        // The fixture's server does not know this uid, so the request is refused and the
        // completion never runs.
        new ProductService().GetProduct(mono, "unregistered-uid", new LocationInfo(), "04A1B2C3D4E5", TTLockType.locked, () => completed = true);
        Assert.False(completed);
    }
}
