/*
 * Runs a script in each new JavaScript context. The script binds the object registered as
 * "jsBridge" and defines invokeCSharpAction, so page code can hand a string to
 * JsBridge.InvokeAction. The other render-process callbacks are left empty.
 */
using CefSharp;

namespace CrossWebView.WPF.Browser;

public class RenderProcessMessageHandler : IRenderProcessMessageHandler
{
    private const string JavascriptFunction =
        "CefSharp.BindObjectAsync('jsBridge');" +
        "function invokeCSharpAction(data){jsBridge.invokeAction(data);}";

    public void OnContextCreated(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
    {
        chromiumWebBrowser.ExecuteScriptAsync(JavascriptFunction);
    }

    public void OnContextReleased(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame)
    {
    }

    public void OnFocusedNodeChanged(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IDomNode node)
    {
    }

    public void OnUncaughtException(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame,
        JavascriptException exception)
    {
    }
}
