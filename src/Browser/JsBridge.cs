/*
 * Passes strings from page JavaScript to a callback, and ignores a null callback or null data.
 */
namespace CrossWebView.WPF.Browser;

public class JsBridge
{
    private readonly Action<string> _action;

    public JsBridge(Action<string> action)
    {
        _action = action;
    }

    public void InvokeAction(string data)
    {
        if(_action == null || data == null)
            return;
        
        _action(data);
    }
}
