/*
 * Checks the embedded resources: appsettings.json must bind into GlobalSetting with every needed
 * value set, and the launch image must start with a PNG signature.
 */
using CrossWebView.Core.Configuration;
using CrossWebView.ProfileResources;
using Microsoft.Extensions.Configuration;

namespace CrossWebView.Core.Tests;

public class ProfileResourcesTests
{
    [Fact]
    public void EmbeddedAppSettings_BindIntoGlobalSetting()
    {
        // Configuration binds by property name onto GlobalSetting and its nested option objects.
        var globalSetting = new ConfigurationBuilder().AddEmbeddedAppSettings().Build().Get<GlobalSetting>()!;

        Assert.NotEmpty(globalSetting.StartupOption.Hosts);
        Assert.True(globalSetting.StartupOption.PingPongTestingTimeoutSeconds > 0);
        Assert.False(string.IsNullOrEmpty(globalSetting.StartupOption.Launch.RemoteImage));
        Assert.False(string.IsNullOrEmpty(globalSetting.LogOption.Url));
        Assert.False(string.IsNullOrEmpty(globalSetting.LogOption.Project));
    }

    [Fact]
    public void DesktopLaunchImage_IsAnEmbeddedPng()
    {
        // Same naming rule as AddEmbeddedAppSettings.
        var resourceName = "CrossWebView.ProfileResources." + ResourceFilenameHelper.DesktopLaunchImageName;
        using var stream = ResourceFilenameHelper.ResourceAssembly.GetManifestResourceStream(resourceName);

        Assert.NotNull(stream);
        // Reads exactly eight bytes; ReadExactly throws if the stream is shorter.
        var signature = new byte[8];
        stream.ReadExactly(signature);
        // The standard eight-byte PNG file signature.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, signature);
    }
}
