/*
 * A launch overlay control. Image is a bindable image source, and the label shows "V" plus the
 * assembly version. MainWindow sets IsTimeout and IsInvokeClosed to decide when to remove it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CrossWebView.WPF.InfoCollection;

namespace CrossWebView.WPF.Controls;

public partial class LaunchView : UserControl
{
    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.Register(nameof(Image), typeof(ImageSource), typeof(LaunchView));

    public ImageSource Image
    {
        get => (ImageSource)GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }
    
    public bool IsTimeout { get; set; }
    public bool IsInvokeClosed { get; set; }

    public LaunchView()
    {
        InitializeComponent();
        
        var appAndDeviceInfoProvider = new AppAndDeviceInfoProvider();
        VersionLabel.Content = $"V{appAndDeviceInfoProvider.Version}";
    }
}
