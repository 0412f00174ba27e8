namespace EuropeEngulfed.NET.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]    
        [global::System.Configuration.DefaultSettingValueAttribute(".\\Resources\\")]
        public string PrimaryBitmapPath {
            get {
                return ((string)(this["PrimaryBitmapPath"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]    
        [global::System.Configuration.DefaultSettingValueAttribute("..\\..\\Resources\\")]
        public string AlternateBitmapPath {
            get {
                return ((string)(this["AlternateBitmapPath"]));
            }
        }
    }
}
