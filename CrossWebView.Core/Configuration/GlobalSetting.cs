/*
 * Root settings; both option groups start as empty instances rather than null.
 */
namespace CrossWebView.Core.Configuration;

public class GlobalSetting
{
    public StartupOption StartupOption { get; set; } = new();
    public LogOption LogOption { get; set; } = new();
}
