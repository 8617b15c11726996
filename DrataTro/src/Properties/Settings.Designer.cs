namespace DrataTro.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutorenDB {
            get {
                return ((string)(this["AutorenDB"]));
            }
            set {
                this["AutorenDB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DrataTroError.log")]
        public string ERRORLOG {
            get {
                return ((string)(this["ERRORLOG"]));
            }
            set {
                this["ERRORLOG"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastImportDir {
            get {
                return ((string)(this["LastImportDir"]));
            }
            set {
                this["LastImportDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastPictureImportPath {
            get {
                return ((string)(this["LastPictureImportPath"]));
            }
            set {
                this["LastPictureImportPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TALDENODir {
            get {
                return ((string)(this["TALDENODir"]));
            }
            set {
                this["TALDENODir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Wettbewerbe")]
        public string WettebewerbContainer {
            get {
                return ((string)(this["WettebewerbContainer"]));
            }
            set {
                this["WettebewerbContainer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public int MAXPIX {
            get {
                return ((int)(this["MAXPIX"]));
            }
            set {
                this["MAXPIX"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point NewWindowPosition1 {
            get {
                return ((global::System.Drawing.Point)(this["NewWindowPosition1"]));
            }
            set {
                this["NewWindowPosition1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point NewWindowPosition2 {
            get {
                return ((global::System.Drawing.Point)(this["NewWindowPosition2"]));
            }
            set {
                this["NewWindowPosition2"] = value;
            }
        }
    }
}
