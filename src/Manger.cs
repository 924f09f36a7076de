using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// 与自家服务端（AppConfig.ServerBase）打交道的调用：登录、改密码、发布/查询/取消任务、兑换码、授权检查。
    /// 请求为 JSON POST，经 HttpHelper 发出（带身份头）。
    /// </summary>
    public static class Manger
    {
        private static string Post(string path, JObject body)
        {
            return new HttpHelper().DoPostBT(AppConfig.ServerBase + path, body.ToString(Formatting.None), 1);
        }

        private static JObject Parse(string text)
        {
            try { return JObject.Parse(text); } catch { return null; }
        }

        private static Msg ToMsg(string text)
        {
            JObject j = Parse(text);
            if (j == null) return new Msg { zt = "失败", msg = "连接服务器失败" };
            return j.ToObject<Msg>() ?? new Msg { zt = "失败", msg = "连接服务器失败" };
        }

        /// <summary>登录；成功返回账号，失败返回 null，msg 为服务端的原因。</summary>
        public static User Login(string zh, string pass, string mcode, out string msg)
        {
            JObject j = Parse(Post("/api/user/login", new JObject { ["zh"] = zh, ["pass"] = pass, ["mcode"] = mcode }));
            if (j == null) { msg = "连接服务器失败"; return null; }
            msg = (string)j["msg"] ?? "";
            if (!((bool?)j["ok"] ?? false) || !(j["user"] is JObject)) return null;
            return j["user"].ToObject<User>();
        }

        public static Msg ChangePass(string oldPass, string newPass, User user)
        {
            return ToMsg(Post("/api/user/changepass", new JObject { ["uid"] = user.id, ["oldpass"] = oldPass, ["newpass"] = newPass }));
        }

        /// <summary>发布任务；成功时 zt 为 "发布成功"，tasl 为服务端保存的任务。</summary>
        public static Msg ADDRW(RW rw, User user)
        {
            // Description 的 7 列与 RWForm 任务列表的列一致
            string description = string.Join("|", new string[] { rw.fblx, rw.scsl.ToString(), rw.fhqx.ToString() + "小时", rw.zlblv.ToString() + "%", rw.sfdpp.ToString(), rw.sfcmtj.ToString(), rw.sfdz.ToString() });
            string data = JsonConvert.SerializeObject(rw, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            return ToMsg(Post("/api/task/add", new JObject { ["uid"] = user.id, ["title"] = rw.title, ["description"] = description, ["rwbh"] = rw.rwbh, ["data"] = data }));
        }

        /// <summary>按时间段与备注查任务（空串不限）；失败返回空列表。</summary>
        public static List<TasK> SearchRW(string from, string to, string remarks, User user)
        {
            string text = Post("/api/task/search", new JObject { ["uid"] = user.id, ["from"] = from, ["to"] = to, ["remarks"] = remarks });
            try { return JsonConvert.DeserializeObject<List<TasK>>(text) ?? new List<TasK>(); }
            catch { return new List<TasK>(); }
        }

        /// <summary>取消任务；成功时 zt 为 "取消成功"。</summary>
        public static Msg QXRW(string id, User user)
        {
            return ToMsg(Post("/api/task/cancel", new JObject { ["uid"] = user.id, ["id"] = id }));
        }

        /// <summary>兑换码兑换，原样返回服务端答复（网络失败为 ""）。</summary>
        public static string CDK(string code, User user)
        {
            return Post("/api/cdk/redeem", new JObject { ["uid"] = user == null ? 0 : user.id, ["code"] = code });
        }

        /// <summary>授权检查：服务端答复 ok 为 true 才算通过；msg 为服务端的说明。</summary>
        public static bool Licensed(User user, out string msg)
        {
            JObject j = Parse(Post("/api/licence/check", new JObject { ["uid"] = user == null ? 0 : user.id, ["mcode"] = user == null ? "" : user.mcode }));
            if (j == null) { msg = "连接服务器失败"; return false; }
            msg = (string)j["msg"] ?? "";
            return (bool?)j["ok"] ?? false;
        }
    }
}
