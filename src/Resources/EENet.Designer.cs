namespace EuropeEngulfed.NET.Resources {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class EENet : global::System.Configuration.ApplicationSettingsBase {
        
        private static EENet defaultInstance = ((EENet)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new EENet())));
        
        public static EENet Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoad {
            get {
                return ((string)(this["LastLoad"]));
            }
            set {
                this["LastLoad"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSave {
            get {
                return ((string)(this["LastSave"]));
            }
            set {
                this["LastSave"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HotSeatDialogOn {
            get {
                return ((bool)(this["HotSeatDialogOn"]));
            }
            set {
                this["HotSeatDialogOn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AxisMinorStepWarning {
            get {
                return ((bool)(this["AxisMinorStepWarning"]));
            }
            set {
                this["AxisMinorStepWarning"] = value;
            }
        }
    }
}
