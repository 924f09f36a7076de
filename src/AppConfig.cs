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

        /// <summary>
        /// 服务器地址守卫
        /// -----------------------------------------------------------------------------
        /// ServerBase 必须是 https 协议且主机为约定域名，否则直接拒绝运行，
        /// 防止常量被改成别的值后客户端被指向错误的服务器。
        /// </summary>
        public static void Guard()
        {
            // new Uri throws if ServerBase is not an absolute URI, so that case fails before the
            // check.
            Uri u = new Uri(ServerBase);
            // Any other scheme or host stops startup, before any request can be sent to that
            // server.
            if (u.Scheme != "https" || u.Host != "www.pod-server.example")
                throw new InvalidOperationException(GuardMsg);
        }
    }
}
