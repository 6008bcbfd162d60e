/*
 * App and device strings; LogHelper serializes this interface's properties, camel-cased, as fields
 * of each log record, for example PackageName as packageName.
 */
namespace CrossWebView.Core;

public interface IAppAndDeviceInfoProvider
{
    string AppName { get; }
    string PackageName { get; }
    string Version { get; }
    string Platform { get; }
    string Client { get; }
    string NetworkAccess { get; }
    string Device { get; }
    string Manufacturer { get; }
    string DeviceName { get; }
    string DeviceVersion { get; }
    string Idiom { get; }
    string DeviceType { get; }
}
