// Stand-in for SystemInfoLibrary (not served by NuGet here): only the members the program calls,
// with the operating system type read from the OS the program runs on.
using System.Runtime.InteropServices;

namespace SystemInfoLibrary.OperatingSystem;

public enum OperatingSystemType
{
    Unknown,
    Windows,
    MacOSX,
    Linux
}

public class OperatingSystemInfo
{
    public OperatingSystemType OperatingSystemType { get; private init; }

    public static OperatingSystemInfo GetOperatingSystemInfo() => new()
    {
        OperatingSystemType = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? OperatingSystemType.Windows
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? OperatingSystemType.MacOSX
            : RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? OperatingSystemType.Linux
            : OperatingSystemType.Unknown
    };
}
