using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// TFFAHttp —— 萤火虫 API 统一出口（新键身份平面）
    /// -----------------------------------------------------------------------------
    /// All API calls must go by this class and unify to use X-Uid/X-Mcode.
    /// </summary>
    public static class TFFAHttp
    {
        // 公开属性
        public static long Uid { get { return AppApi.CurUid; } }
        /// <summary>
        /// Both properties read AppApi on every access, so they always match the identity headers
        /// actually sent.
        /// </summary>
        public static string Mcode { get { return AppApi.CurMcode; } }

        // 供 http.cs 调用的入口：给每个 HttpWebRequest 补上 X-Uid / X-Mcode 头
        public static void ApplyIdentity(System.Net.HttpWebRequest req)
        {
            // 委托给 AppApi 里现成的逻辑，两处身份头始终一致
            AppApi.AddIdentityHeaders(req);
        }
    }
}
