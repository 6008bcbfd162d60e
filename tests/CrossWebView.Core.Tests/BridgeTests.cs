/*
 * Checks that a StorageSet message parses into BridgeParser and that its data serializes back to
 * the same JSON.
 */
using System.Text.Json;
using CrossWebView.Core.Extensions;
using CrossWebView.Core.JavascriptBinding;

namespace CrossWebView.Core.Tests;

public class BridgeTests
{
    [Fact]
    public void StorageSetMessage_ParsesAndItsDataSerialisesBack()
    {
        var data = JsonSerializer.Deserialize<BridgeParser>("""{"method":"StorageSet","data":{"key":"token","value":{"a":1}}}""")!;

        Assert.Equal("StorageSet", data.method);
        // The nested value deserializes as a JsonElement, so it serializes back unchanged.
        Assert.Equal("""{"key":"token","value":{"a":1}}""", new BridgeData(data.data!.key, data.data.value).ToJson());
    }
}
