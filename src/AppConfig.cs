/*
 * Holds the constants shared by the client: the HTTPS server root, the host pairs that
 * AppApi.MapUrl rewrites, and the JSON field names and formats used by AppApi.NormalizeCdkReply.
 * Guard checks ServerBase and throws instead of returning when the constant no longer points at
 * the expected host over https.
 */
using System;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// AppConfig 静态类：承载整个客户端共用的一批常量（服务器地址、资源路径、内置值）。
    /// 逻辑：把易变/可改名的串抽到这里，其他地方通过常量引用，避免字符串散落各处。
    /// </summary>
    public static partial class AppConfig
    {
        // 服务器根地址（HTTPS）。仅保留域名，不含端口 —— 生产走 443。
        // 客户端所有后端 API 调用都从这一个地址派生，改域名只改这一处。
        public const string ServerBase = "https://www.pod-server.example";

        // Guard 拒绝启动时的提示。
        public const string GuardMsg = "服务器地址配置错误，程序已停止运行。";

        // AppApi.MapUrl 的旧域名 → 新域名对照（键都不属于 ServerBase 本身）。
        public const string OldFFADomain = "ffa.old-pod.example";
        /// <summary>
        /// MapUrl looks up each of these values as a case-insensitive substring of a URL, so how a
        /// value is written decides what it matches.
        /// </summary>
        public const string NewFFADomain = "ffa.pod-api.example";
        public const string OldEvdefenDom2 = "api2.old-evdefen.example";
        public const string NewEvdefenDom2 = "api2.evdefen-api.example";
        public const string OldEvdefenDom3 = "api3.old-evdefen.example";
        public const string Old812734Domain = "s812734.old-host.example";
        public const string Old614821Domain = "s614821.old-host.example";
        /// <summary>
        /// Three different old hosts are all mapped to this one target in the MapUrl table.
        /// </summary>
        public const string PlainHttpDomain = "plain.pod-api.example";
        public const string WvNaive24Dom = "wv24.naive-host.example";
        public const string WvNaiveDom = "wv.naive-host.example";
        public const string SecureDomain = "secure.pod-api.example";
        public const string WvPreview = "preview.naive-host.example";

        // 兑换接口返回里各字段的名字。
        public static class CdkField
        {
            /// <summary>
            /// JObject indexing is case-sensitive, so these names must match the reply's keys
            /// exactly.
            /// </summary>
            public const string Day = "day";
            public const string Days = "days";
            public const string Date = "date";
            public const string Rem = "rem";
        }

        // 兑换后到期时间的显示格式。
        public const string CdkDateFmt = "yyyy-MM-dd HH:mm:ss";
        // 兑换接口"限制天数"的状态值，以及显示时的前缀。
        public const string Limit = "limit";
        /// <summary>
        /// This text is placed directly before the raw days value, with nothing added between them.
        /// </summary>
        public const string DaysLimitedPrefix = "限制天数：";

        /// <summary>
        /// 服务器地址守卫
        /// -----------------------------------------------------------------------------
        /// ServerBase 必须是 https 协议且主机为约定域名，否则直接拒绝运行，
        /// 防止常量被改成别的值后客户端被指向错误的服务器。
        /// </summary>
        public static void Guard()
        {
            // The Uri constructor throws UriFormatException if ServerBase is not an absolute URI,
            // which also stops the caller before the host check.
            Uri u = new Uri(ServerBase);
            // Uri.Host comes back in lower case, so capitals in ServerBase still pass. Any other
            // scheme, such as http, or any other host throws InvalidOperationException carrying
            // GuardMsg.
            if (u.Scheme != "https" || u.Host != "www.pod-server.example")
                throw new InvalidOperationException(GuardMsg);
        }
    }
}
