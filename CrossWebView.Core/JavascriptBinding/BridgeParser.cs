/*
 * Deserialization target for bridge messages; the JSON fields must be named method and data
 * exactly.
 */
namespace CrossWebView.Core.JavascriptBinding;

public class BridgeParser
{
    public string? method { get; set; }
    public BridgeData? data { get; set; }
}
