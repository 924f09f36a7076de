/*
 * Holds the signed-in identity in two static fields and adds it to outgoing HttpWebRequest objects
 * as X-Uid and X-Mcode headers, leaving off either header when its value is unset. MapUrl rewrites
 * a host inside a URL. It scans a fixed table of host pairs in order and splices in the
 * replacement for the first pair found, while URLs already under AppConfig.ServerBase pass through
 * unchanged. NormalizeCdkReply turns a JSON redemption reply into one display string, or into null
 * when no known field is present. CurUid and CurMcode must be set before AddIdentityHeaders runs,
 * or the headers are left off.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// AppApi 静态类：管理应用 API 调用的成员快照。
    /// 逻辑：持有当前登录用户的 uid 与 mcode，并给发往服务器的请求附带身份头。
    /// </summary>
    public static class AppApi
    {
        /// <summary>
        /// 当前登录用户的 UID（X-Uid），大于 0 时才附带到请求头。
        /// </summary>
        public static long CurUid;

        /// <summary>
        /// 给 HttpWebRequest 补上 X-Uid / X-Mcode 头（值为空时不加）。
        /// </summary>
        public static void AddIdentityHeaders(HttpWebRequest req)
        {
            // A null request is ignored rather than throwing, so callers need no check of their
            // own.
            if (req == null) return;
            // Zero or a negative value means no signed-in user, and in that case no X-Uid header
            // is sent.
            if (CurUid > 0)
            {
                // Setting through the indexer replaces any X-Uid already on the request rather
                // than adding a second value.
                req.Headers["X-Uid"] = CurUid.ToString();
            }
            // An empty CurMcode, which is its initial value, sends no X-Mcode header.
            if (!string.IsNullOrEmpty(CurMcode))
            {
                req.Headers["X-Mcode"] = CurMcode;
            }
        }

        /// <summary>
        /// 当前账号的机器码（X-Mcode）
        /// </summary>
        public static string CurMcode = "";

        /// <summary>
        /// 域名映射表，用于将旧域名 URL 替换为新域名
        /// </summary>
        private static readonly System.Collections.Generic.KeyValuePair<string, string>[] DomainMapping =
        {
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.OldFFADomain,  AppConfig.NewFFADomain),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.OldEvdefenDom2, AppConfig.NewEvdefenDom2),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.OldEvdefenDom3, AppConfig.PlainHttpDomain),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.Old812734Domain, AppConfig.PlainHttpDomain),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.Old614821Domain, AppConfig.PlainHttpDomain),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.WvNaive24Dom,   AppConfig.SecureDomain),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.WvNaiveDom,     AppConfig.SecureDomain),
            new System.Collections.Generic.KeyValuePair<string, string>(AppConfig.WvPreview,      "192.168.1.93:8848"),
            new System.Collections.Generic.KeyValuePair<string, string>("192.168.1.93:8848", "192.168.1.93:8848"),
            new System.Collections.Generic.KeyValuePair<string, string>("192.168.1.101:8848", "192.168.1.101:8848"),
            new System.Collections.Generic.KeyValuePair<string, string>("127.0.0.1:8848", "127.0.0.1:8848"),
            new System.Collections.Generic.KeyValuePair<string, string>("203.0.113.24:8080", "203.0.113.24:8080"),
            new System.Collections.Generic.KeyValuePair<string, string>("203.0.113.17:8080", "203.0.113.17:8080")
        };

        /// <summary>
        /// 将旧域名 URL 替换为新域名
        /// </summary>
        public static string MapUrl(string url)
        {
            // Null and empty input are returned as given, so the result is null only when the
            // input was null.
            if (string.IsNullOrEmpty(url)) return url;
            // 以服务器根地址开头的 URL 已是新地址，不做域名重映射
            if (url.StartsWith(AppConfig.ServerBase, StringComparison.OrdinalIgnoreCase)) return url;
            // Entries are tried in array order and only the first hit is applied. Entries whose
            // two sides are equal give back the URL unchanged and also stop any later entry from
            // being tried.
            foreach (var kv in DomainMapping)
            {
                // The search is a case-insensitive substring match, so the host is found anywhere
                // in the URL, including the path or query string.
                int index = url.IndexOf(kv.Key, StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    // Only the first occurrence is replaced. For example, if OldFFADomain starts
                    // at index 8, the first 8 characters are kept, NewFFADomain is inserted, and
                    // everything after the old host follows unchanged.
                    return url.Substring(0, index) + kv.Value + url.Substring(index + kv.Key.Length);
                }
            }
            // A URL that contains none of the table's hosts comes back exactly as given.
            return url;
        }

        /// <summary>
        /// 归一化兑换接口返回的 CDK。
        /// 兑换接口返回的字段不统一（天数、限制天数、日期、剩余等），
        /// 客户端在写 DataAccess.userCdk 前统一走这里。
        /// </summary>
        public static string NormalizeCdkReply(string raw)
        {
            // Null is the single "no result" value, used for empty input, for unparsable JSON and
            // for replies without any of the known fields.
            if (string.IsNullOrEmpty(raw)) return null;
            try
            {
                // Malformed JSON, or JSON whose top level is not an object, throws here and ends
                // in null through the catch below.
                JObject j = JObject.Parse(raw);
                string status = (string)j["status"];
                // A successful reply with a day count becomes an absolute expiry. With a day value
                // of 30, the result is the current local time plus 30 days, formatted with
                // CdkDateFmt. An "ok" status without that field falls through to the checks below.
                if (status == "ok" && j[AppConfig.CdkField.Day] != null)
                {
                    // The cast to double accepts fractional days. A non-numeric value throws,
                    // which the catch turns into null.
                    DateTime t = DateTime.Now.AddDays((double)j[AppConfig.CdkField.Day]);
                    return t.ToString(AppConfig.CdkDateFmt);
                }
                // The limit status yields DaysLimitedPrefix followed by the raw days value as
                // text, not a date.
                if (status == AppConfig.Limit && j[AppConfig.CdkField.Days] != null)
                    return AppConfig.DaysLimitedPrefix + j[AppConfig.CdkField.Days]?.ToString();
                // When both date and rem are present, date wins. Either one is returned as given,
                // whatever the status says.
                if (j[AppConfig.CdkField.Date] != null) return (string)j[AppConfig.CdkField.Date];
                if (j[AppConfig.CdkField.Rem] != null) return (string)j[AppConfig.CdkField.Rem];
            }
            catch { }
            return null;
        }
    }
}
