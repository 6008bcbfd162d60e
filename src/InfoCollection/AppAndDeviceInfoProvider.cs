/*
 * Supplies app and device details to the logger. Product name, assembly name and version come from
 * the executing assembly, Platform comes from the operating system type, and Client is fixed to
 * "wpf". Assembly and OS information are read once into static fields. The network and device
 * properties are never assigned here and stay null.
 */
using System.Reflection;
using CrossWebView.Core;
using SystemInfoLibrary.OperatingSystem;

namespace CrossWebView.WPF.InfoCollection;

public class AppAndDeviceInfoProvider : IAppAndDeviceInfoProvider
{
    private static readonly Assembly Assembly = Assembly.GetExecutingAssembly();
    private static readonly OperatingSystemInfo OperatingSystemInfo = OperatingSystemInfo.GetOperatingSystemInfo();

    public string AppName { get; } = Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
    public string PackageName { get; } = Assembly.GetName().Name;
    public string Version { get; } = Assembly.GetName().Version?.ToString();
    public string Platform { get; } = OperatingSystemInfo.OperatingSystemType.ToString();
    public string Client { get; } = "wpf";
    public string NetworkAccess { get; }
    public string Device { get; }   
    public string Manufacturer { get; }
    public string DeviceName { get; }
    public string DeviceVersion { get; }
    public string Idiom { get; }
    public string DeviceType { get; }
}
