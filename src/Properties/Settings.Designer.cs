namespace 客户端.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        // Fields
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        // Properties
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string RememberedPassword
        {
            get
            {
                return (string)this["RememberedPassword"];
            }
            set
            {
                this["RememberedPassword"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string RememberedUsername
        {
            get
            {
                return (string)this["RememberedUsername"];
            }
            set
            {
                this["RememberedUsername"] = value;
            }
        }
    }
}
