/*
 * Adds the appsettings.json embedded in the ProfileResources assembly as a JSON configuration
 * source, naming the resource by namespace prefix plus file name.
 */
using Microsoft.Extensions.Configuration;

namespace CrossWebView.ProfileResources;

public static class EmbeddedAppSettingsExtensions
{
    public static IConfigurationBuilder AddEmbeddedAppSettings(this IConfigurationBuilder builder)
    {
        var resourceName = "CrossWebView.ProfileResources." + ResourceFilenameHelper.AppSettingsName;
        return builder.AddJsonStream(ResourceFilenameHelper.ResourceAssembly.GetManifestResourceStream(resourceName)!);
    }
}
