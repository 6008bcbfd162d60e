/*
 * Log endpoint URL and project name, both empty strings by default.
 */
namespace CrossWebView.Core.Configuration;

public class LogOption
{
    public string Url { get; set; } = "";
    public string Project { get; set; } = "";
}
