/*
 * Key and optional value; the serialized JSON keeps the lower-case names key and value.
 */
namespace CrossWebView.Core.JavascriptBinding;

public record BridgeData(string key, object? value);
