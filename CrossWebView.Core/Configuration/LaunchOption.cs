/*
 * Launch screen settings: a disable flag, an optional remote image and minimum display seconds.
 */
namespace CrossWebView.Core.Configuration;

public class LaunchOption
{
    public bool Disable { get; set; }
    public string? RemoteImage { get; set; }
    public int MinDisplaySeconds { get; set; }
}
