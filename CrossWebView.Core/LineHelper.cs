/*
 * Picks a working host by requesting every candidate at once through one shared HttpClient;
 * PingAsync turns failures into null, and PickHostAsync returns the first non-null result in
 * completion order.
 */
namespace CrossWebView.Core;

public class LineHelper(IEnumerable<string> hosts, int pingPongTestingTimeoutSeconds)
{
    public IReadOnlyList<string> Hosts { get; } = hosts.ToList();

    // Tests every host at once; the first that answers with a success status within the timeout wins.
    public async Task<string?> PickHostAsync()
    {
        // The timeout bounds each ping, so when every host stays silent the result is null after
        // about that many seconds.
        using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(pingPongTestingTimeoutSeconds) };
        await foreach (var ping in Task.WhenEach(Hosts.Select(host => PingAsync(client, host))))
        {
            if (await ping is { } host) return host;
        }

        return null;
    }

    private static async Task<string?> PingAsync(HttpClient client, string host)
    {
        try
        {
            using var response = await client.GetAsync(host, HttpCompletionOption.ResponseHeadersRead);
            return response.IsSuccessStatusCode ? host : null;
        }
        catch
        {
            return null;
        }
    }
}
