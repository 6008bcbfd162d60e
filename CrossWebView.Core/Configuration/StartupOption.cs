/*
 * Startup settings: candidate hosts, ping timeout in seconds, and launch screen options.
 */
namespace CrossWebView.Core.Configuration;

public class StartupOption
{
    public List<string> Hosts { get; set; } = [];
    public int PingPongTestingTimeoutSeconds { get; set; }
    public LaunchOption Launch { get; set; } = new();
}
