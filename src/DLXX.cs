/*
 * Builds a form-encoded login from dp's account and password, posts it through Http, and turns the
 * JSON reply into a message string.
 */
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// 店小秘登录信息：dp 为要登录的店铺（用 dp.dxmzh / dp.dxmpass 登录），
    /// Http 持有登录后的会话 cookie，之后对店小秘的请求都经它发出。
    /// </summary>
    public class DLXX
    {
        public const string LoginUrl = "https://www.dianxiaomi.com/api/login.json";

        public DPinfo dp { get; set; }

        public HttpHelper Http { get; set; } = new HttpHelper();

        /// <summary>登录店小秘；成功返回 "登录成功"，否则返回失败原因。</summary>
        public string Login()
        {
            if (dp == null || string.IsNullOrEmpty(dp.dxmzh)) return "店小秘账号为空";
            // Both values are URL-escaped, so an & or = in a password cannot split the form body;
            // a null password is sent empty.
            string post = "account=" + System.Uri.EscapeDataString(dp.dxmzh) + "&password=" + System.Uri.EscapeDataString(dp.dxmpass ?? "");
            string reply = Http.DoPost(LoginUrl, post, 1, "");
            if (reply.Length == 0) return "连接店小秘失败";
            JObject json;
            try { json = JObject.Parse(reply); } catch { return "店小秘返回的不是有效的 JSON"; }
            // Login succeeds only when code reads exactly "0"; any other reply returns msg, or
            // 登录失败 when msg is absent.
            if (json["code"] != null && json["code"].ToString() == "0") return "登录成功";
            return json["msg"] != null ? json["msg"].ToString() : "登录失败";
        }
    }
}
