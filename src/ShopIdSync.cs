/*
 * Fetches the remote shop (branch) list as JSON and binds local shops to it by name. Fetch tries
 * cookie-bearing requests against two endpoints, then a cookieless one. It checks code and
 * data.branchesInfo, and turns each property of branchesInfo into a RemoteShop whose ShopId is the
 * property name. Apply walks the local DPinfo list and tries exact, normalized and containment
 * matches in turn. On a single hit it overwrites that shop's dpid in place, and a
 * ShopIdSyncOutcome collects counts, log lines and error lines for BuildReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>店小秘远端店铺（分店）记录</summary>
    public class RemoteShop
    {
        public string ShopId = "";      // 店小秘店铺(分店)ID，保存为软件的「待绑定平台ID」
        public string Name = "";        // 店铺(分店)名称
        public string Platform = "";    // 平台
    }

    /// <summary>一次重识别的结果统计</summary>
    public class ShopIdSyncOutcome
    {
        public int Total;
        public int Bound;
        public bool LoginInvalid;       // 是否因登录失效而失败
        public List<string> Log = new List<string>();
        public List<string> Errors = new List<string>();

        public string BuildReport()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Unmatched is Total minus Bound, so 10 local shops with 7 bound report 3. That count
            // includes entries Apply skipped for being null or nameless, which add no line to
            // Errors.
            sb.AppendLine("共 " + Total + " 个本地店铺，成功绑定 " + Bound + " 个，未匹配 " + (Total - Bound));
            foreach (string s in Log) sb.AppendLine("✔ " + s);
            foreach (string e in Errors) sb.AppendLine("✘ " + e);
            return sb.ToString();
        }
    }

    /// <summary>
    /// 管理后台「平台ID重新识别」的核心逻辑：
    /// 拉取店小秘远端店铺(分店)列表 → 按名称匹配本地店铺 → 把店小秘ID写入 dp.dpid。
    /// </summary>
    public static class ShopIdSync
    {
        /// <summary>
        /// Fetch asks this endpoint first; UserInfoUrl is used when its reply is empty or lacks
        /// "data".
        /// </summary>
        public const string UserInUrl = "https://www.dianxiaomi.com/api/userIn.json";
        public const string UserInfoUrl = "https://www.dianxiaomi.com/api/userInfo.json";

        /// <summary>拉取店小秘远端店铺(分店)列表；出错返回 null 并把原因写入 error</summary>
        public static List<RemoteShop> Fetch(HttpHelper http, out string error)
        {
            error = "";
            if (http == null) { error = "未登录"; return null; }

            string text = null;
            string ck = "";
            try
            {
                // The same cookie header is sent to both endpoints. When it is empty, the first
                // request is skipped and text stays null, so control goes straight to the second
                // endpoint.
                ck = http.CookieHeaderFor(UserInUrl);
                if (ck.Length > 0)
                {
                    text = http.DoGetBT(UserInUrl, ck, 1, "30");
                }
                // A second reply containing "data" replaces the first. Otherwise the first reply
                // is kept if it had any text, and an empty first reply is replaced by the second
                // even without "data".
                if (string.IsNullOrEmpty(text) || text.IndexOf("data", StringComparison.Ordinal) < 0)
                {
                    string second = http.DoGetBT(UserInfoUrl, ck, 1, "30");
                    if (!string.IsNullOrEmpty(second) && second.IndexOf("data", StringComparison.Ordinal) >= 0)
                        text = second;
                    else if (string.IsNullOrEmpty(text))
                        text = second;
                }
                // The cookieless attempt runs only when both cookie requests returned nothing.
                if (string.IsNullOrEmpty(text)) text = http.DoGet(UserInUrl, "", 1, "30");
            }
            catch (Exception ex)
            {
                error = "请求店小秘失败：" + ex.Message;
                return null;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                error = "店小秘未返回数据";
                return null;
            }

            JObject root;
            try { root = JObject.Parse(text); }
            catch (Exception)
            {
                error = "返回的不是有效的 JSON，可能登录已失效";
                return null;
            }
            JToken code = root["code"];
            // code.ToString() is "0" for both the JSON number 0 and the string "0". Any other
            // value, or a missing code, fails with the server's msg and the cookie names added to
            // the error.
            if (code == null || code.ToString() != "0")
            {
                string msg = root["msg"] != null ? root["msg"].ToString() : "";
                error = "接口返回错误（code=" + (code == null ? "无" : code.ToString()) + "）" + (msg.Length > 0 ? "：" + msg : "") + "。请确认已登录店小秘。Cookie：" + http.CookieNamesFor(UserInUrl) + "。";
                return null;
            }
            JToken data = root["data"];
            JToken branches = data == null ? null : data["branchesInfo"];
            if (branches == null || !(branches is JObject))
            {
                error = "返回的数据里没有 branchesInfo，可能登录已失效";
                return null;
            }
            List<RemoteShop> shops = new List<RemoteShop>();
            // A missing name or platform field becomes an empty string.
            foreach (JProperty branch in ((JObject)branches).Properties())
            {
                RemoteShop shop = new RemoteShop();
                shop.ShopId = branch.Name;
                JToken info = branch.Value;
                shop.Name = info["name"] != null ? info["name"].ToString() : "";
                shop.Platform = info["platform"] != null ? info["platform"].ToString() : "";
                shops.Add(shop);
            }
            return shops;
        }

        /// <summary>把远端列表与本地店铺列表匹配：本地店铺名 → 店小秘店铺(分店)ID（保存为「待绑定平台ID」）</summary>
        public static ShopIdSyncOutcome Apply(List<DPinfo> shops, List<RemoteShop> remote)
        {
            ShopIdSyncOutcome outcome = new ShopIdSyncOutcome();
            // A null local list gives an empty outcome with Total 0 and no error. An empty or null
            // remote list records one error and binds nothing.
            if (shops == null) return outcome;
            outcome.Total = shops.Count;
            if (remote == null || remote.Count == 0)
            {
                outcome.Errors.Add("拉取到的远端店铺列表为空");
                return outcome;
            }
            foreach (DPinfo d in shops)
            {
                if (d == null || string.IsNullOrEmpty(d.dpname)) continue;
                string local = d.dpname.Trim();
                // 1) 精确匹配
                List<RemoteShop> exact = remote.Where(s => s.Name.Trim() == local).ToList();
                // Names are compared after trimming, so "A店 " matches "A店". Two remote shops with
                // the same exact name do not bind here and fall through to the next steps.
                if (exact.Count == 1)
                {
                    d.dpid = exact[0].ShopId;
                    outcome.Bound++;
                    outcome.Log.Add(d.dpname + " → " + exact[0].ShopId + "（精确匹配）");
                    continue;
                }
                // 2) 规范化匹配
                string normLocal = Norm(local);
                List<RemoteShop> soft = remote.Where(s => Norm(s.Name) == normLocal).ToList();
                if (soft.Count == 1)
                {
                    d.dpid = soft[0].ShopId;
                    outcome.Bound++;
                    outcome.Log.Add(d.dpname + " → " + soft[0].ShopId + "（规范化匹配）");
                    continue;
                }
                // 3) 包含匹配（店铺名是远端的子串，或远端名是店铺名的子串）
                List<RemoteShop> contain = remote.Where(s =>
                {
                    string n = Norm(s.Name);
                    return n.Length > 0 && (n.Contains(normLocal) || normLocal.Contains(n));
                }).ToList();
                // Every exact or normalized candidate also passes the containment test, so a name
                // with two such matches ends in the many-candidates error. Remote names that
                // normalize to empty are left out. Example: local "Shop A" normalizes to "shopa",
                // and a remote "shopa旗舰" contains it, so it binds if it is the only one.
                if (contain.Count == 1)
                {
                    d.dpid = contain[0].ShopId;
                    outcome.Bound++;
                    outcome.Log.Add(d.dpname + " → " + contain[0].ShopId + "（包含匹配：" + contain[0].Name + "）");
                }
                else if (contain.Count > 1)
                {
                    // Only the first five candidates are listed, each as name：ShopId, while the
                    // message still gives the full count.
                    string names = string.Join("、", contain.Take(5).Select(s => s.Name + "：" + s.ShopId).ToArray());
                    outcome.Errors.Add(d.dpname + "：匹配到 " + contain.Count + " 个候选（" + names + "），无法自动确定，请手动在Excel里填写店小秘ID");
                }
                else
                {
                    outcome.Errors.Add(d.dpname + "：店小秘里没有找到对应店铺");
                }
            }
            return outcome;
        }

        /// <summary>
        /// Lowercases, drops half- and full-width spaces, brackets and the word 店铺. For example,
        /// "Shop 店铺 （A）" becomes "shopa".
        /// </summary>
        private static string Norm(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            return s.ToLowerInvariant().Replace(" ", "").Replace("\u3000", "").Replace("店铺", "").Replace("（", "(").Replace("）", ")").Replace("(", "").Replace(")", "").Trim();
        }
    }
}
