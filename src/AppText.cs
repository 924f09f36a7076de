/*
 * Holds the fixed strings the client uses, each behind a parameterless method: header and JSON key
 * names, file names, the request URL and user-facing messages. The regions group them by the
 * method that reads them. JSON keys returned here must match the server's field names exactly,
 * since PlcmServer reads and writes JSON objects by them.
 */
namespace 客户端
{
    public static class AppText
    {
        #region //PlcmServer.cs::PlcmServer
        public static string DefaultError() { return "Plcm"; }
        public static string NotLoggedIn() { return "未登录"; }
        public static string UidHeader() { return "X-UID"; }
        public static string McodeHeader() { return "X-Mcode"; }
        /// <summary>
        /// Built from PlcmServer.BaseUrl on each call, so the URL follows that constant. The
        /// trailing slash is part of the requested path.
        /// </summary>
        public static string PlcmListUrl() { return PlcmServer.BaseUrl + "/api/v1/pub/plcm/list/"; }
        public static string HttpGet() { return "GET"; }
        public static string UserAgent() { return "绗簲鍥?鑼变簡"; }
        public static string ContentKey() { return "content"; }
        public static string SuccessKey() { return "success"; }
        public static string ReceiveFailed() { return "鎺ユ敹澶辫触"; }
        public static string NoPlatforms() { return "鏃犲彲鐢ㄥ钩鍙?"; }
        public static string PlatformStateKey() { return "platformState"; }
        public static string PlatformsKey() { return "platforms"; }
        public static string MessageKey() { return "message"; }
        public static string DataKey() { return "data"; }
        /// <summary>
        /// Defers to FileNames.LocalPlcm, so the sealed local copy's name is set there, not here.
        /// </summary>
        public static string LocalPlcmFile() { return FileNames.LocalPlcm; }
        public static string SaveLocalFailed() { return "鏃ф枃浠惰鍐欏け璐? "; }
        public static string FetchFailed() { return "拉取失败: "; }
        /// <summary>
        /// The older data file that LoadLocal falls back to when the sealed local copy yields no
        /// platforms.
        /// </summary>
        public static string PlmcDataFile() { return "PlmcData.json"; }
        public static string UnsealFailed() { return "PlmcData.json 解封失败"; }
        public static string SaveFailed() { return "保存失败: "; }
        public static string PinCodeKey() { return "pinCode"; }
        public static string PlatformCodeKey() { return "platformCode"; }
        #endregion

        #region //Program.cs::Program.Main
        /// <summary>
        /// The six names Main's resolver will load from the application folder. Each is compared
        /// with the simple assembly name exactly and case-sensitively, so no version, culture or
        /// extension belongs here.
        /// </summary>
        public static string ResolvableName1() { return "Obfuscator"; }
        public static string ResolvableName2() { return "System.Runtime.CompilerServices"; }
        public static string ResolvableName3() { return "New Folder"; }
        public static string ResolvableName4() { return "System.Core"; }
        public static string ResolvableName5() { return "shop.example"; }
        public static string ResolvableName6() { return "Newtonsoft.Json"; }
        /// <summary>
        /// Appended to a resolvable name to build the file path in the application folder.
        /// </summary>
        public static string DllExtension() { return ".dll"; }
        public static string ThreadExceptionTag() { return "Application.ThreadException"; }
        /// <summary>
        /// Main places the exception message between this prefix and the suffix below in its error
        /// box.
        /// </summary>
        public static string UnhandledErrorPrefix() { return "程序发生未处理异常"; }
        public static string UnhandledErrorSuffix() { return "（已记录日志）"; }
        public static string ErrorTitle() { return "运行异常"; }
        public static string UnhandledExceptionTag() { return "AppDomain.UnhandledException"; }
        #endregion
    }
}
