/*
 * Keeps the client's files under three layered folders below the executable's DB directory (data,
 * log and cache) and moves files from older locations into that layout. It also defines the JSON
 * records for a product entry and its items. TFFAPaths builds absolute paths from the AppDomain
 * base directory and creates folders on demand. resolve copies a legacy file into its modern
 * location the first time that file is looked up. MigrateAll copies each old path to its new
 * place, then hands the original to cleanupLegacy, which moves it into the legacy folder; a lock
 * makes this run once per process. TFFAPlcm and TFFACm map to JSON through Newtonsoft.Json, and
 * TFFAPlcm records parsed by FromJson or ListFromJson pass through Normalize.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// 【TFFA 数据分层】统一路径入口
    ///
    ///   数据       →  &lt;exeDir&gt;\DB\数据\
    ///   日志       →  &lt;exeDir&gt;\DB\日志\
    ///   缓存       →  &lt;exeDir&gt;\DB\缓存\
    ///   旧版残留   →  &lt;exeDir&gt;\DB\_旧版残留-可删\
    ///
    /// 启动时调 TFFAPaths.MigrateAll() —— 一次性把旧位置的文件搬进分层目录,
    /// 搬走的原件放在 DB\_旧版残留-可删\, 可整体删除。
    /// </summary>
    public static class TFFAPaths
    {
        // 相对路径常量
        public const string FolderData = @"DB\数据";
        public const string FolderLog = @"DB\日志";
        public const string FolderCache = @"DB\缓存";
        // 旧版残留, 整体隔离、可删
        public const string FolderLegacy = @"DB\_旧版残留-可删";

        /// <summary>
        /// Guards MigrateAll so that concurrent callers cannot both run the migration; sMigrated is
        /// checked before and after taking the lock.
        /// </summary>
        private static readonly object sLock = new object();
        /// <summary>
        /// Set at the start of the migration, not after it succeeds, so a migration that fails
        /// partway is not retried in the same process.
        /// </summary>
        private static bool sMigrated;

        private static string exeDir()
        {
            // With an empty result, every Path.Combine below yields a relative path such as
            // "DB\数据", which resolves against the current working directory.
            return AppDomain.CurrentDomain.BaseDirectory ?? "";
        }

        /// <summary>
        /// Each call checks the folder again and creates it if it is missing; a failed create is
        /// swallowed by ensureDir, and the path is returned anyway.
        /// </summary>
        public static string DataDir()
        {
            return ensureDir(Path.Combine(exeDir(), FolderData));
        }
        public static string LogDir()
        {
            return ensureDir(Path.Combine(exeDir(), FolderLog));
        }
        public static string CacheDir()
        {
            return ensureDir(Path.Combine(exeDir(), FolderCache));
        }

        /// <summary>
        /// 解析"数据"语义下的相对路径为绝对路径。
        /// </summary>
        public static string DataPath(string rel) { return Path.Combine(DataDir(), rel ?? ""); }
        /// <summary>
        /// A null rel returns the folder itself. As with Path.Combine generally, an absolute rel
        /// replaces the folder entirely.
        /// </summary>
        public static string LogPath(string rel) { return Path.Combine(LogDir(), rel ?? ""); }
        public static string CachePath(string rel) { return Path.Combine(CacheDir(), rel ?? ""); }

        // 具体数据文件的绝对路径：读写操作一律走这里。
        public static string ProductCategoryFile(string exeDir)
        { return resolve(exeDir, Path.Combine(FolderData, "商品类目.json"),
            Path.Combine(FolderData, "商品类目.json")); }
        /// <summary>
        /// The modern name is 赠品目录.json. If that file is missing, PLCM目录.json is looked for first
        /// under its old data path and then in the legacy folder, where MigrateAll's pair moves it.
        /// ProductCategoryFile above lists its own target as its only fallback, so it just returns
        /// that path.
        /// </summary>
        public static string PlcmFile(string exeDir)
        { return resolve(exeDir, Path.Combine(FolderData, "赠品目录.json"),
            Path.Combine(FolderData, "PLCM目录.json"),
            Path.Combine(FolderLegacy, "PLCM目录.json")); }
        /// <summary>
        /// The fallback in the legacy folder mirrors MigrateAll's pair that moves 服务器配置.json from
        /// the legacy folder back into the data folder.
        /// </summary>
        public static string ServerConfigFile(string exeDir)
        { return resolve(exeDir, Path.Combine(FolderData, "服务器配置.json"),
            Path.Combine(FolderLegacy, "服务器配置.json")); }

        /// <summary>打开文件夹入口菜单的解析规则。
        /// 填一个文件夹，就打开它；否则打开备用根目录；再否则打开最长存在的祖先目录。
        /// 解析不出来时返回空串。</summary>
        public static string OpenFolder(string want, string fallbackRoot)
        {
            // Any exception, including one from starting explorer after a directory check has
            // passed, falls through to the empty-string return.
            try
            {
                string wanted = (want ?? "").Trim();
                if (wanted.Length > 0 && Directory.Exists(wanted)) { openDir(wanted); return wanted; }
                string fallback = (fallbackRoot ?? "").Trim();
                if (fallback.Length > 0 && Directory.Exists(fallback)) { openDir(fallback); return fallback; }

                // 自由地址：最长存在的祖先目录（文件路径被退回所在文件夹）
                string p = wanted;
                // Walks up the requested path one segment at a time. For "D:\a\b\file.txt" where
                // only D:\a exists: cutting at index 6 gives "D:\a\b", which is missing; cutting
                // at index 4 gives "D:\a", which opens.
                while (p.Length > 2)
                {
                    int i = p.LastIndexOfAny(new[] { '\\', '/' });
                    // A separator at index 2 or lower stops the walk, so a drive root like "D:\"
                    // is never opened, and a path with no separator opens nothing.
                    if (i <= 2) break;
                    p = p.Substring(0, i);
                    if (Directory.Exists(p)) { openDir(p); return p; }
                }
            }
            catch { }
            return "";
        }
      
        private static void openDir(string dir)
        {
            // The path is wrapped in quotes so explorer receives a path that contains spaces as
            // one argument.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "explorer.exe",
                Arguments = "\"" + dir + "\"",
                UseShellExecute = true
            });
        }

        /// <summary>一次性迁移: 把旧位置的文件 / 目录逐对搬进分层目录, 把 DB 根目录下
        /// 散落的其它条目移进旧版残留。已迁移 / 已在目标位 → 跳过。
        /// 进程生命周期内只跑一次。</summary>
        public static void MigrateAll(string exeDir)
        {
            // A fast exit without taking the lock; it is repeated inside the lock because another
            // thread may have finished the migration in the meantime.
            if (sMigrated) return;
            lock (sLock)
            {
                if (sMigrated) return;
                sMigrated = true;
                // A null or empty exeDir makes every source and target path relative to the
                // working directory.
                string dir = string.IsNullOrEmpty(exeDir) ? "" : exeDir;

                // 待迁移的单文件 / 目录 (按相对路径, 各跳过已迁过的)
                var pairs = new List<string[]>
                {
                    // src 在前, dst 在后 → 逐对调用 (见 tryMoveOne)
                    new[] { FolderLegacy + @"\部分出库失败商品.txt", @"DB\日志\出库失败\部分出库失败商品.txt" },
                    new[] { FolderLegacy + @"\CHANGELOG.md", @"DB\日志\CHANGELOG.md" },
                    new[] { FolderLegacy + @"\_DATA_AI导入目录.txt", @"DB\数据\AI导入目录.txt" },
                    new[] { FolderLegacy + @"\_DATA_门店付款码.txt", @"DB\数据\门店付款码.txt" },
                    new[] { FolderLegacy + @"\_DATA_付款码.txt", @"DB\数据\付款码.txt" },
                    new[] { FolderLegacy + @"\_DATA_PLCM字段探测标记.ok", @"DB\数据\PLCM字段探测标记.ok" },
                    new[] { FolderLegacy + @"\_DATA_PLCM学习库.json", @"DB\数据\PLCM学习库.json" },
                    new[] { Path.Combine(FolderData, "PLCM目录.json"), Path.Combine(FolderLegacy, "PLCM目录.json") },
                    new[] { Path.Combine(FolderLegacy, "服务器配置.json"), Path.Combine(FolderData, "服务器配置.json") },
                    new[] { FolderLegacy + @"\_DATA_汇配置", @"DB\数据\扫码枪配置" },
                    new[] { FolderLegacy + @"\_DATA_目标销售员", @"DB\数据\目标销售员" },
                    new[] { FolderLegacy + @"\_DATA_出入库", @"DB\数据\出入库" },
                    new[] { FolderLegacy + @"\_DATA_硬件库", @"DB\数据\硬件库" },
                    new[] { FolderLegacy + @"\_DATA_盘点缓存", @"DB\缓存\盘点缓存" },
                    new[] { FolderLegacy + @"\_DATA_调拨清单缓存", @"DB\缓存\调拨清单缓存" },
                    new[] { FolderLegacy + @"\_DATA_调拨历史", @"DB\日志\调拨历史" },
                    new[] { FolderLegacy + @"\_DATA_快捷调拨", @"DB\日志\快捷调拨" },
                    new[] { "TFFA数据配置.ini", @"DB\数据\TFFA数据配置.ini" },
                    new[] { "拼多多门店-授权配置.json", @"DB\数据\拼多多门店-授权配置.json" },
                    new[] { "配送任务-上次输入缓存.json", @"DB\缓存\配送任务-上次输入缓存.json" },
                };
                // Pairs run in list order. tryMoveOne skips a pair whose source is absent or whose
                // target already exists, so rerunning the migration on a later start changes
                // nothing that is already in place.
                foreach (var p in pairs)
                {
                    // Each pair has its own try, so a locked or unreadable file does not stop the
                    // remaining pairs.
                    try { tryMoveOne(dir, p[0], p[1]); } catch { }
                }

                // DB 根下散落的其它条目移进旧版残留
                try
                {
                    // Anything still sitting directly under DB after the pairs have run is treated
                    // as leftover. For example, DB\old.txt ends up at DB\_旧版残留-可删\DB\old.txt
                    // because cleanupLegacy keeps the relative path.
                    string dbRoot = Path.Combine(dir, "DB"); // = dir/DB
                    if (Directory.Exists(dbRoot))
                    {
                        // Entries are matched by their last name segment with ordinal,
                        // case-sensitive ==, so only the exact folder names 数据, 日志, 缓存 and the
                        // legacy folder are kept in place.
                        string legacyName = Path.GetFileName(FolderLegacy);
                        foreach (string f in Directory.GetFileSystemEntries(dbRoot))
                        {
                            string n = Path.GetFileName(f);
                            if (n == Path.GetFileName(FolderData) || n == Path.GetFileName(FolderLog) || n == Path.GetFileName(FolderCache) || n == legacyName) continue;
                            cleanupLegacy(dir, @"DB\" + n);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>src(相对 dir) → dst(相对 dir) 移动/复制 + 迁移后清理。dst 已存在 → 跳。</summary>
        private static void tryMoveOne(string dir, string srcRel, string dstRel)
        {
            // Both paths are relative to dir, so the same pair list works for whatever executable
            // directory is passed in.
            string srcAbs = Path.Combine(dir, srcRel);
            string dstAbs = Path.Combine(dir, dstRel);
            bool srcIsDir = Directory.Exists(srcAbs);
            bool srcIsFile = File.Exists(srcAbs);
            // A source that is neither a directory nor a file is the normal "nothing to migrate"
            // case and is a silent no-op.
            if (!srcIsDir && !srcIsFile) return;
            if (srcIsDir)
            {
                // An existing target directory is not merged into, and cleanup is skipped too, so
                // the old directory stays where it was.
                if (Directory.Exists(dstAbs)) return;
                // Copies rather than moves, so the source survives if the copy throws partway; the
                // exception then reaches MigrateAll's per-pair catch.
                copyDir(srcAbs, dstAbs);
            }
            else
            {
                if (File.Exists(dstAbs)) return;
                string dstDir = Path.GetDirectoryName(dstAbs);
                // The target's parent, for example DB\日志\出库失败, may not exist yet on the first run.
                if (!string.IsNullOrEmpty(dstDir) && !Directory.Exists(dstDir)) Directory.CreateDirectory(dstDir);
                // Overwrite is false. A target that appears between the check and the copy makes
                // this throw, which skips the cleanup below.
                File.Copy(srcAbs, dstAbs, false);
            }
            // Runs only after the copy has completed without an exception, so an original is
            // relocated only once its new copy exists.
            cleanupLegacy(dir, srcRel);
        }

        // 解析数据文件的**唯一**绝对路径（写与读都走这里 → 永远是同一份）。
        // 规则：
        //   1) 目标位置已有 → 用它
        //   2) 否则若任一旧/遗留位置已有 → 把它拷进目标位置再用（只拷不删，
        //      用户原文件原样保留）
        //   3) 否则 → 返回目标位置作为新写入位
        private static string resolve(string exeDir, string modern, params string[] legacyRels)
        {
            // Computed before the try, so this path is returned even when the lookup or the copy
            // below fails.
            string modernAbs = Path.Combine(exeDir ?? "", modern);
            try
            {
                // A directory at the target also counts as present, and nothing is copied over it.
                if (!(File.Exists(modernAbs) || Directory.Exists(modernAbs)))
                {
                    // Each legacy relative path is tried against these three roots in order: the
                    // executable directory, DB, then the legacy folder under DB.
                    string[] bases = {
                        exeDir ?? "",
                        System.IO.Path.GetFullPath(Path.Combine(exeDir ?? "", @"DB")),
                        System.IO.Path.GetFullPath(Path.Combine(exeDir ?? "", @"DB", "_旧版残留-可删"))
                    };
                    // The relative paths are checked in the order the caller lists them, and the
                    // first file found under any root wins; later candidates are never looked at.
                    foreach (string rel in legacyRels)
                    {
                        bool done = false;
                        foreach (string b in bases)
                        {
                            string src = Path.Combine(b, rel);
                            // Only files count as a source here; a directory at a candidate path
                            // is skipped.
                            if (!File.Exists(src)) continue;
                            string dir = Path.GetDirectoryName(modernAbs);
                            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
                            // Overwrite is false. If the target was created in the meantime this
                            // throws, the catch swallows it, and the target path is still
                            // returned.
                            File.Copy(src, modernAbs); // 只拷贝，旧文件原样保留
                            done = true;
                            break;
                        }
                        if (done) break;
                    }
                }
            }
            catch { }
            // The caller reads from or writes to this path whether or not a legacy file was found.
            return modernAbs;
        }

        /// <summary>确保目录存在并返回它。</summary>
        private static string ensureDir(string dir)
        {
            // A creation failure, such as an access error, is ignored, and the caller gets the
            // path back regardless.
            try { if (!Directory.Exists(dir)) Directory.CreateDirectory(dir); } catch { }
            return dir;
        }

        /// <summary>
        /// Copies recursively, files first and then subfolders. Overwrite is false, so a clash with
        /// an existing file throws and aborts the rest of the copy.
        /// </summary>
        private static void copyDir(string src, string dst)
        {
            Directory.CreateDirectory(dst);
            foreach (string f in Directory.GetFiles(src)) File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), false);
            foreach (string d in Directory.GetDirectories(src)) copyDir(d, Path.Combine(dst, Path.GetFileName(d)));
        }

        /// <summary>移动后清理：把原文件树平移到「旧版残留」里（只移动，
        /// 绝不删用户内容）；原目录平移后若已空，顺带删掉空壳。</summary>
        private static void cleanupLegacy(string dir, string srcRel)
        {
            try
            {
                // The relative path is kept under the legacy folder. For example, "TFFA数据配置.ini"
                // moves to DB\_旧版残留-可删\TFFA数据配置.ini.
                string srcAbs = Path.Combine(dir, srcRel);
                string dstAbs = Path.Combine(dir, FolderLegacy, srcRel);
                string dstDir = Path.GetDirectoryName(dstAbs);
                if (!string.IsNullOrEmpty(dstDir) && !Directory.Exists(dstDir)) Directory.CreateDirectory(dstDir);
                if (Directory.Exists(srcAbs))
                {
                    // When nothing sits at the destination, the whole tree moves in one step and
                    // the method returns.
                    if (!Directory.Exists(dstAbs)) { Directory.Move(srcAbs, dstAbs); return; }
                    // Otherwise the two trees are merged one level deep. Files and subfolders
                    // whose names already exist at the destination stay in the source untouched.
                    foreach (string f in Directory.GetFiles(srcAbs))
                    {
                        string d = Path.Combine(dstAbs, Path.GetFileName(f));
                        if (!File.Exists(d)) File.Move(f, d);
                    }
                    foreach (string dd in Directory.GetDirectories(srcAbs))
                    {
                        string d = Path.Combine(dstAbs, Path.GetFileName(dd));
                        if (!Directory.Exists(d)) Directory.Move(dd, d);
                    }
                    // 文件已平移；若空壳目录已无任何内容 → 删掉空壳
                    if (Directory.GetFileSystemEntries(srcAbs).Length == 0) Directory.Delete(srcAbs);
                    return;
                }
                // A file moves only when its destination name is free; otherwise the original
                // stays where it is.
                if (File.Exists(srcAbs) && !File.Exists(dstAbs))
                {
                    File.Move(srcAbs, dstAbs);
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// A JSON record whose properties map to short keys through JsonProperty. Keys that no property
    /// claims are collected in Extra, so they are written back out on serialization.
    /// </summary>
    public class TFFAPlcm
    {
        /// <summary>服务器文档（format/uid/products）的格式标识。</summary>
        public const string DOC_FORMAT = "tffa-plcm-doc/1";
        private long _pid          = 0;
        private int _st            = 0;
        private string _cpmc       = null;
        private string _cpdm       = null;
        private string _xspt       = null;
        private string _zd         = null;
        private string _bl         = null;
        private string _tpbl       = null;
        private int _cptpsl        = 0;
        private List<TFFACm> _cmlist = null;
        private IDictionary<string, JToken> _extra = null;
        [JsonProperty("pid")] public long Pid { get { return _pid; } set { _pid = value; } }
        [JsonProperty("st")] public int St { get { return _st; } set { _st = value; } }
        [JsonProperty("cpmc")] public string cpmc { get { return _cpmc; } set { _cpmc = value; } }
        [JsonProperty("cpdm")] public string cpdm { get { return _cpdm; } set { _cpdm = value; } }
        [JsonProperty("xspt")] public string xspt { get { return _xspt; } set { _xspt = value; } }
        [JsonProperty("zd")] public string zd { get { return _zd; } set { _zd = value; } }
        [JsonProperty("bl")] public string bl { get { return _bl; } set { _bl = value; } }
        [JsonProperty("tpbl")] public string tpbl { get { return _tpbl; } set { _tpbl = value; } }
        [JsonProperty("cptpsl")] public int cptpsl { get { return _cptpsl; } set { _cptpsl = value; } }
        [JsonProperty("cmlist")] public List<TFFACm> cmlist { get { return _cmlist; } set { _cmlist = value; } }
        [JsonExtensionData] public IDictionary<string, JToken> Extra { get { return _extra; } set { _extra = value; } }
        /// <summary>
        /// The constructor gives empty strings, St 1 and an empty cmlist. Extra stays null until
        /// Normalize creates it.
        /// </summary>
        public TFFAPlcm()
        {
            cpmc = ""; cpdm = ""; xspt = ""; zd = ""; bl = ""; tpbl = "";
            St = 1;
            cmlist = new List<TFFACm>();
        }
        /// <summary>
        /// Joins the four fields with the \x01 control character so that adjacent values cannot run
        /// together. cpmc is used exactly as stored, while the other three are trimmed and
        /// lowercased. For example, cpmc "A", xspt " X ", zd "" and cpdm "B1" give
        /// "A\x01x\x01\x01b1".
        /// </summary>
        [JsonIgnore] public string Key
        {
            get
            {
                return (cpmc ?? "") + "\x01" + (xspt ?? "").Trim().ToLowerInvariant()
                    + "\x01" + (zd ?? "").Trim().ToLowerInvariant()
                    + "\x01" + (cpdm ?? "").Trim().ToLowerInvariant();
            }
        }
        /// <summary>
        /// Returns the distinct non-empty cmmc values in order of first appearance; the comparison
        /// is case-sensitive, and null items are ignored.
        /// </summary>
        [JsonIgnore] public List<string> CmCodes
        {
            get
            {
                var codes = new List<string>();
                foreach (var c in cmlist ?? new List<TFFACm>())
                {
                    if (c != null && !string.IsNullOrEmpty(c.cmmc) && !codes.Contains(c.cmmc)) codes.Add(c.cmmc);
                }
                return codes;
            }
        }
        /// <summary>
        /// An empty field is shown as a placeholder, and cptpsl values of 0 or below print as 0.
        /// For example, with only xspt "7", cptpsl 6 and two items set, the result is "提成PLCM(?)
        /// 陈列#7·赠·?·6·2个".
        /// </summary>
        [JsonIgnore] public string Summary
        {
            get
            {
                return string.Format("{0}({1}) 陈列{2}·赠{3}·{4}·{5}·{6}个",
                    string.IsNullOrEmpty(cpmc) ? "提成PLCM" : cpmc,
                    string.IsNullOrEmpty(cpdm) ? "?" : cpdm,
                    string.IsNullOrEmpty(xspt) ? "" : "#" + xspt,
                    string.IsNullOrEmpty(zd) ? "" : "@" + zd,
                    string.IsNullOrEmpty(bl) ? "?" : bl,
                    cptpsl > 0 ? cptpsl.ToString() : "0",
                    cmlist == null ? 0 : cmlist.Count);
            }
        }
        /// <summary>
        /// These keys are removed from Extra by Normalize, so they are not written back out.
        /// </summary>
        internal static readonly string[] AliasKeys = new[] { "name", "product_name", "product_code" };
        /// <summary>
        /// Returns this, so a freshly parsed record can be normalized in one expression.
        /// </summary>
        public TFFAPlcm Normalize()
        {
            if (cpmc == null) cpmc = "";
            if (cpdm == null) cpdm = "";
            if (xspt == null) xspt = "";
            if (zd == null) zd = "";
            if (bl == null) bl = "";
            if (tpbl == null) tpbl = "";
            // A record with both St and Pid at 0 is treated like a new one and gets St 1; a record
            // with a non-zero Pid keeps St 0.
            if (St == 0 && Pid == 0) St = 1;
            if (cmlist == null) cmlist = new List<TFFACm>();
            if (Extra == null) Extra = new Dictionary<string, JToken>();
            {
                // 兼容：别名字段平铺在 Extra 里 — 归位 cpmc 并清 Extra
                JToken j;
                // An extension key "name" fills cpmc only when cpmc is blank, and is then removed
                // whether or not it was used.
                if (Extra.TryGetValue("name", out j)) { if (string.IsNullOrWhiteSpace(cpmc)) cpmc = (j == null ? "" : j.ToString()).Trim(); Extra.Remove("name"); }
                // The remaining aliases are dropped without their values being read.
                foreach (string alias in AliasKeys)
                {
                    if (Extra.ContainsKey(alias)) Extra.Remove(alias);
                }
            }
            // Walks backwards so that RemoveAt does not shift entries that have not been visited
            // yet.
            for (int i = cmlist.Count - 1; i >= 0; i--)
            {
                if (cmlist[i] == null) cmlist.RemoveAt(i);
            }
            return this;
        }
        /// <summary>
        /// Returns every problem found, not just the first; an empty list means the record passed.
        /// Null items are skipped, and duplicate detection is case-sensitive.
        /// </summary>
        public List<string> Validate()
        {
            var messages = new List<string>();
            if (string.IsNullOrWhiteSpace(cpmc)) messages.Add("品牌(cpmc)不能为空");
            if (cptpsl <= 0) messages.Add("cptpsl 必须 >0 (每提对应件数)");
            if (cmlist != null)
            {
                var seen = new HashSet<string>();
                foreach (var cm in cmlist)
                {
                    if (cm == null) continue;
                    if (string.IsNullOrWhiteSpace(cm.cmmc)) messages.Add("cmlist 含非 PLCM 形项(缺 cmmc)");
                    else if (!seen.Add(cm.cmmc)) messages.Add("cmlist 存在重复 cmmc=" + cm.cmmc + " (会被单次出库 400)");
                }
            }
            return messages;
        }
        public string ToJson()
        {
            // Null properties are left out of the output, while zero and other default values are
            // written.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Include
            };
            return JsonConvert.SerializeObject(this, Formatting.Indented, settings);
        }
        /// <summary>
        /// Returns null for blank text, for text that is not a JSON object (JObject.Parse throws on
        /// an array), or for any deserialization error.
        /// </summary>
        public static TFFAPlcm FromJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            try
            {
                var tok = JObject.Parse(json);
                var p = tok.ToObject<TFFAPlcm>();
                if (p == null) return null;
                return p.Normalize();
            }
            catch { return null; }
        }
        /// <summary>
        /// If the text is not a JSON array, one error is recorded and an empty list is returned.
        /// Otherwise bad items are skipped, one error is recorded for each, and the good items are
        /// still returned.
        /// </summary>
        public static List<TFFAPlcm> ListFromJson(string json, out List<string> errors)
        {
            errors = new List<string>();
            var list = new List<TFFAPlcm>();
            if (string.IsNullOrWhiteSpace(json)) return list;
            JArray arr;
            try { arr = JArray.Parse(json); }
            catch (Exception ex) { errors.Add("JSON 解析失败: " + ex.Message); return list; }
            // Incremented before each item is checked, so messages number items from 1 by their
            // position in the array, even when earlier items were skipped.
            int i = 0;
            foreach (var t in arr)
            {
                i++;
                try
                {
                    var obj = t as JObject;
                    if (obj == null) { errors.Add("第" + i + "项不是对象"); continue; }
                    var p = obj.ToObject<TFFAPlcm>();
                    if (p == null) { errors.Add("第" + i + "项反序列化为空"); continue; }
                    list.Add(p.Normalize());
                }
                catch (Exception ex) { errors.Add("第" + i + "项解析失败: " + ex.Message); }
            }
            return list;
        }
        /// <summary>
        /// A deep copy made by a JSON round trip. If that returns null, the copy holds only cpmc
        /// and cpdm plus the constructor defaults.
        /// </summary>
        public TFFAPlcm Clone()
        {
            var p = FromJson(ToJson());
            if (p == null) { p = new TFFAPlcm(); p.cpmc = this.cpmc; p.cpdm = this.cpdm; }
            return p;
        }
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(cpmc)) return cpmc;
            return "提成PLCM";
        }
    }
    /// <summary>
    /// An item of TFFAPlcm.cmlist. Most properties use their own names as JSON keys, cun, kuan and
    /// gao use "c", "k" and "g", and unmatched keys are kept in Extra.
    /// </summary>
    public class TFFACm
    {
        private string _spumc   = null;
        private string _skcmc   = null;
        private string _skumc   = null;
        private double _price   = 0;
        private double _zl      = 0;
        private double _cun     = 0;
        private double _kuan    = 0;
        private double _gao     = 0;
        private int _kcs        = 0;
        private double _tcjpl   = 0;
        private string _ghs     = null;
        private int _sku1       = 0;
        private int _sku2       = 0;
        private int _sku3       = 0;
        private int _sku4       = 0;
        private string _cmmc    = null;
        private string _yccmmc  = null;
        private int _ycc        = 0;
        private int _yck        = 0;
        private double _ykj     = 0;
        private IDictionary<string, JToken> _extra = null;
        public string spumc { get { return _spumc; } set { _spumc = value; } }
        public string skcmc { get { return _skcmc; } set { _skcmc = value; } }
        public string skumc { get { return _skumc; } set { _skumc = value; } }
        public double price { get { return _price; } set { _price = value; } }
        public double zl { get { return _zl; } set { _zl = value; } }
        [JsonProperty("c")] public double cun { get { return _cun; } set { _cun = value; } }
        [JsonProperty("k")] public double kuan { get { return _kuan; } set { _kuan = value; } }
        [JsonProperty("g")] public double gao { get { return _gao; } set { _gao = value; } }
        public int kcs { get { return _kcs; } set { _kcs = value; } }
        public double tcjpl { get { return _tcjpl; } set { _tcjpl = value; } }
        public string ghs { get { return _ghs; } set { _ghs = value; } }
        public int sku1 { get { return _sku1; } set { _sku1 = value; } }
        public int sku2 { get { return _sku2; } set { _sku2 = value; } }
        public int sku3 { get { return _sku3; } set { _sku3 = value; } }
        public int sku4 { get { return _sku4; } set { _sku4 = value; } }
        public string cmmc { get { return _cmmc; } set { _cmmc = value; } }
        public string yccmmc { get { return _yccmmc; } set { _yccmmc = value; } }
        public int ycc { get { return _ycc; } set { _ycc = value; } }
        public int yck { get { return _yck; } set { _yck = value; } }
        public double ykj { get { return _ykj; } set { _ykj = value; } }
        [JsonExtensionData] public IDictionary<string, JToken> Extra { get { return _extra; } set { _extra = value; } }
        /// <summary>
        /// Numeric fields start at 0, except sku4, which starts at 1.
        /// </summary>
        public TFFACm()
        {
            spumc = ""; skcmc = ""; skumc = ""; ghs = ""; cmmc = "";
            yccmmc = "";
            sku4 = 1;
        }
        /// <summary>
        /// Round-trips with the default serializer settings; a null result falls back to a new item
        /// with the constructor defaults.
        /// </summary>
        public TFFACm Clone()
        {
            var j = JsonConvert.SerializeObject(this);
            return JsonConvert.DeserializeObject<TFFACm>(j) ?? new TFFACm();
        }
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(cmmc)) return cmmc;
            return "提成项";
        }
    }
}
