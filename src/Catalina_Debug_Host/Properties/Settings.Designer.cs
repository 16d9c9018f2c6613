namespace Catalina_Debug_Host.Properties
{
    /// <summary>
    /// User settings that the main window reads at load and writes when it closes.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 587")]
        public global::System.Drawing.Size mainFormSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["mainFormSize"]));
            }
            set
            {
                this["mainFormSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point mainFormLocation
        {
            get
            {
                return ((global::System.Drawing.Point)(this["mainFormLocation"]));
            }
            set
            {
                this["mainFormLocation"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("664")]
        public int container1Split
        {
            get
            {
                return ((int)(this["container1Split"]));
            }
            set
            {
                this["container1Split"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("336")]
        public int container3Split
        {
            get
            {
                return ((int)(this["container3Split"]));
            }
            set
            {
                this["container3Split"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int zoomLevel
        {
            get
            {
                return ((int)(this["zoomLevel"]));
            }
            set
            {
                this["zoomLevel"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastDbgDirectory
        {
            get
            {
                return ((string)(this["lastDbgDirectory"]));
            }
            set
            {
                this["lastDbgDirectory"] = value;
            }
        }
    }
}
