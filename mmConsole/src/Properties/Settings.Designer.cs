namespace mmConsole.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example/Cervelle;Initial Catalog=MerchantMagic;Integrated Security=True" +
            "")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MerchantMagicSqlConnectionString {
            get {
                return ((string)(this["MerchantMagicSqlConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MinutesToSleep {
            get {
                return ((int)(this["MinutesToSleep"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MM1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string StoreNumber {
            get {
                return ((string)(this["StoreNumber"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogLevel {
            get {
                return ((int)(this["LogLevel"]));
            }
            set {
                this["LogLevel"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SendPrice {
            get {
                return ((bool)(this["SendPrice"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("X:\\Data\\Databases\\MerchantMagic\\DB\\netdir")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string NetDir {
            get {
                return ((string)(this["NetDir"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Setting {
            get {
                return ((string)(this["Setting"]));
            }
            set {
                this["Setting"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogLevelEventLog {
            get {
                return ((int)(this["LogLevelEventLog"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;Initial" +
            " Catalog=MerchantMagic;Data Source=.\\cervelle")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MerchantMagicSqlConnectionStringBde {
            get {
                return ((string)(this["MerchantMagicSqlConnectionStringBde"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int WebServiceRetryCount {
            get {
                return ((int)(this["WebServiceRetryCount"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogLevelDisplay {
            get {
                return ((int)(this["LogLevelDisplay"]));
            }
            set {
                this["LogLevelDisplay"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000.00")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal MaxValidPrice {
            get {
                return ((decimal)(this["MaxValidPrice"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MaxValidCount {
            get {
                return ((int)(this["MaxValidCount"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MaxRecordSend {
            get {
                return ((int)(this["MaxRecordSend"]));
            }
        }
    }
}
