/*
 * Local HTTP endpoints for tests: a free port, a listener that answers one request with a given
 * status and returns its body, and a socket that never replies.
 */
using System.Net;
using System.Net.Sockets;

namespace CrossWebView.Core.Tests;

// HTTP endpoints on 127.0.0.1 for the tests.
internal static class LoopbackServer
{
    public static int FreePort()
    {
        // Port 0 lets the OS pick a free port; the listener is then stopped, so the port is only
        // reported, not held.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // Answers one request with the status and hands back the request's body.
    public static (string Url, Task<string> Body) Answering(HttpStatusCode status)
    {
        var url = $"http://127.0.0.1:{FreePort()}/";
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        return (url, AnswerAsync(listener, status));
    }

    // Takes connections and never answers.
    public static string Silent()
    {
        // Never accepted or stopped, so connections sit in the backlog and requests wait until the
        // client times out.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
    }

    private static async Task<string> AnswerAsync(HttpListener listener, HttpStatusCode status)
    {
        var context = await listener.GetContextAsync();
        using var reader = new StreamReader(context.Request.InputStream);
        var body = await reader.ReadToEndAsync();
        context.Response.StatusCode = (int)status;
        context.Response.Close();
        listener.Stop();
        return body;
    }
}
