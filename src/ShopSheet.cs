/*
 * Imports and exports the shop source sheet, an Excel workbook handled with EPPlus. Read opens the
 * first worksheet and picks the header row from the first five rows by mapping normalized header
 * text to field keys through headerMap. It then turns each data row into a DPinfo, parsing rates,
 * numbers, operation type and sites, and collects problems in ShopSheetResult.Errors and Warnings.
 * Rows with errors are still added to Shops; Ok is false as soon as any error exists.
 * ExportTemplate writes TemplateHeaders and one row per shop in that column order, plus an
 * instructions sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace 客户端
{
    /// <summary>读取「店铺维度源数据表」的结果</summary>
    public class ShopSheetResult
    {
        public List<DPinfo> Shops = new List<DPinfo>();
        public List<string> Errors = new List<string>();
        public List<string> Warnings = new List<string>();
        /// <summary>For each shop read, the columns whose cell the sheet gives (present and not blank).</summary>
        public Dictionary<DPinfo, HashSet<string>> Given = new Dictionary<DPinfo, HashSet<string>>();
        public bool Ok { get { return Errors.Count == 0; } }

        public string BuildReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("读取到的店铺数：" + Shops.Count);
            if (Errors.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("◆ 错误（这些数据不会被导入，请修正后重试）：");
                foreach (string e in Errors) sb.AppendLine("  · " + e);
            }
            if (Warnings.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("◆ 提示（仅供参考）：");
                foreach (string w in Warnings) sb.AppendLine("  · " + w);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 「店铺维度源数据表」——管理后台数据的统一导入/导出格式。
    /// 导入时表头先整体匹配，匹配不到再截掉括号后的注释重试，因此中英文混排表头 / 纯中文表头均可导入。
    /// </summary>
    public static class ShopSheetIO
    {
        /// <summary>表头 → 内部字段键</summary>
        private static Dictionary<string, string> BuildHeaderMap()
        {
            // Each spelling is normalized with NormHeader before insertion, and lookups are
            // case-sensitive, which is why a lowercase variant such as "smt佣金" is listed
            // separately. Several names per key let Chinese, English and mixed headers resolve to
            // the same field.
            Dictionary<string, string> map = new Dictionary<string, string>();
            AddNames(map, ShopSheetColKeys.DpName, "店铺名", "店铺名(store_name)", "store_name");
            AddNames(map, ShopSheetColKeys.PtId, "平台ID", "平台ID(platform_id)", "平台ID(platform_id_info)", "platform_id", "platform_id_info");
            AddNames(map, ShopSheetColKeys.ZySp, "主营商品", "main_products");
            AddNames(map, ShopSheetColKeys.Pt, "平台");
            AddNames(map, ShopSheetColKeys.YyLx, "运营类型", "business_type");
            AddNames(map, ShopSheetColKeys.Site, "站点", "站点(site)", "site");
            AddNames(map, ShopSheetColKeys.DxmZh, "丁香猫账号", "丁香猫账号(diaoson_cat_username)", "diaoson_cat_username", "dianxiaomi_username");
            AddNames(map, ShopSheetColKeys.DxmPass, "丁香猫密码", "diaoson_cat_password");
            AddNames(map, ShopSheetColKeys.SmtZh, "SMT账号", "SMT账号(smt_username)", "smt_username");
            AddNames(map, ShopSheetColKeys.SmtPass, "SMT密码", "smt_password");
            AddNames(map, ShopSheetColKeys.DpCqZk, "店铺佣金", "店铺佣金(store_commission)", "store_commission");
            AddNames(map, ShopSheetColKeys.LrLv, "利润率", "利润率(profit_rate)", "profit_rate");
            AddNames(map, ShopSheetColKeys.BtGlrLv, "保本关税利润率");
            AddNames(map, ShopSheetColKeys.ZyLrLv, "直发利润率");
            AddNames(map, ShopSheetColKeys.SmtYj, "SMT佣金", "SMT佣金(smt_commission)", "smt_commission", "smt佣金");
            AddNames(map, ShopSheetColKeys.LmYj, "联盟佣金", "联盟佣金(affiliate_commission)", "affiliate_commission", "affiliate_commission_rate");
            AddNames(map, ShopSheetColKeys.Hlv, "预估汇率");
            AddNames(map, ShopSheetColKeys.Hbzl, "汇保折扣", "汇保折扣(chinese_duty_free_discount)", "chinese_duty_free_discount");
            AddNames(map, ShopSheetColKeys.DpYhq, "店铺优惠券", "store_coupon");
            AddNames(map, ShopSheetColKeys.Wcypbc, "完成发货保持率", "完成发货保持率(order_shipment_completion_rate)", "order_shipment_completion_rate");
            AddNames(map, ShopSheetColKeys.Mkyf, "买款运费", "shipping_fee");
            AddNames(map, ShopSheetColKeys.GsMc, "公司名称", "company_name");
            AddNames(map, ShopSheetColKeys.FhDz, "发货地址", "shipping_address");
            return map;
        }

        private static void AddNames(Dictionary<string, string> dict, string key, params string[] names)
        {
            foreach (string n in names)
            {
                string norm = NormHeader(n);
                // If two fields list the same normalized name, the first AddNames call keeps it.
                if (norm.Length > 0 && !dict.ContainsKey(norm)) dict[norm] = key;
            }
        }

        private static void SetLicense()
        {
            // Any exception from the license call is swallowed, so reading and writing go on.
            try { ExcelPackage.License.SetNonCommercialPersonal("Example User"); }
            catch (Exception) { }
        }

        public static string NormHeader(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            // Strips invisible characters, whitespace and asterisks without lowercasing or
            // touching brackets. For example, "* 店铺名\n" becomes "店铺名".
            return s.Replace("\uFEFF" /*BOM*/, "").Replace("\u200B" /*零宽*/, "").Replace(" ", "").Replace("\u3000", "").Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace("\u00A0", "").Replace("*", "").Replace("＊", "").Replace("\u200C", "").Trim();
        }

        /// <summary>
        /// 「店铺维度源数据表」统一的表头，<see cref="ExportTemplate"/> 按此顺序写表头：增删列请只改这里。
        /// </summary>
        public static readonly string[] TemplateHeaders = new string[]
        {
            "店铺名", "平台ID", "主营商品", "平台", "运营类型", "站点", "丁香猫账号", "丁香猫密码", "SMT账号", "SMT密码",
            "店铺佣金", "利润率", "保本关税利润率", "直发利润率", "SMT佣金", "联盟佣金", "预估汇率", "店铺优惠券", "汇保折扣", "完成发货保持率",
            "买款运费", "公司名称", "发货地址"
        };

        /// <summary>
        /// Built once for the class and only read afterwards, so every Read call shares it.
        /// </summary>
        private static readonly Dictionary<string, string> headerMap = BuildHeaderMap();

        // ===================== 读 =====================
        public static ShopSheetResult Read(string filePath, List<ZD> siteTable)
        {
            ShopSheetResult result = new ShopSheetResult();
            SetLicense();
            if (!File.Exists(filePath))
            {
                result.Errors.Add("文件不存在：" + filePath);
                return result;
            }
            using (ExcelPackage pack = new ExcelPackage(new FileInfo(filePath)))
            {
                // Only the first worksheet is read, so the 说明 sheet that ExportTemplate adds
                // second is ignored on import.
                ExcelWorksheet ws = pack.Workbook.Worksheets.Count > 0 ? pack.Workbook.Worksheets[0] : null;
                if (ws == null || ws.Dimension == null)
                {
                    result.Errors.Add("Excel 里没有数据");
                    return result;
                }
                int rows = ws.Dimension.End.Row;
                int cols = ws.Dimension.End.Column;
                // 定位表头行
                int headerRow = 0;
                Dictionary<string, int> idx = null;
                // The header row is the first of rows 1 to 5 in which some column, in any
                // position, maps to the shop-name field. A title line above it is passed over, and
                // a header lower than row 5 is not found.
                for (int r = 1; r <= Math.Min(5, rows); r++)
                {
                    Dictionary<string, int> cand = ReadHeader(ws, r, cols);
                    if (cand.ContainsKey(ShopSheetColKeys.DpName)) { headerRow = r; idx = cand; break; }
                }
                if (headerRow == 0 || idx == null)
                {
                    result.Errors.Add("没有找到表头行（第一列应为「店铺名」）");
                    return result;
                }
                HashSet<string> seen = new HashSet<string>();
                for (int r = headerRow + 1; r <= rows; r++)
                {
                    string dpname = Cell(ws, r, idx, ShopSheetColKeys.DpName);
                    string yyraw = Cell(ws, r, idx, ShopSheetColKeys.YyLx);
                    string ptraw = Cell(ws, r, idx, ShopSheetColKeys.Pt);
                    // A row is skipped silently when shop name, operation type and platform are
                    // all blank, even if other columns hold values.
                    if (dpname.Trim().Length == 0 && yyraw.Trim().Length == 0 && ptraw.Trim().Length == 0) continue; // 空行
                    string where = "第" + r.ToString() + "行：";
                    // A row with content but no shop name is reported and dropped, so it never
                    // reaches Shops or Given.
                    if (dpname.Trim().Length == 0) { result.Errors.Add(where + "店铺名为空"); continue; }
                    where = "第" + r.ToString() + "行（" + dpname.Trim() + "）";

                    DPinfo d = new DPinfo();
                    d.dpname = dpname.Trim();
                    d.ptid = Cell(ws, r, idx, ShopSheetColKeys.PtId).Trim();
                    // dpid is not read from the sheet and always starts empty; ShopIdSync.Apply
                    // writes it when it binds a shop.
                    d.dpid = "";
                    d.zysp = Cell(ws, r, idx, ShopSheetColKeys.ZySp).Trim();
                    d.pt = Cell(ws, r, idx, ShopSheetColKeys.Pt).Trim();
                    d.smtzh = Cell(ws, r, idx, ShopSheetColKeys.SmtZh).Trim();
                    d.smtpass = Cell(ws, r, idx, ShopSheetColKeys.SmtPass).Trim();
                    d.dxmzh = Cell(ws, r, idx, ShopSheetColKeys.DxmZh).Trim();
                    d.dxmpass = Cell(ws, r, idx, ShopSheetColKeys.DxmPass).Trim();
                    d.gsmc = Cell(ws, r, idx, ShopSheetColKeys.GsMc).Trim();
                    d.fhdz = Cell(ws, r, idx, ShopSheetColKeys.FhDz).Trim();
                    d.hbzl = Cell(ws, r, idx, ShopSheetColKeys.Hbzl).Trim();
                    // A blank 汇保折扣 cell becomes "放弃" rather than staying empty.
                    if (d.hbzl.Length == 0) d.hbzl = "放弃";

                    string yy = NormalizeYylx(yyraw);
                    if (yy == null) result.Errors.Add(where + "运营类型「" + yyraw + "」无效（应为 运营/代加工/返佣 之一）");
                    // An unrecognized operation type keeps the trimmed raw text, and the error
                    // recorded above makes Ok false.
                    d.yylx = yy == null ? yyraw.Trim() : yy;

                    d.dpcqzk = ParseRate(ws, r, idx, ShopSheetColKeys.DpCqZk, where, "店铺佣金", 0.0, result);
                    d.lrlv = ParseRate(ws, r, idx, ShopSheetColKeys.LrLv, where, "利润率", 0.45, result);
                    // Both rates below default to the already parsed d.lrlv, so lrlv must be
                    // parsed first. With 利润率 "30%" and these two blank, all three are 0.3. With
                    // 利润率 blank, all three are 0.45.
                    d.btglrlv = ParseRate(ws, r, idx, ShopSheetColKeys.BtGlrLv, where, "保本关税利润率", d.lrlv, result);
                    d.zylrlv = ParseRate(ws, r, idx, ShopSheetColKeys.ZyLrLv, where, "直发利润率", d.lrlv, result);
                    d.smtyj = ParseRate(ws, r, idx, ShopSheetColKeys.SmtYj, where, "SMT佣金", 0.0, result);
                    d.lmyj = ParseRate(ws, r, idx, ShopSheetColKeys.LmYj, where, "联盟佣金", 0.0, result);
                    // ParseNum has no range check, so the sign rules below are checked after
                    // parsing. An unparsable cell falls back to its default, which passes these
                    // checks.
                    d.mkyf = ParseNum(ws, r, idx, ShopSheetColKeys.Mkyf, where, "买款运费", 0.0, result);
                    d.dpyhq = ParseNum(ws, r, idx, ShopSheetColKeys.DpYhq, where, "店铺优惠券", 0.0, result);
                    if (d.dpyhq < 0) result.Errors.Add(where + "的「店铺优惠券」不可为负数");
                    d.wcypbc = ParseNum(ws, r, idx, ShopSheetColKeys.Wcypbc, where, "完成发货保持率", 0.0, result);
                    if (d.wcypbc < 0) result.Errors.Add(where + "的「完成发货保持率」不可为负数");
                    // A blank exchange rate becomes 1.0. Zero or a negative value is an error that
                    // quotes the parsed number.
                    d.hlv = ParseNum(ws, r, idx, ShopSheetColKeys.Hlv, where, "预估汇率", 1.0, result);
                    if (d.hlv <= 0) result.Errors.Add(where + "的「预估汇率」应大于 0（现为 " + d.hlv.ToString() + "）");

                    // 站点
                    d.zdlist = new List<ZD>();
                    string siteCell = Cell(ws, r, idx, ShopSheetColKeys.Site);
                    if (siteCell.Trim().Length == 0)
                    {
                        result.Warnings.Add(where + "未指定站点，店铺打开时将自动匹配");
                    }
                    else
                    {
                        // Sites may be split by |, half- or full-width commas, 、 or semicolons,
                        // and empty pieces are dropped. For example, "英国站|德国站，" gives two names.
                        string[] parts = siteCell.Split(new char[] { '|', '，', ',', '、', '；', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string part in parts)
                        {
                            string name = part.Trim();
                            if (name.Length == 0) continue;
                            // A piece equal to an operation-type constant is not looked up as a
                            // site. For a return-commission shop it is only a warning; for any
                            // other shop it is an error.
                            if (name == ShopConstants.OpLocal || name == ShopConstants.OpProcessing || name == ShopConstants.OpLocalAlt || name == ShopConstants.OpProcessingAlt || name == ShopConstants.OpReturnComm)
                            {
                                if (d.yylx == ShopConstants.OpReturnComm)
                                {
                                    result.Warnings.Add(where + "「站点」含运营类型注记「" + name + "」——返佣店铺在拉取时按「返佣」分支处理，该注记仅起备注作用");
                                }
                                else
                                {
                                    result.Errors.Add(where + "站点「" + name + "」是运营类型，不是站点（本店运营类型：" + d.yylx + "）——此店铺将不会被导入");
                                }
                                continue;
                            }
                            bool ambiguous;
                            ZD z = MatchSite(name, siteTable, out ambiguous);
                            if (z != null)
                            {
                                bool dup = false;
                                // Matches are deduplicated by siteIds, so "英国" and "英国站" in one
                                // cell, both resolving to the same entry, add it once.
                                foreach (ZD added in d.zdlist) if (added.siteIds == z.siteIds) dup = true;
                                if (!dup) d.zdlist.Add(z);
                            }
                            else if (ambiguous)
                            {
                                result.Errors.Add(where + "站点「" + name + "」匹配到多个站点，请写得更精确些");
                            }
                            else
                            {
                                result.Errors.Add(where + "站点「" + name + "」在站点表里找不到（请检查拼写，或先在管理后台里维护站点表）");
                            }
                        }
                    }
                    // A duplicate shop name is only a warning, and both rows are kept in Shops.
                    if (!seen.Add(d.dpname)) result.Warnings.Add(where + "店铺名与其他店铺重复");
                    result.Shops.Add(d);
                    // Given takes only fields whose column exists in the header, and among those
                    // only cells that are not blank after trimming. Blank numeric cells were
                    // filled with defaults such as 0.45 or 1.0, so this set is how a blank cell
                    // can be told from one holding that same value.
                    result.Given[d] = new HashSet<string>(idx.Keys.Where(k => Cell(ws, r, idx, k).Trim().Length > 0));
                }
                // This error is added only when nothing was read and nothing else was reported, so
                // a sheet with just a header row still fails.
                if (result.Shops.Count == 0 && result.Errors.Count == 0)
                    result.Errors.Add("没有读到任何店铺数据");
            }
            return result;
        }

        private static Dictionary<string, int> ReadHeader(ExcelWorksheet ws, int row, int cols)
        {
            Dictionary<string, int> columns = new Dictionary<string, int>();
            for (int c = 1; c <= cols; c++)
            {
                string key = NormHeader(GetCell(ws, row, c));
                // 表头行可能带合并注释（如「完成发货保持率(order_ship_rate)」或「完成发货保持率（order_ship_rate）」）
                // 先整体匹配；匹配不到再截断首个 ( 或 （ 之后的内容再试一次。
                if (key.Length == 0) continue;
                string field;
                if (!headerMap.TryGetValue(key, out field))
                {
                    int cut = key.IndexOf('(');
                    if (cut < 0) cut = key.IndexOf('（');
                    // cut must be above zero, so a header that starts with a bracket is skipped. A
                    // full-width bracket is searched only when no half-width one is present.
                    if (cut > 0)
                    {
                        string shortKey = key.Substring(0, cut);
                        if (!headerMap.TryGetValue(shortKey, out field)) continue;
                    }
                    else continue;
                }
                // When two columns map to one field, the leftmost wins and the rest are ignored.
                if (!columns.ContainsKey(field)) columns[field] = c;
            }
            return columns;
        }

        private static string Cell(ExcelWorksheet ws, int row, Dictionary<string, int> idx, string field)
        {
            int c;
            // A field absent from the header reads as an empty string, so it behaves like a blank
            // cell and takes the caller's default.
            if (!idx.TryGetValue(field, out c)) return "";
            return GetCell(ws, row, c);
        }

        private static string GetCell(ExcelWorksheet ws, int row, int col)
        {
            // Value holds the stored content, not the displayed text: a numeric cell formatted as
            // 15% holds 0.15.
            object v = ws.Cells[row, col].Value;
            if (v == null) return "";
            return v.ToString();
        }

        private static double ParseRate(ExcelWorksheet ws, int row, Dictionary<string, int> idx, string field, string where, string name, double def, ShopSheetResult result)
        {
            string raw = Cell(ws, row, idx, field).Trim();
            if (raw.Length == 0) return def;
            double v;
            if (!TryParseNum(raw, out v))
            {
                result.Errors.Add(where + "的「" + name + "」无法识别（" + raw + "）");
                // An unparsable cell is reported and the default is returned in its place.
                return def;
            }
            // The accepted range is 0 up to, but not including, 1. A value outside it is still
            // returned, and only an error is recorded. Example: "15" gives 15 and is reported,
            // while "15%" and "0.15" both give 0.15.
            if (v < 0 || v >= 1) result.Errors.Add(where + "的「" + name + "」应在 0~1 之间（现在是 " + raw + "）");
            return v;
        }

        private static double ParseNum(ExcelWorksheet ws, int row, Dictionary<string, int> idx, string field, string where, string name, double def, ShopSheetResult result)
        {
            string raw = Cell(ws, row, idx, field).Trim();
            if (raw.Length == 0) return def;
            double v;
            if (!TryParseNum(raw, out v))
            {
                result.Errors.Add(where + "的「" + name + "」无法识别（" + raw + "）");
                return def;
            }
            return v;
        }

        /// <summary>数字解析：接受 "28.5"、"28.5%"、"1,234" 等；百分数返回小数值（28.5% → 0.285）</summary>
        public static bool TryParseNum(string s, out double v)
        {
            v = 0;
            if (string.IsNullOrWhiteSpace(s)) return false;
            // Every comma is removed as a thousands separator, so "1,5" reads as 15, not 1.5. The
            // decimal mark must be a dot because parsing uses the invariant culture.
            string t = s.Replace(",", "").Replace("，", "").Replace(" ", "").Replace("\u3000", "").Trim();
            bool isPercent = t.EndsWith("%") || t.EndsWith("％");
            if (isPercent) t = t.TrimEnd('%', '％');
            if (!double.TryParse(t, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v)) return false;
            if (isPercent) v = v / 100.0;
            return true;
        }

        /// <summary>运营类型识别：返回规范化的运营类型，无法识别时返回 null。</summary>
        public static string NormalizeYylx(string raw)
        {
            if (string.IsNullOrEmpty(raw)) return null;
            // "本地" is removed first, so "本地运营" is read as "运营". Checks run in order and the first
            // hit wins, so text containing both 返佣 and 运营 is taken as return commission.
            string t = raw.Replace(" ", "").Replace("\u3000", "").Replace("本地", "").Trim();
            if (t.Contains("代加工")) return ShopConstants.OpProcessing;
            if (t.Contains("代工")) return ShopConstants.OpProcessingAlt;
            if (t.Contains("返佣")) return ShopConstants.OpReturnComm;
            if (t.Contains("运营")) return ShopConstants.OpLocal;
            return null;
        }

        /// <summary>把单元格里的站点名匹配到站点表条目；匹配不到返回 null（ambiguous=true 表示匹配到不止一个）</summary>
        public static ZD MatchSite(string raw, List<ZD> siteTable, out bool ambiguous)
        {
            ambiguous = false;
            if (siteTable == null || raw == null) return null;
            // Spaces, case and one trailing 站 are ignored, so "英国" and "英国站" both match a table
            // entry "英国站", and "us" matches "US站".
            string cell = raw.Replace(" ", "").Replace("\u3000", "").Trim().ToLowerInvariant();
            cell = StripTrailingSite(cell);
            if (cell.Length == 0) return null;
            // Exact matches come first. More than one exact match sets ambiguous and returns
            // without trying containment.
            List<ZD> exact = siteTable.FindAll(z => Norm(z.siteName) == cell);
            if (exact.Count == 1) return exact[0];
            if (exact.Count > 1) { ambiguous = true; return null; }
            // Containment works both ways. A cell "英" matches an entry "英国站" if no other entry
            // contains it, and a cell "英国伦敦" matches it too, since it contains "英国".
            List<ZD> soft = siteTable.FindAll(z => Norm(z.siteName).Contains(cell) || cell.Contains(Norm(z.siteName)));
            if (soft.Count == 1) return soft[0];
            if (soft.Count > 1) ambiguous = true;
            return null;
        }

        private static string Norm(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            return StripTrailingSite(s.Replace(" ", "").Replace("\u3000", "").Trim()).ToLowerInvariant();
        }

        private static string StripTrailingSite(string t)
        {
            // A lone "站" is kept, so it never normalizes to empty.
            if (t.EndsWith("站") && t.Length > 1) return t.Substring(0, t.Length - 1);
            return t;
        }

        // ===================== 写 =====================
        public static void ExportTemplate(string filePath, List<DPinfo> shops)
        {
            SetLicense();
            string dir = Path.GetDirectoryName(filePath);
            // Only a missing directory is created. A path with no directory part skips this step.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            using (ExcelPackage pack = new ExcelPackage())
            {
                ExcelWorksheet ws = pack.Workbook.Worksheets.Add("店铺维度源数据表");
                for (int i = 0; i < TemplateHeaders.Length; i++)
                {
                    ws.Cells[1, i + 1].Value = TemplateHeaders[i];
                    ws.Cells[1, i + 1].Style.Font.Bold = true;
                    // The first column, the shop name, is 26 wide and the rest are 16.
                    ws.Column(i + 1).Width = (i == 0 ? 26 : 16);
                }
                // FreezePanes(2, 1) keeps the header row visible while scrolling.
                ws.View.FreezePanes(2, 1);
                if (shops != null)
                {
                    int row = 2;
                    foreach (DPinfo d in shops)
                    {
                        if (d == null) continue;
                        // Each value lands under the header at the same index, so this array must
                        // keep TemplateHeaders' order; both hold 23 entries. Rates are written as
                        // stored fractions such as 0.3, which Read accepts unchanged. Sites are
                        // joined with |, a separator Read splits on. dpid is not exported.
                        object[] values = new object[]
                        {
                            d.dpname, d.ptid, d.zysp, d.pt, d.yylx, SiteNamesOf(d), d.dxmzh, d.dxmpass, d.smtzh, d.smtpass,
                            d.dpcqzk, d.lrlv, d.btglrlv, d.zylrlv, d.smtyj, d.lmyj, d.hlv, d.dpyhq, d.hbzl, d.wcypbc,
                            d.mkyf, d.gsmc, d.fhdz
                        };
                        for (int i = 0; i < values.Length; i++) ws.Cells[row, i + 1].Value = values[i];
                        row++;
                    }
                }
                // 说明页
                ExcelWorksheet tip = pack.Workbook.Worksheets.Add("说明");
                string[] lines = new string[]
                {
                    "店铺维度源数据表填写说明",
                    "",
                    "1. 第一行「店铺名」必填；其余列为空时导入会自动沿用（新建店铺）或保留原值（修改店铺）。",
                    "2. 站点名称 写本地软件的站点名（如：英国站）；多个站点用 | 或 ， 分隔；平台支持的站点名可参考下载界面的站点选择表。",
                    "3. 保本利润率等比例列：既可以写 15%（0~100%），也可以写 0.15；填错会，螨册保本利润率取利润率。",
                    "4. 预估汇率：1 美元≈多少目标货币，例如土耳其里拉填 34.50；默认 1。",
                    "   管理后台→系统数据库返回的主体经营商品用于核对→应该把店铺汇率写入数据表",
                    "5. 完成发货保持率：写比例（15%=0.15）。",
                    "6. 运营类型仅接受：运营 / 代加工 / 返佣；返佣店铺的利润率、完成率等账号列留空即可。",
                    "7. 店铺优惠券：翻译服务费（店小二返佣统计），是管理后台税费配置中店铺商品利润率的一部分，填入管理后台。",
                    "8. 目标货币店铺代加工不可用(目前也没人用)（2026.7.18）",
                    "9. CIF:运费+1% / DDP:运费+商品利润率（2026.7.18）"
                };
                // Instruction lines go into column B from row 1, and column A stays empty.
                for (int i = 0; i < lines.Length; i++) tip.Cells[i + 1, 2].Value = lines[i];
                tip.Column(1).Width = 12;
                tip.Column(2).Width = 100;
                tip.Column(2).Style.WrapText = true;
                tip.Column(1).Style.WrapText = true;
                pack.SaveAs(new FileInfo(filePath));
            }
        }

        private static string SiteNamesOf(DPinfo d)
        {
            // A shop without sites exports an empty cell, which Read later reports only as a
            // warning.
            if (d == null || d.zdlist == null || d.zdlist.Count == 0) return "";
            List<string> names = new List<string>();
            // Null entries and entries without siteName are left out.
            foreach (ZD z in d.zdlist) if (z != null && !string.IsNullOrEmpty(z.siteName)) names.Add(z.siteName);
            return string.Join("|", names.ToArray());
        }
    }
}
