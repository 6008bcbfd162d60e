/*
 * Posts one log line to a local listener and checks that the JSON body carries the message, the
 * project and the provider's fields.
 */
using System.Net;
using System.Text.Json.Nodes;
using CrossWebView.WPF.InfoCollection;

namespace CrossWebView.Core.Tests;

public class LogHelperTests
{
    [Fact]
    public async Task Log_PostsTheMessageProjectAndDeviceFields()
    {
        var (url, body) = LoopbackServer.Answering(HttpStatusCode.OK);
        // Uses the WPF provider; the assertions expect its client to be wpf and its package name
        // to be this test assembly's.
        var provider = new AppAndDeviceInfoProvider();

        await new LogHelper(url, "CrossWebView", provider).Log("Ping All Fail: []");

        var record = JsonNode.Parse(await body)!;
        Assert.Equal("Ping All Fail: []", (string?)record["message"]);
        Assert.Equal("CrossWebView", (string?)record["project"]);
        Assert.Equal("wpf", (string?)record["client"]);
        Assert.Equal(provider.Platform, (string?)record["platform"]);
        Assert.Equal("CrossWebView.Core.Tests", (string?)record["packageName"]);
    }
}
