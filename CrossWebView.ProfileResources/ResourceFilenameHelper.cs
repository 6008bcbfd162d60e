/*
 * Names of resources embedded in this assembly, plus the assembly itself for
 * GetManifestResourceStream lookups.
 */
using System.Reflection;

namespace CrossWebView.ProfileResources;

public static class ResourceFilenameHelper
{
    public const string AppSettingsName = "appsettings.json";
    public const string DesktopLaunchImageName = "desktop_launch.png";

    public static Assembly ResourceAssembly { get; } = typeof(ResourceFilenameHelper).Assembly;
}
