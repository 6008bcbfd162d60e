/*
 * Starts the desktop app: builds configuration from embedded app settings, initializes CefSharp
 * with cache folders under the local app data folder, fills the dependency container, then
 * resolves, sets up and shows the main window. The order in OnStartup matters: Configuration must
 * exist before InitializeCef and ConfigureServices read it. InitializeCef also seeds the saved
 * hosts string in WpfProperties before ConfigureServices parses it. That saved string is
 * overwritten with the configured hosts only when it is empty, unparsable or an empty list.
 */
using System.Configuration;
using System.IO;
using System.Text.Json;
using System.Windows;
using CrossWebView.Core;
using CrossWebView.Core.Configuration;
using CrossWebView.Core.Extensions;
using CrossWebView.ProfileResources;
using CrossWebView.WPF.InfoCollection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using CefSharp.Wpf;
using CefSharp;

namespace CrossWebView.WPF;

public partial class App
{
    public static IServiceProvider ServiceProvider { get; private set; } = null!;
    public static IConfiguration Configuration { get; private set; } = null!;

    /// <summary>
    /// SetUp is awaited so that host selection and the launch image are ready before the window is
    /// shown.
    /// </summary>
    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        InitializeConfiguration();
        var globalSetting = Configuration.Get<GlobalSetting>();
        InitializeCef(globalSetting);
        
        var services = new ServiceCollection();
        ConfigureServices(services);
        ServiceProvider = services.BuildServiceProvider();

        var mainWindow = ServiceProvider.GetRequiredService<MainWindow>();
        await mainWindow.SetUp();
        mainWindow.Show();
    }

    private void InitializeCef(GlobalSetting globalSetting)
    {
        AppContext.SetSwitch("Switch.System.Windows.Input.Stylus.EnablePointerSupport", true);
        
        var settings = new CefSettings();
        var localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        var workingDir = globalSetting.LogOption.Project;
        // Both cache folders sit under LocalApplicationData\<LogOption.Project>, with CachePath
        // nested inside RootCachePath.
        settings.RootCachePath = Path.Combine(localAppDataFolder, workingDir, "cache"); //渲染layer cache location
        settings.CachePath = Path.Combine(localAppDataFolder, workingDir, @"cache\global"); //cookies cache location
        settings.LogSeverity = LogSeverity.Disable;

        Cef.Initialize(settings, true);
        Cef.EnableHighDPISupport();
        
        // A stored non-empty host list is kept across runs; the configured hosts are written only
        // when ValidateHosts finds nothing usable.
        if (ValidateHosts())
        {
            WpfProperties.Default.hosts = globalSetting.StartupOption.Hosts.ToJson();
            WpfProperties.Default.Save();
        }
    }

    private static void InitializeConfiguration()
    {
        Configuration = new ConfigurationBuilder()
            .AddEmbeddedAppSettings()
            .Build();
    }

    /// <summary>
    /// Returns true when the saved hosts must be replaced. Examples: an empty string gives true,
    /// text that fails to parse gives true, "null" or "[]" gives true, and a list with one entry
    /// gives false.
    /// </summary>
    private static bool ValidateHosts()
    {
        if (string.IsNullOrEmpty(WpfProperties.Default.hosts)) return true;
        try
        {
            var hosts = JsonSerializer.Deserialize<List<string>>(WpfProperties.Default.hosts);
            return hosts == null || hosts.Count == 0;
        }
        catch
        {
            return true;
        }
    }

    private void ConfigureServices(IServiceCollection services)
    {
        services.AddTransient<MainWindow>();

        // Binding this section lets MainWindow receive StartupOption through IOptions.
        services.Configure<StartupOption>(Configuration.GetSection("StartupOption"));

        var globalSetting = Configuration.Get<GlobalSetting>();
        var startupOption = globalSetting.StartupOption;

        // Relies on InitializeCef having stored a parsable list. Union merges the saved hosts with
        // the configured ones and drops duplicates.
        var lineHelper = new LineHelper(JsonSerializer.Deserialize<List<string>>(WpfProperties.Default.hosts)!.Union(startupOption.Hosts),
            startupOption.PingPongTestingTimeoutSeconds);
        services.AddSingleton(lineHelper);

        var logOption = globalSetting.LogOption;
        var logHelper = new LogHelper(logOption.Url, logOption.Project, new AppAndDeviceInfoProvider());
        services.AddSingleton(logHelper);
    }
}
