/*
 * Keeps a product list both in a local text file and in one server-side document reached through
 * an injected HTTP callback. Local methods read the file, merge or replace rows and rewrite it
 * through a temporary file. Server methods always go through LoadDoc, which downloads the whole
 * document and caches its rows, version and hash. Every server write, whether save, delete or
 * import, edits a full list and resubmits it through SaveDoc, which then replaces the cache with
 * what it sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// The cache in m_docProducts, m_docVersion and m_docHash is shared by all server methods, so
    /// whichever of LoadDoc or SaveDoc ran last decides what LoadServer and SaveDoc's empty-list
    /// guard see.
    /// </summary>
    public class TFFAPlcmStore
    {
        /// <summary>
        /// Gets the HTTP verb, a path under API_PREFIX and a JSON body, and returns the raw
        /// response text. LoadDoc passes a null body for GET, and any exception it throws is caught
        /// and turned into a message.
        /// </summary>
        public delegate string Transport(string method, string path, string bodyJson);
        private readonly Transport m_http;
        private readonly string m_exeDir;
        public const string REL_DIR = "DB\\PLCM";
        public const string FILE_NAME = "plcm.txt";
        /// <summary>
        /// Null means nothing has been loaded or the last LoadDoc failed, and LoadServer and
        /// SaveDoc then fetch a fresh copy.
        /// </summary>
        private List<TFFAPlcm> m_docProducts;
        private int m_docVersion;
        private string m_docHash;
        public int DocVersion { get { return m_docVersion; } }
        public string DocHash { get { return m_docHash; } }
        private const string API_PREFIX = "/api/pod/plcm/";
        /// <summary>
        /// Only LoadLocalAll clears this, so messages added by SaveLocalAll, ListServer and
        /// SyncServerIds pile up until the next local load.
        /// </summary>
        public readonly List<string> LastErrors = new List<string>();
        public TFFAPlcmStore(Transport http, string exeDir) { m_http = http; m_exeDir = exeDir ?? ""; }
        public bool Online { get { return m_http != null; } }
        public string LocalPath { get { return TFFAPaths.PlcmFile(m_exeDir); } }
        /// <summary>
        /// A missing file gives an empty list with no error, but a read failure records the path
        /// and message and also returns an empty list, so callers must check LastErrors to tell the
        /// two apart.
        /// </summary>
        public List<TFFAPlcm> LoadLocalAll()
        {
            LastErrors.Clear(); string file = LocalPath;
            if (!File.Exists(file)) return new List<TFFAPlcm>();
            string json; try { json = File.ReadAllText(file, Encoding.UTF8); }
            catch (Exception ex) { LastErrors.Add("读取 " + file + " 失败：" + ex.Message); return new List<TFFAPlcm>(); }
            List<string> errs; var list = TFFAPlcm.ListFromJson(json, out errs);
            if (errs != null) LastErrors.AddRange(errs);
            return list;
        }
        public TFFAPlcm LoadLocalByPlmc(string cpmc)
        {
            if (string.IsNullOrEmpty(cpmc)) return null;
            // The name is matched exactly and case-sensitively, the first match wins, and the
            // whole file is read again on every call.
            return LoadLocalAll().FirstOrDefault(d => string.Equals(d.cpmc, cpmc, StringComparison.Ordinal));
        }
        public string SaveLocal(TFFAPlcm one)
        {
            if (one == null) throw new ArgumentNullException(nameof(one)); var all = LoadLocalAll();
            // A positive Pid is tried first and Key only as a fallback, so a row whose Pid is 0 is
            // matched by Key alone; an unmatched row is appended.
            int i = one.Pid > 0 ? all.FindIndex(d => d.Pid == one.Pid) : -1;
            if (i < 0) i = all.FindIndex(d => d.Key == one.Key);
            if (i >= 0) all[i] = one; else all.Add(one);
            return SaveLocalAll(all);
        }
        public string SaveLocalAll(List<TFFAPlcm> all)
        {
            string file = LocalPath;
            string dir = Path.GetDirectoryName(file); if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            if (File.Exists(file))
            {
                // The backup name has second precision, so two saves in the same second write the
                // same backup and the overwrite flag lets the second replace the first.
                string bak = file + ".bak_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                // A failed backup is only recorded and the save goes on.
                try { File.Copy(file, bak, true); } catch (Exception ex) { LastErrors.Add("备份失败：" + ex.Message); }
            }
            // Null rows and rows with St equal to 0 are dropped, so saving a row with St 0 removes
            // it from the file. Null properties are left out of the indented output.
            string plain = JsonConvert.SerializeObject((all ?? new List<TFFAPlcm>()).Where(p => p != null && p.St != 0).Select(h => h.Normalize()).ToList(), Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            string temp = file + ".tmp";
            // The text is written to the .tmp file first, so a failed write leaves the current
            // file as it was.
            File.WriteAllText(temp, plain, new UTF8Encoding(false));
            if (File.Exists(file)) File.Delete(file); File.Move(temp, file);
            return file;
        }
        /// <summary>
        /// Downloads the server document and writes it to the same LocalPath as the local methods,
        /// but as compact JSON wrapped by TFFASealed.SealToText. When the download fails it returns
        /// false with LoadDoc's message.
        /// </summary>
        public bool RefreshRunCache(out string msg)
        {
            msg = "";
            var prods = LoadDoc(out msg);
            if (prods == null) return false;
            string path = LocalPath;
            string dir = Path.GetDirectoryName(path); if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            string temp = path + ".tmp";
            string sealedText = TFFASealed.SealToText(JsonConvert.SerializeObject((prods ?? new List<TFFAPlcm>()).Where(p => p != null && p.St != 0).Select(r => r.Normalize()).ToList(), Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            File.WriteAllText(temp, sealedText, new UTF8Encoding(false));
            if (File.Exists(path)) File.Delete(path);
            File.Move(temp, path);
            return true;
        }
        public List<TFFAPlcm> LoadDoc(out string msg)
        {
            // The cache is reset before any check, so every failure below leaves m_docProducts
            // null and the next LoadServer call downloads again.
            msg = ""; m_docProducts = null; m_docVersion = 0; m_docHash = "";
            if (m_http == null) { msg = "产品库：未连接服务器"; return null; }
            var q = new List<string>();
            // The uid is only sent when it is positive: Uid 7 gives "/api/pod/plcm/?uid=7", and
            // Uid 0 gives the bare prefix.
            if (TFFAHttp.Uid > 0) q.Add("uid=" + TFFAHttp.Uid);
            string path = API_PREFIX + (q.Count > 0 ? "?" + string.Join("&", q) : "");
            string resp;
            try { resp = m_http("GET", path, null); }
            catch (Exception ex) { msg = "读取产品库失败：" + ex.Message; return null; }
            var obj = ParseResult(resp); if (obj == null) { msg = "读取产品库失败：响应无效"; return null; }
            // A missing or null "ok" counts as failure, and the server's "error" text is used when
            // present.
            if (!obj.Value<bool?>("ok").GetValueOrDefault()) { msg = obj.Value<string>("error") ?? "未知错误"; return null; }
            var doc = obj["data"] as JObject;
            if (doc == null) { msg = "读取产品库失败：缺少 data 节点"; return null; }
            m_docVersion = doc.Value<int?>("version").GetValueOrDefault();
            m_docHash = doc.Value<string>("hash") ?? "";
            // The products arrive as a JSON string inside data, not as an array, so they are
            // parsed a second time.
            string productsJson = doc.Value<string>("products");
            m_docProducts = ParseProductsArray(productsJson);
            return m_docProducts;
        }
        /// <summary>
        /// Accepts either a bare array or an object holding a "products" array, which is the shape
        /// SaveDoc sends. Text that does not parse gives an empty list, and elements that are not
        /// objects or fail conversion are skipped one by one without any error being recorded.
        /// </summary>
        private static List<TFFAPlcm> ParseProductsArray(string productsJson)
        {
            var list = new List<TFFAPlcm>();
            if (string.IsNullOrWhiteSpace(productsJson)) return list;
            JArray arr = null;
            try
            {
                var tok = JToken.Parse(productsJson);
                arr = tok as JArray;
                if (arr == null) { var o = tok as JObject; if (o != null) arr = o["products"] as JArray; }
            }
            catch { return list; }
            if (arr == null) return list;
            foreach (var item in arr)
            {
                try
                {
                    var o = item as JObject;
                    if (o == null) continue;
                    var row = o.ToObject<TFFAPlcm>();
                    if (row != null) list.Add(row.Normalize());
                }
                catch { }
            }
            return list;
        }
        public bool SaveDoc(List<TFFAPlcm> products, out int newVersion, out string msg, bool allowEmpty = false)
        {
            newVersion = 0; msg = "";
            if (m_http == null) { msg = "产品库：未连接服务器"; return false; }
            // The empty-list guard only blocks the save when the server already has rows. For
            // example, an empty submission while the cached document holds 3 rows is refused, and
            // the message quotes the count 3.
            if ((products ?? new List<TFFAPlcm>()).Count(p => p != null) == 0 && !allowEmpty)
            {
                var old = m_docProducts;
                if (old == null)
                {
                    // With no cached document, LoadDoc runs here and also refreshes the cache as a
                    // side effect.
                    old = LoadDoc(out var loadMsg);
                    if (old == null) { msg = "保存失败：当前文档读取失败 " + loadMsg; return false; }
                }
                if (old.Count(p => p != null) > 0)
                {
                    msg = "拒绝提交空产品库（服务器已有 " + old.Count(p => p != null).ToString() + " 条记录，防止误清空）";
                    return false;
                }
            }
            // The document is built with the format tag and uid, then serialized into a string
            // inside the request body, which is the same nested shape LoadDoc and
            // ParseProductsArray undo.
            var doc = new JObject { ["format"] = TFFAPlcm.DOC_FORMAT, ["uid"] = TFFAHttp.Uid, ["products"] = JArray.FromObject((products ?? new List<TFFAPlcm>()).Where(p => p != null).Select(h => h.Normalize()).ToList()) };
            var body = new JObject { ["uid"] = TFFAHttp.Uid, ["products"] = doc.ToString(Formatting.None), ["expectedVersion"] = 0 };
            string resp;
            try { resp = m_http("POST", API_PREFIX, body.ToString(Formatting.None)); }
            catch (Exception ex) { msg = "保存失败：" + ex.Message; return false; }
            var obj = ParseResult(resp); if (obj == null) { msg = "保存失败：服务器响应无效"; return false; }
            if (!obj.Value<bool?>("ok").GetValueOrDefault()) { msg = obj.Value<string>("error") ?? "未知错误"; return false; }
            var data = obj["data"] as JObject; newVersion = data == null ? 0 : data.Value<int?>("version").GetValueOrDefault();
            // The merged flag only changes the message. The cache below is still the submitted
            // list, not the server's merged content.
            bool merged = data != null && data.Value<bool?>("merged").GetValueOrDefault();
            m_docVersion = newVersion;
            m_docHash = data != null ? (data.Value<string>("hash") ?? "") : "";
            m_docProducts = (products ?? new List<TFFAPlcm>()).Where(h => h != null).Select(r => r.Normalize()).ToList();
            msg = merged ? "已保存（已合并服务器较新内容）" : "已保存到服务器，版本 " + newVersion.ToString();
            return true;
        }
        /// <summary>
        /// Always downloads a fresh copy and lists only rows with St equal to 1. The keyword is a
        /// case-insensitive substring of either cpmc or cpdm, and id and pid carry the same value.
        /// </summary>
        public List<JObject> ListServer(string kw = null)
        {
            var list = new List<JObject>();
            var prods = LoadDoc(out var msg);
            if (prods == null)
            {
                if (msg.Length > 0) LastErrors.Add(msg);
                return list;
            }
            foreach (var row in prods)
            {
                if (row.St != 1) continue;
                if (!string.IsNullOrEmpty(kw) && (row.cpmc ?? "").IndexOf(kw, StringComparison.OrdinalIgnoreCase) < 0 && (row.cpdm ?? "").IndexOf(kw, StringComparison.OrdinalIgnoreCase) < 0) continue;
                list.Add(new JObject
                {
                    ["id"] = row.Pid,
                    ["pid"] = row.Pid,
                    ["cpmc"] = row.cpmc ?? "",
                    ["cpdm"] = row.cpdm ?? "",
                    ["xspt"] = row.xspt ?? "",
                    ["zd"] = row.zd ?? "",
                    ["bl"] = row.bl ?? "",
                    ["tpbl"] = row.tpbl ?? "",
                    ["cptpsl"] = row.cptpsl,
                    ["cmCount"] = row.cmlist == null ? 0 : row.cmlist.Count,
                    ["version"] = m_docVersion,
                });
            }
            return list;
        }
        public TFFAPlcm LoadServer(long pid, string cpmc, int version = 0, bool meta = true, string xspt = null, string cpdm = null, string zd = null)
        {
            if (m_http == null) return null;
            // Uses the cached rows when present, otherwise loads them. The Clone keeps caller
            // edits from touching the cache.
            var prods = m_docProducts ?? LoadDoc(out var msg);
            if (prods == null) return null;
            var hit = FindIn(prods, pid, cpmc, xspt, cpdm, zd);
            return hit == null ? null : hit.Clone();
        }
        /// <summary>
        /// A positive pid that matches an active row wins outright. Otherwise cpmc must match
        /// exactly; only the query is trimmed, so " A " finds a stored "A" but not a stored " A ".
        /// A null xspt or zd, or a blank cpdm, matches any value, and the others are compared
        /// trimmed and case-insensitively.
        /// </summary>
        private static TFFAPlcm FindIn(List<TFFAPlcm> prods, long pid, string cpmc, string xspt, string cpdm, string zd = null)
        {
            if (prods == null) return null;
            if (pid > 0) { var byId = prods.FirstOrDefault(d => d.Pid == pid && d.St == 1); if (byId != null) return byId; }
            if (string.IsNullOrWhiteSpace(cpmc)) return null;
            return prods.FirstOrDefault(d => d.St == 1
                && string.Equals(d.cpmc ?? "", cpmc.Trim(), StringComparison.Ordinal)
                && (xspt == null || string.Equals((d.xspt ?? "").Trim(), xspt.Trim(), StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrWhiteSpace(cpdm) || string.Equals((d.cpdm ?? "").Trim(), cpdm.Trim(), StringComparison.OrdinalIgnoreCase))
                && (zd == null || string.Equals((d.zd ?? "").Trim(), zd.Trim(), StringComparison.OrdinalIgnoreCase)));
        }
        public bool SaveServer(TFFAPlcm p, out int newVersion, out string msg)
        {
            newVersion = 0; msg = ""; if (p == null) { msg = "保存失败：参数为空"; return false; }
            if (m_http == null) { msg = "产品库：未连接服务器"; return false; }
            // The save always starts from a fresh server copy, not the cache, and the whole
            // document is resubmitted. The row goes into a copy of the list, so a failed save
            // leaves the cache as the server has it.
            var prods = LoadDoc(out var loadMsg)?.ToList();
            if (prods == null) { msg = "保存失败：" + loadMsg; return false; }
            int idx = p.Pid > 0 ? prods.FindIndex(d => d.Pid == p.Pid) : -1;
            if (idx < 0) idx = prods.FindIndex(d => d.Key == p.Key);
            // Rows are matched as in SaveLocal: by positive Pid first, then by Key.
            if (idx >= 0) prods[idx] = p.Normalize(); else prods.Add(p.Normalize());
            p.St = 1;
            if (!SaveDoc(prods, out newVersion, out msg)) return false;
            // The row is looked up in the cache SaveDoc just set, and its Pid is copied back to
            // the caller's object. If nothing matches, p keeps its own Pid.
            var saved = FindIn(m_docProducts, p.Pid, p.cpmc, p.xspt, p.cpdm, p.zd);
            if (saved != null) p.Pid = saved.Pid;
            return true;
        }
        /// <summary>
        /// Goes through SaveDoc's empty-list guard, so deleting the last row of a non-empty
        /// document is refused. DeleteServerEmpty skips that guard.
        /// </summary>
        public bool DeleteServer(long pid, string cpmc, out string msg, string xspt = null, string cpdm = null) { return DoDelete(pid, cpmc, out msg, xspt, cpdm, false); }
        public bool DeleteServerEmpty(long pid, string cpmc, out string msg, string xspt = null, string cpdm = null) { return DoDelete(pid, cpmc, out msg, xspt, cpdm, true); }
        private bool DoDelete(long pid, string cpmc, out string msg, string xspt, string cpdm, bool allowEmpty)
        {
            msg = "";
            if (m_http == null) { msg = "产品库：未连接服务器"; return false; }
            // A copy of the cached list, so SaveDoc's empty-list guard still sees the server's rows.
            var prods = LoadDoc(out var loadMsg)?.ToList();
            if (prods == null) { msg = "保存失败：" + loadMsg; return false; }
            // No zd is passed, so a row with any zd can match here.
            var row = FindIn(prods, pid, cpmc, xspt, cpdm);
            if (row == null) { msg = "删除失败：产品库里没有该项"; return false; }
            prods.Remove(row);
            return SaveDoc(prods, out _, out msg, allowEmpty);
        }
        /// <summary>
        /// Classifies each incoming row against the server copy with FindIn, counting it as new or
        /// as an update. A dry run returns only these counts. Otherwise the incoming list replaces
        /// the whole document, so server rows absent from it are dropped, and clearedLocal reports
        /// how many active rows the server held before.
        /// </summary>
        public JObject ImportAll(List<TFFAPlcm> all, bool dryRun, out string msg)
        {
            msg = "";
            if (m_http == null) { msg = "产品库：未连接服务器"; return null; }
            var prods = LoadDoc(out var loadMsg); if (prods == null) { msg = "保存失败：" + loadMsg; return null; }
            var incoming = (all ?? new List<TFFAPlcm>()).Where(p => p != null).ToList();
            int add = 0, upd = 0;
            foreach (var row in incoming) { if (FindIn(prods, row.Pid, row.cpmc, row.xspt, row.cpdm, row.zd) == null) add++; else upd++; }
            var res = new JObject { ["dryRun"] = dryRun, ["add"] = add, ["update"] = upd, ["keepLocal"] = incoming.Count - add - upd, ["clearedLocal"] = prods.Count(d => d.St == 1), ["total"] = incoming.Count };
            if (dryRun) return res;
            if (!SaveDoc(incoming, out var newVersion, out msg)) return null;
            res["version"] = newVersion;
            msg = "已整库保存 " + incoming.Count.ToString() + " 条（新增 " + add.ToString() + "，更新 " + upd.ToString() + "）";
            return res;
        }
        /// <summary>
        /// Returns the number of active server rows, or -1 when there is no transport or the
        /// download fails.
        /// </summary>
        public int SyncServerIds(out int localOnly)
        {
            localOnly = 0; if (m_http == null) return -1;
            var prods = LoadDoc(out var loadMsg);
            if (prods == null) { if (loadMsg.Length > 0) LastErrors.Add(loadMsg); return -1; }
            return prods.Count(d => d.St == 1);
        }
        /// <summary>
        /// Blank or invalid text gives null. When "ok" is absent but a boolean "lianHe" is present,
        /// it is copied into "ok", so callers only ever check one key.
        /// </summary>
        private static JObject ParseResult(string resp) { if (string.IsNullOrWhiteSpace(resp)) return null; try { var o = JObject.Parse(resp); if (!o.ContainsKey("ok")) { var lianHe = o.Value<bool?>("lianHe"); if (lianHe.HasValue) o["ok"] = lianHe.Value; } return o; } catch { return null; } }
    }
}
