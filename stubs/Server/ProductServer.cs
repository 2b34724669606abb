// Stand-in for the PRIDALIN backend server, which can't be had here. It serves the two endpoints that
// the SDK calls, on 127.0.0.1 at the port that the PRIDALIN_PORT setting gives (5080 by default):
//   POST /user/register         records the uid it is sent and answers it as {"uid": ...}
//   GET  /product/<identifier>  answers a registered uid (header X-TT-UID) with the product of that
//                               identifier from products.json beside it, with the tag type and tamper
//                               state that the request's headers gave; an unknown identifier gets 404
// Every request must carry the SDK's signature (header X-TT-Signature): the SHA-256, as lowercase hex,
// of the method, path, body and the request's other X-TT- headers; a bad one, or an unknown uid, gets 401.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

public sealed class ProductServer : IDisposable
{
    private const string productPath = "/product/";
    private readonly HttpListener listener = new HttpListener();
    private readonly HashSet<string> uids = new HashSet<string>();
    private readonly JsonObject catalogue;

    public ProductServer(int port)
    {
        catalogue = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "products.json"))).AsObject();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Task.Run(Serve);
    }

    public static void Main()
    {
        var port = int.Parse(Environment.GetEnvironmentVariable("PRIDALIN_PORT") ?? "5080");
        using var server = new ProductServer(port);
        Console.WriteLine($"PRIDALIN server stand-in on http://127.0.0.1:{port}");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Dispose() => listener.Close();

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException)
            {
                return;
            }
            var body = new StreamReader(context.Request.InputStream).ReadToEnd();
            var (status, answer) = Answer(context.Request, body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer.ToJsonString()));
            context.Response.Close();
        }
    }

    private (int, JsonObject) Answer(HttpListenerRequest request, string body)
    {
        var path = request.Url.AbsolutePath;
        if (request.Headers["X-TT-Signature"] != Signature(request, body))
        {
            return (401, Refusal("bad signature"));
        }
        if (request.HttpMethod == "POST" && path == "/user/register")
        {
            var uid = (string)JsonNode.Parse(body)["uid"];
            uids.Add(uid);
            return (200, new JsonObject { ["uid"] = uid });
        }
        if (request.HttpMethod != "GET" || !path.StartsWith(productPath))
        {
            return (404, Refusal("no endpoint " + request.HttpMethod + " " + path));
        }
        if (!uids.Contains(request.Headers["X-TT-UID"] ?? string.Empty))
        {
            return (401, Refusal("unknown uid"));
        }
        var identifier = Uri.UnescapeDataString(path.Substring(productPath.Length));
        if (!catalogue.TryGetPropertyValue(identifier, out var product))
        {
            return (404, Refusal("unknown identifier " + identifier));
        }
        var answer = product.DeepClone().AsObject();
        answer["identifier"] = identifier;
        answer["tagType"] = request.Headers["X-TT-Tag-Type"];
        answer["tampered"] = request.Headers["X-TT-Tampered-State"] == "true";
        return (200, answer);
    }

    private static JsonObject Refusal(string error) => new JsonObject { ["error"] = error };

    private static string Signature(HttpListenerRequest request, string body)
    {
        var lines = request.Headers.AllKeys
            .Where(name => name.StartsWith("X-TT-", StringComparison.OrdinalIgnoreCase)
                && !name.Equals("X-TT-Signature", StringComparison.OrdinalIgnoreCase))
            .Select(name => name.ToLowerInvariant() + ":" + request.Headers[name])
            .OrderBy(line => line, StringComparer.Ordinal);
        var text = request.HttpMethod + "\n" + request.RawUrl + "\n" + body + "\n" + string.Join("\n", lines);
        return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
    }
}
