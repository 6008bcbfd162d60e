/*
 * Hosts the browser and a launch overlay on top of it. The constructor registers JsBridge so page
 * script can call back into the window. App must then call SetUp, which picks a reachable host,
 * loads it, and sets the launch image and its close timer. The page sends JSON messages that carry
 * a method name. These close the launch view, or read and write values kept as JSON strings in
 * WpfProperties. Replies go to the page's invokeCallback function.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CefSharp;
using CefSharp.Wpf;
using CrossWebView.Core;
using CrossWebView.Core.Build;
using CrossWebView.Core.Configuration;
using CrossWebView.Core.Extensions;

using CrossWebView.Core.JavascriptBinding;
using CrossWebView.ProfileResources;
using CrossWebView.WPF.Browser;

using Microsoft.Extensions.Options;

namespace CrossWebView.WPF;

public partial class MainWindow
{
    private readonly LineHelper _lineHelper;
    private readonly LogHelper _logHelper;
    private readonly IOptions<StartupOption> _settings;


    public static readonly DependencyProperty LaunchImageProperty =
        DependencyProperty.Register(nameof(LaunchImage), typeof(ImageSource), typeof(MainWindow));

    public ImageSource LaunchImage
    {
        get => (ImageSource)GetValue(LaunchImageProperty);
        set => SetValue(LaunchImageProperty, value);
    }

    public MainWindow(IOptions<StartupOption> settings, LineHelper lineHelper, LogHelper logHelper)
    {
        _lineHelper = lineHelper;
        _logHelper = logHelper;
        _settings = settings;

        InitializeComponent();
        HookJavascriptCallbackToBrowser();

        // First throws if the entry assembly has no BuildPropertyAttribute named "ProductName".
        Window.Title = Assembly.GetEntryAssembly().GetCustomAttributes<BuildPropertyAttribute>().First(prop => prop.Name == "ProductName")
            .Value;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
    }

    public async Task SetUp()
    {
        // When no host answers, pickHost is empty and the launch image falls back to the embedded
        // one.
        var pickHost = await PickHost();
        InitializeLaunchImage(_settings.Value.Launch, pickHost);
        InitializeLaunchViewTimer(_settings.Value.Launch);
    }

    private void InitializeLaunchImage(LaunchOption launchOption, string pickHost)
    {
        if (launchOption.Disable) return;

        if (string.IsNullOrEmpty(pickHost) || string.IsNullOrEmpty(launchOption.RemoteImage))
        {
            LaunchImage = LoadDesktopLaunchImage();
            return;
        }

        var image = new BitmapImage();
        image.BeginInit();
        image.DownloadFailed += (sender, args) =>
        {
            // If the download fails, the embedded image is put straight on LaunchView.Image.
            LaunchView.Image = LoadDesktopLaunchImage();
        };
        image.CacheOption = BitmapCacheOption.OnLoad;
        // A relative RemoteImage resolves against the host address, while an absolute one replaces
        // it.
        image.UriSource = new Uri(new Uri(pickHost), launchOption.RemoteImage);
        image.EndInit();
        LaunchImage = image;
    }

    private void InitializeLaunchViewTimer(LaunchOption launchOption)
    {
        if (launchOption.Disable)
        {
            CloseLaunchView();
            return;
        }

        // The overlay closes on whichever comes later: the timer tick setting IsTimeout, or the
        // page's CloseLaunchView setting IsInvokeClosed. Each side closes it only if the other
        // flag is already set.
        var closeLaunchViewTimer = new DispatcherTimer
        {
            Interval = TimeSpan.FromSeconds(launchOption.MinDisplaySeconds)
        };
        closeLaunchViewTimer.Tick += (_, _) =>
        {
            LaunchView.IsTimeout = true;
            if (LaunchView.IsInvokeClosed) CloseLaunchView();
        };

        closeLaunchViewTimer.Start();
    }

    private void HookJavascriptCallbackToBrowser()
    {
        var jsCallback = new JsBridge(jsonParameters =>
        {
            Trace.WriteLine("#############");
            Trace.WriteLine(jsonParameters);
            Trace.WriteLine("#############");
            // Malformed JSON throws here; a null result comes only from the literal "null".
            var data = JsonSerializer.Deserialize<BridgeParser>(jsonParameters);

            if (data == null)
            {
                Trace.WriteLine("Empty js invoke parameters");
                return;
            }

            switch (data.method)
            {
                case "CloseLaunchView":
                    TryCloseLaunchView();
                    ExecuteJavascriptAsync("Ready");
                    break;
                case "StorageSet":
                    SetProperty(data.data!);
                    break;
                case "StorageGet":
                    var value = GetProperty(data.data!);
                    // Replies under the same method name with the requested key and its parsed
                    // value, or null if nothing is stored.
                    ExecuteJavascriptAsync(data.method, new BridgeData(data.data!.key, value));
                    break;
                default:
                    Trace.WriteLine("Undefined method: " + data.method);
                    break;
            }
        });
        
        Browser.RenderProcessMessageHandler = new RenderProcessMessageHandler();
        Browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
        // Registered in the constructor, before any page loads, so the name bound by the injected
        // script already exists.
        Browser.JavascriptObjectRepository.Register("jsBridge", jsCallback, options: BindingOptions.DefaultBinder);
    }

    private void TryCloseLaunchView()
    {
        LaunchView.IsInvokeClosed = true;
        if (LaunchView.IsTimeout) CloseLaunchView();
    }

    private void CloseLaunchView()
    {
        // Dispatcher.Invoke lets both the JavaScript callback and the timer call this.
        Dispatcher.Invoke(() => { MainLayout.Children.Remove(LaunchView); });
    }

    private void ExecuteJavascriptAsync(string method, BridgeData? data = null)
    {
        // ToJson turns data into JSON text, which is then quoted again as a string literal, so
        // invokeCallback receives JSON text to parse.
        var script = $"invokeCallback({JsonSerializer.Serialize(method)}, {JsonSerializer.Serialize(data.ToJson())})";
        Browser.ExecuteScriptAsync(script);
    }

    private object? GetProperty(BridgeData data)
    {
        // An unknown key gets a setting cloned from the "hosts" definition, so reading it yields
        // an empty string and the method returns null. Stored text is parsed back with
        // Deserialize<object>, which gives a JsonElement.
        if (WpfProperties.Default.Properties[data.key] == null)
        {
            WpfProperties.Default.Properties.Add(new SettingsProperty(WpfProperties.Default.Properties["hosts"]!) { Name = data.key });
        }

        var value = WpfProperties.Default[data.key] as string;
        return string.IsNullOrEmpty(value) ? null : JsonSerializer.Deserialize<object>(value);
    }

    private void SetProperty(BridgeData data)
    {
        // Values are stored as JSON text. A new key is added by cloning the "hosts" setting
        // definition before assigning the value, and Save then persists all user settings.
        if (WpfProperties.Default.Properties.Cast<SettingsProperty>().Any(prop => prop.Name == data.key))
        {
            WpfProperties.Default[data.key] = data.value.ToJson();
        }
        else
        {
            //Dynamic add settings is very expensive
            var settingsProperty = new SettingsProperty(WpfProperties.Default.Properties["hosts"]!)
            {
                Name = data.key,
                DefaultValue = data.value.ToJson()
            };
            WpfProperties.Default.Properties.Add(settingsProperty);
            WpfProperties.Default[data.key] = data.value.ToJson();
        }

        WpfProperties.Default.Save();
    }

    private async Task<string> PickHost()
    {
        var pickHost = await _lineHelper.PickHostAsync();

        // With no reachable host, the browser is not navigated, and every tried host is logged.
        if (string.IsNullOrEmpty(pickHost))
        {
            MessageBox.Show(this, "找不到可用的线路，请联系平台客服", "Oops");
            _logHelper.Log("Ping All Fail: " + _lineHelper.Hosts.ToJson());
        }
        else
        {
            Browser.LoadUrl(pickHost);
        }

        return pickHost;
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.F5)
        {
            Browser.Stop();
            // F5 stops the current load and reloads while bypassing the cache.
            Browser.Reload(true);
        }
    }

    internal static BitmapFrame? LoadDesktopLaunchImage()
    {
        var resourceName = "CrossWebView.ProfileResources." + ResourceFilenameHelper.DesktopLaunchImageName;
        using var stream = ResourceFilenameHelper.ResourceAssembly.GetManifestResourceStream(resourceName);
        // Returns null when the embedded resource is missing.
        if (stream == null) return null;

        // With the OnLoad cache option the pixels are read at once, so the stream can be disposed
        // when the method returns.
        return BitmapFrame.Create(stream, BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.OnLoad);
    }
}
