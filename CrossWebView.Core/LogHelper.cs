using System.Net.Http.Json;
using System.Text.Json;

namespace CrossWebView.Core;

public class LogHelper(string url, string project, IAppAndDeviceInfoProvider provider)
{
    private static readonly HttpClient Client = new();

    // One JSON record: the provider's app and device fields, the project and the message.
    public Task<HttpResponseMessage> Log(string message)
    {
        var record = JsonSerializer.SerializeToNode(provider, JsonSerializerOptions.Web)!.AsObject();
        record["project"] = project;
        record["message"] = message;
        return Client.PostAsJsonAsync(url, record);
    }
}
