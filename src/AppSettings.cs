/*
 * Stores the remembered login name and password in the appSettings section of the executable's own
 * configuration file. The static constructor opens that file once into config. The setters change
 * only that in-memory copy, while the getters read through ConfigurationManager. A new value
 * therefore becomes visible to the getters only after Save writes the file and refreshes the
 * section. Save encrypts the section with the DPAPI provider the first time it finds the section
 * unprotected.
 */
using System.Configuration;
using System.Runtime.CompilerServices;

namespace 客户端
{
    /// <summary>
    /// AppSettings —— 客户端保存账号密码的"本地登录缓存"（静态类）。
    /// -----------------------------------------------------------------------------
    /// 逻辑：保存最近一次登录的账号与密码到程序的 exe.config，
    /// 下次启动时登录页读取，即可自动填入，免得每次都手敲。
    ///
    /// 为什么要做成静态类：登录页、主程序都要用，统一一处读写更安全。
    /// 注意：保存在本机配置文件，appSettings 节经 DPAPI 加密后落盘。
    /// </summary>
    public static partial class AppSettings
    {
        // appSettings 节里的键名，以及该节的名字（RefreshSection 用）
        private const string UsernameKey = "RememberedUsername";
        private const string PasswordKey = "RememberedPassword";
        /// <summary>
        /// RefreshSection needs this exact section name so that the next ConfigurationManager read
        /// goes back to the file.
        /// </summary>
        private const string SectionName = "appSettings";

        // 已记住的登录账号
        public static string RememberedUsername
        {
            // A missing key reads as an empty string, never as null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ConfigurationManager.AppSettings[UsernameKey] ?? ""; }
            // Removing the key first leaves exactly one entry, which holds only the new value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { config.AppSettings.Settings.Remove(UsernameKey); config.AppSettings.Settings.Add(UsernameKey, value); }
        }

        // 已记住的登录密码
        public static string RememberedPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ConfigurationManager.AppSettings[PasswordKey] ?? ""; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { config.AppSettings.Settings.Remove(PasswordKey); config.AppSettings.Settings.Add(PasswordKey, value); }
        }

        /// <summary>
        /// 把改动写回 exe.config 文件（否则重启后丢失）。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Save()
        {
            SectionInformation info = config.AppSettings.SectionInformation;
            // Protection is applied only once, and later saves leave the already protected section
            // as it is.
            if (!info.IsProtected)
            {
                info.ProtectSection("DataProtectionConfigurationProvider");
                // ForceSave writes the section even when its values are unchanged, so the
                // encryption itself reaches the file.
                info.ForceSave = true;
            }
            // Modified mode writes only the settings that changed in this configuration object.
            config.Save(ConfigurationSaveMode.Modified);
            // Without the refresh, the cached section would keep returning the old values to the
            // getters.
            ConfigurationManager.RefreshSection(SectionName);
        }

        /// <summary>
        /// The one configuration object that every setter and Save work on.
        /// </summary>
        private static System.Configuration.Configuration config;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AppSettings()
        {
            // ConfigurationUserLevel.None opens the configuration file belonging to the
            // executable, not a per-user file.
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }
    }
}
