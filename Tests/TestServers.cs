using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

static class TestServers
{
    public static int FreePort()
    {
        // Port 0 lets the OS choose a free port. The probe is stopped so the real server can bind
        // it, though another process could take it in between.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public static void UseServerAt(int port)
    {
        // Process-wide, so every later request goes to this port until the next call changes it.
        Environment.SetEnvironmentVariable("PRIDALIN_SERVER", "http://127.0.0.1:" + port);
    }
}

/// <summary>The PRIDALIN server stand-in, started once for a test class on a free loopback port.</summary>
public sealed class ServerFixture : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so Port is set when the server starts.
    /// </summary>
    public readonly int Port = TestServers.FreePort();
    private readonly ProductServer server;

    public ServerFixture()
    {
        server = new ProductServer(Port);
    }

    public void Dispose() => server.Dispose();
}

/// <summary>Answers one request with the given JSON and keeps what was asked.</summary>
sealed class RecordingServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Task serving;
    public NameValueCollection Headers;
    public string Body;

    public RecordingServer(string answer)
    {
        var port = TestServers.FreePort();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // Points the service here and leaves it so; the next UseServerAt changes it back.
        TestServers.UseServerAt(port);
        // Serves exactly one request; later ones find no handler.
        serving = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            Headers = context.Request.Headers;
            Body = new StreamReader(context.Request.InputStream).ReadToEnd();
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer));
            context.Response.Close();
        });
    }

    public void Dispose()
    {
        // Waits up to 5 s for the request. If none came, Close ends the pending GetContextAsync.
        serving.Wait(TimeSpan.FromSeconds(5));
        listener.Close();
    }
}
