namespace ELDALIN.LogSharp.UI.Properties {
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40, 40")]
        public global::System.Drawing.Point LastMainFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["LastMainFormLocation"]));
            }
            set {
                this["LastMainFormLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1100, 760")]
        public global::System.Drawing.Size LastMainFormSize {
            get {
                return ((global::System.Drawing.Size)(this["LastMainFormSize"]));
            }
            set {
                this["LastMainFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LastMainFormIsMaximized {
            get {
                return ((bool)(this["LastMainFormIsMaximized"]));
            }
            set {
                this["LastMainFormIsMaximized"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 225, 155")]
        public global::System.Drawing.Color CaptionBeginColor {
            get {
                return ((global::System.Drawing.Color)(this["CaptionBeginColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 165, 78")]
        public global::System.Drawing.Color CaptionEndColor {
            get {
                return ((global::System.Drawing.Color)(this["CaptionEndColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("219, 229, 255")]
        public global::System.Drawing.Color PanelStartColor {
            get {
                return ((global::System.Drawing.Color)(this["PanelStartColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("219, 229, 255")]
        public global::System.Drawing.Color PanelEndColor {
            get {
                return ((global::System.Drawing.Color)(this["PanelEndColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("85, 85, 85")]
        public global::System.Drawing.Color BorderLineColor {
            get {
                return ((global::System.Drawing.Color)(this["BorderLineColor"]));
            }
        }
    }
}
