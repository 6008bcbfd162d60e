namespace CrossWebView.WPF {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.1.0.0")]
    internal sealed partial class WpfProperties : global::System.Configuration.ApplicationSettingsBase {
        
        private static WpfProperties defaultInstance = ((WpfProperties)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WpfProperties())));
        
        public static WpfProperties Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string hosts {
            get {
                return ((string)(this["hosts"]));
            }
            set {
                this["hosts"] = value;
            }
        }
    }
}
