// Stand-in for CefSharp.Wpf's browser control (not served by NuGet here): an empty WPF control
// that loads and renders nothing.
using System.Windows.Controls;

namespace CefSharp.Wpf;

public class CefSettings
{
    public string? RootCachePath { get; set; }
    public string? CachePath { get; set; }
    public LogSeverity LogSeverity { get; set; }
}

public class ChromiumWebBrowser : Control, IWebBrowser
{
    public IRenderProcessMessageHandler? RenderProcessMessageHandler { get; set; }
    public JavascriptObjectRepository JavascriptObjectRepository { get; } = new();

    public void LoadUrl(string url)
    {
    }

    public void Stop()
    {
    }

    public void Reload(bool ignoreCache)
    {
    }

    public void ExecuteScriptAsync(string script)
    {
    }
}
