// Stand-in for CefSharp (not served by NuGet here): only the types and members the program calls.
// There is no Chromium behind it; it renders nothing and runs no script.
namespace CefSharp;

public enum LogSeverity
{
    Disable
}

public static class Cef
{
    public static bool Initialize(Wpf.CefSettings settings, bool performDependencyCheck) => true;

    public static void EnableHighDPISupport()
    {
    }
}

public interface IWebBrowser
{
    void ExecuteScriptAsync(string script);
}

public interface IBrowser;

public interface IFrame;

public interface IDomNode;

public class JavascriptException;

public interface IRenderProcessMessageHandler
{
    void OnContextCreated(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);
    void OnContextReleased(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);
    void OnFocusedNodeChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IDomNode node);
    void OnUncaughtException(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, JavascriptException exception);
}

public class BindingOptions
{
    public static BindingOptions DefaultBinder { get; } = new();
}

public class JavascriptBindingSettings
{
    public bool LegacyBindingEnabled { get; set; }
}

public class JavascriptObjectRepository
{
    public JavascriptBindingSettings Settings { get; } = new();

    public void Register(string name, object objectToBind, BindingOptions? options = null)
    {
    }
}
