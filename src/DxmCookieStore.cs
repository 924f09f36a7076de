/*
 * Stores one small JSON file per shop id, holding a cookie and a User-Agent. Save writes both
 * values; Load and LoadUa each reread the file and pick out one key. Any failure, from an empty id
 * to a missing or unreadable file, gives "" or false instead of throwing.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>按店铺（dpid）把店小秘登录 cookie 与 User-Agent 存在程序目录下 dxmck\&lt;dpid&gt;.json。</summary>
    public static class DxmCookieStore
    {
        private static string PathOf(string dpid)
        {
            // dpid becomes the file name as given, so 123 maps to dxmck/123.json under
            // AppPaths.Root.
            return Path.Combine(AppPaths.Root, "dxmck", dpid + ".json");
        }

        /// <summary>保存；成功返回 true。</summary>
        public static bool Save(string cookie, string ua, string dpid)
        {
            if (string.IsNullOrEmpty(dpid)) return false;
            try
            {
                string p = PathOf(dpid);
                Directory.CreateDirectory(Path.GetDirectoryName(p));
                // Null values are stored as "", so a saved file always holds both keys as strings.
                File.WriteAllText(p, new JObject { ["cookie"] = cookie ?? "", ["ua"] = ua ?? "" }.ToString(Formatting.None), new UTF8Encoding(false));
                return true;
            }
            catch { return false; }
        }

        /// <summary>已存的 cookie；没有时返回 ""。</summary>
        public static string Load(string dpid)
        {
            return Read(dpid, "cookie");
        }

        /// <summary>已存的 User-Agent；没有时返回 ""。</summary>
        public static string LoadUa(string dpid)
        {
            return Read(dpid, "ua");
        }

        private static string Read(string dpid, string key)
        {
            if (string.IsNullOrEmpty(dpid)) return "";
            try
            {
                string p = PathOf(dpid);
                if (!File.Exists(p)) return "";
                // A missing key makes the indexer return null, which the ?? turns into "".
                return (string)JObject.Parse(File.ReadAllText(p, Encoding.UTF8))[key] ?? "";
            }
            catch { return ""; }
        }
    }
}
