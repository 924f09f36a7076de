/*
 * Converts TFFAPlcm products and their TFFACm size entries to and from a table with three header
 * rows. Export flattens each product into one row per size entry, or a single row when it has
 * none, fills each cell through Cell by the column's Key, and writes CSV or an XLSX sheet through
 * TFFAXlsx. Import reads a sheet or a text table, picks the header row from the first ten rows,
 * maps header cells to columns with ColOfStrict, validates each data row, and merges rows into
 * products keyed on normalized cpmc, cpdm, xspt and zd, writing values through Set. The static
 * Cols array is the shared schema: its order fixes column letters, the required columns and all
 * three header rows. Any validation error or any repeated size name within a product rejects the
 * whole import with an empty list and a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    // 品类尺码表导入导出：表头三行（分组/字段名/写法），导入时逐行校验并合并成产品。
    public static class TFFAPlcmIo
    {
        // ---------- 列定义 ----------
        public class Col
        {
            /// <summary>
            /// Banner text for row 1. GroupRow and GroupSpans treat adjacent columns with an equal
            /// Group value as one group.
            /// </summary>
            public string Group;
            /// <summary>
            /// Field name written in row 2. ColOfStrict and CountExactNames match import headers
            /// against it after Norm.
            /// </summary>
            public string Name;
            public string Note;   // 单元格写法警示
            /// <summary>
            /// Dispatch key for Cell and Set, compared ordinally by ColIndex. Keys that start with
            /// the ra.ua.Mo() prefix address entries in the size entry's nested list rather than
            /// fixed fields.
            /// </summary>
            public string Key;
            public int Width;
            /// <summary>
            /// ReadTable sets such a column only while the product's current Cell value is still
            /// empty, so the first non-blank row of a group wins and later rows cannot overwrite
            /// it.
            /// </summary>
            public bool Product;   // 产品级字段：导入时同一款只写一次

            /// <summary>
            /// A null note is replaced by the ra.ua.G() value, because ColOfStrict reads
            /// Note.Length directly and would fail on null.
            /// </summary>
            public Col(string group, string name, string note, string key, int width, bool product = false)
            {
                Group = group; Name = name; Note = note ?? ra.ua.G(); Key = key; Width = width; Product = product;
            }
        }

        public const string SHEET = "品类尺码";
        public const string NESTED_FIELD = "cmsxlist";

        // 必填的列数（前 19 列）
        public const int RequiredCols = 19;
        // 表头行总列数
        public static int HeaderCols { get { return Cols.Length; } }

        /// <summary>
        /// The index in this array is the column position used everywhere: ColLetter, the first
        /// RequiredCols entries that must be filled, column 0 as the product name that ReadTable
        /// groups on, and the import check that every column in the array has a header. Reordering
        /// or inserting entries changes all of these at once.
        /// </summary>
        public static readonly Col[] Cols = new[]
        {
            new Col(ra.ua.Nt(), ra.ua.kb(), ra.ua.kb(), ra.ua.kL(), 200, true),
            new Col(ra.ua.Nt(), ra.ua.kc(), ra.ua.kc(), ra.ua.kl(), 90, true),
            new Col(ra.ua.Nt(), ra.ua.kd(), ra.ua.NU(), ra.ua.kM(), 110, true),
            new Col(ra.ua.Nt(), ra.ua.Im(), ra.ua.Nu(), ra.ua.Il(), 90, true),
            new Col(ra.ua.Nt(), ra.ua.NV(), ra.ua.NV(), ra.ua.Mk(), 66, true),
            new Col(ra.ua.Nt(), ra.ua.kF(), ra.ua.kF(), ra.ua.ML(), 96, true),
            new Col(ra.ua.Nv(), ra.ua.dg(), ra.ua.dg(), ra.ua.Ml(), 64),
            new Col(ra.ua.Nv(), ra.ua.dH(), ra.ua.dH(), ra.ua.Mm(), 64),
            new Col(ra.ua.Nv(), ra.ua.NW(), ra.ua.NW(), ra.ua.MK(), 64),
            new Col(ra.ua.Nv(), ra.ua.Nw(), ra.ua.Nw(), ra.ua.MN(), 110),
            new Col(ra.ua.Nv(), ra.ua.NX(), ra.ua.Nx(), ra.ua.Mn(), 92),
            new Col(ra.ua.Nv(), ra.ua.NY(), ra.ua.NY(), ra.ua.MM(), 88),
            new Col(ra.ua.Nv(), ra.ua.Ny(), ra.ua.Ny(), ra.ua.MO(), 64),
            new Col(ra.ua.NZ(), ra.ua.Nz(), ra.ua.mm(), ra.ua.MI(), 74),
            new Col(ra.ua.NZ(), ra.ua.nA(), ra.ua.mO(), ra.ua.Mi(), 74),
            new Col(ra.ua.NZ(), ra.ua.na(), ra.ua.mo(), ra.ua.MJ(), 74),
            new Col(ra.ua.NZ(), ra.ua.nB(), ra.ua.mP(), ra.ua.Mj(), 74),
            new Col(ra.ua.nb(), ra.ua.nC(), ra.ua.nc(), ra.ua.MB(), 170),
            new Col(ra.ua.nb(), ra.ua.nD(), ra.ua.er(), ra.ua.km(), 112),
            new Col(ra.ua.nb(), ra.ua.nd(), ra.ua.nE(), ra.ua.Mb(), 78),
            new Col(ra.ua.nb(), ra.ua.ne(), ra.ua.nF(), ra.ua.nf(), 96),
            new Col(ra.ua.nb(), ra.ua.nG(), ra.ua.ng(), ra.ua.nH(), 92),
            new Col(ra.ua.nb(), ra.ua.nh(), ra.ua.nI(), ra.ua.ni(), 80),
            new Col(ra.ua.nb(), ra.ua.nJ(), ra.ua.nj(), ra.ua.nK(), 80),
            new Col(ra.ua.nb(), ra.ua.nk(), ra.ua.nL(), ra.ua.nl(), 80),
            new Col(ra.ua.nb(), ra.ua.nM(), ra.ua.nm(), ra.ua.nN(), 92),
            new Col(ra.ua.nb(), ra.ua.nn(), ra.ua.nO(), ra.ua.no(), 84),
            new Col(ra.ua.nb(), ra.ua.nP(), ra.ua.np(), ra.ua.nQ(), 82),
            new Col(ra.ua.nb(), ra.ua.nq(), ra.ua.nR(), ra.ua.nr(), 100),
            new Col(ra.ua.nb(), ra.ua.nS(), ra.ua.ns(), ra.ua.nT(), 82),
            new Col(ra.ua.nb(), ra.ua.nt(), ra.ua.nU(), ra.ua.nu(), 88),
            new Col(ra.ua.nb(), ra.ua.nV(), ra.ua.nv(), ra.ua.MC(), 150),
            new Col(ra.ua.nb(), ra.ua.nW(), ra.ua.nw(), ra.ua.nX(), 110),
        };

        // 预设（首项留空）
        public static readonly string[] TpblPresets = new[]
        {
            ra.ua.G(), ra.ua.nx(), ra.ua.nY(), ra.ua.ny(), ra.ua.nZ(), ra.ua.nz(), ra.ua.OA(),
            ra.ua.Oa(), ra.ua.OB(), ra.ua.Ob(), ra.ua.OC(), ra.ua.Oc(),
            ra.ua.OD(), ra.ua.Od(), ra.ua.OE(), ra.ua.Oe(), ra.ua.OF(), ra.ua.Of(),
        };

        // 列名别名 -> 列 Key
        static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.Ordinal)
        {
            { ra.ua.kL(), ra.ua.kL() }, { ra.ua.Kt(), ra.ua.kL() }, { ra.ua.kb(), ra.ua.kL() },
            { ra.ua.kl(), ra.ua.kl() }, { ra.ua.kc(), ra.ua.kl() },
            { ra.ua.kM(), ra.ua.kM() }, { ra.ua.kd(), ra.ua.kM() },
            { ra.ua.Il(), ra.ua.Il() }, { ra.ua.Im(), ra.ua.Il() }, { ra.ua.bj(), ra.ua.Il() },
            { ra.ua.Mk(), ra.ua.Mk() }, { ra.ua.NV(), ra.ua.Mk() }, { ra.ua.OG(), ra.ua.Mk() },
            { ra.ua.ML(), ra.ua.ML() }, { ra.ua.Og(), ra.ua.ML() },
            { ra.ua.Ml(), ra.ua.Ml() },
            { ra.ua.OH(), ra.ua.MN() }, { ra.ua.Oh(), ra.ua.MN() }, { ra.ua.eU(), ra.ua.MN() },
            { ra.ua.Mm(), ra.ua.Mm() }, { ra.ua.MK(), ra.ua.MK() }, { ra.ua.Mn(), ra.ua.Mn() },
            { ra.ua.MM(), ra.ua.MM() }, { ra.ua.MO(), ra.ua.MO() },
            { ra.ua.MI(), ra.ua.MI() }, { ra.ua.Mi(), ra.ua.Mi() }, { ra.ua.MJ(), ra.ua.MJ() }, { ra.ua.Mj(), ra.ua.Mj() },
            { ra.ua.MB(), ra.ua.MB() },
            { ra.ua.km(), ra.ua.km() }, { ra.ua.OI(), ra.ua.km() },
            { ra.ua.Nw(), ra.ua.MB() },
        };

        // ---------- 导出（XLSX/CSV，第 1 行分组 / 第 2 行字段名 / 第 3 行写法）----------
        // withNotes=true 时附带说明页
        public static string Export(string path, List<TFFAPlcm> all, bool withNotes = false)
        {
            // Drops a null list and null entries first. Each remaining product is normalized here,
            // and DataRows normalizes it again.
            all = (all ?? new List<TFFAPlcm>()).Where(x => x != null).ToList();
            for (int i = 0; i < all.Count; i++) all[i].Normalize();
            // rows holds the three header rows followed by the data rows, which is why every count
            // below subtracts 3.
            List<string[]> rows = DataRows(all);
            // A case-insensitive match on the ra.ua.Mq() extension selects plain CSV output, which
            // has no notes sheet, so withNotes is ignored on this path.
            if (string.Equals(Path.GetExtension(path), ra.ua.Mq(), StringComparison.OrdinalIgnoreCase))
            {
                TFFAXlsx.WriteCsv(path, rows, true);
                // Example: two products, one with three size entries and one with none, give 3 + 1
                // = 4 data rows. rows.Count is then 7, and 7 - 3 = 4 is reported.
                return ra.ua.MR() + (rows.Count - 3).ToString() + ra.ua.Mr();
            }
            var sheet = new TFFAXlsx.Sheet(ra.ua.gT());
            // Marks the group, name and note rows as the sheet's header rows.
            sheet.HeaderRows = 3;
            sheet.Rows = rows;
            if (withNotes)
            {
                // The notes sheet is written as a second sheet after the data sheet, and it gets a
                // different closing message text.
                var notes = new TFFAXlsx.Sheet(ra.ua.Jn());
                notes.Rows = ExampleNotes();
                TFFAXlsx.Write(path, new List<TFFAXlsx.Sheet> { sheet, notes });
                return ra.ua.MS() + (rows.Count - 3).ToString() + ra.ua.Ms();
            }
            TFFAXlsx.Write(path, sheet);
            return ra.ua.MS() + (rows.Count - 3).ToString() + ra.ua.Mr();
        }

        /// <summary>
        /// Builds the explanation table: one title row, then one row per entry in Cols with its
        /// column letter, name, required marker, meaning, format and example, then one closing row.
        /// </summary>
        public static List<string[]> ExampleNotes()
        {
            var rows = new List<string[]>();
            rows.Add(new[] { ra.ua.MT(), ra.ua.Mt(), ra.ua.CX(), ra.ua.Jn(), ra.ua.MU(), ra.ua.Mu() });
            for (int i = 0; i < Cols.Length; i++)
            {
                Col col = Cols[i];
                // Only the first RequiredCols columns get the ra.ua.CX() marker. This matches the
                // blank-cell check in ReadTable, which covers the same index range.
                string required = i < RequiredCols ? ra.ua.CX() : ra.ua.MV();
                string meaning, format, example;
                Describe(col.Key, out meaning, out format, out example);
                rows.Add(new[] { ColLetter(i), col.Name, required, meaning, format, example });
            }
            rows.Add(new[] { ra.ua.G(), ra.ua.Mv(), ra.ua.G(), ra.ua.MW(), ra.ua.Mw(), ra.ua.G() });
            return rows;
        }

        /// <summary>
        /// Chooses the three explanation texts for a column by exact key comparison. Keys without
        /// their own case fall through to the prefix case or to a generic text.
        /// </summary>
        static void Describe(string key, out string meaning, out string format, out string example)
        {
            if (key == ra.ua.kL()) { meaning = ra.ua.MX(); format = ra.ua.Mx(); example = ra.ua.lZ(); return; }
            if (key == ra.ua.kl()) { meaning = ra.ua.MY(); format = ra.ua.My(); example = ra.ua.lz(); return; }
            if (key == ra.ua.kM()) { meaning = ra.ua.MZ(); format = ra.ua.Mz(); example = ra.ua.MA(); return; }
            if (key == ra.ua.Il()) { meaning = ra.ua.mA(); format = ra.ua.ma(); example = ra.ua.BQ(); return; }
            if (key == ra.ua.Mk()) { meaning = ra.ua.mB(); format = ra.ua.mb(); example = ra.ua.Lo(); return; }
            if (key == ra.ua.ML()) { meaning = ra.ua.mC(); format = ra.ua.mc(); example = ra.ua.mD(); return; }
            if (key == ra.ua.Ml()) { meaning = ra.ua.md(); format = ra.ua.mE(); example = ra.ua.me(); return; }
            if (key == ra.ua.Mm()) { meaning = ra.ua.mF(); format = ra.ua.mE(); example = ra.ua.mf(); return; }
            if (key == ra.ua.MK()) { meaning = ra.ua.mG(); format = ra.ua.mg(); example = ra.ua.mH(); return; }
            if (key == ra.ua.MN()) { meaning = ra.ua.mh(); format = ra.ua.mI(); example = ra.ua.mi(); return; }
            if (key == ra.ua.Mn()) { meaning = ra.ua.mJ(); format = ra.ua.mc(); example = ra.ua.mj(); return; }
            if (key == ra.ua.MM()) { meaning = ra.ua.mK(); format = ra.ua.mk(); example = ra.ua.mL(); return; }
            if (key == ra.ua.MO()) { meaning = ra.ua.ml(); format = ra.ua.mM(); example = ra.ua.Ma(); return; }
            if (key == ra.ua.MI()) { meaning = ra.ua.mm(); format = ra.ua.mN(); example = ra.ua.mn(); return; }
            if (key == ra.ua.Mi()) { meaning = ra.ua.mO(); format = ra.ua.mN(); example = ra.ua.mn(); return; }
            if (key == ra.ua.MJ()) { meaning = ra.ua.mo(); format = ra.ua.mN(); example = ra.ua.mn(); return; }
            if (key == ra.ua.Mj()) { meaning = ra.ua.mP(); format = ra.ua.mp(); example = ra.ua.mn(); return; }
            if (key == ra.ua.MB()) { meaning = ra.ua.mQ(); format = ra.ua.mq(); example = ra.ua.Mc(); return; }
            if (key == ra.ua.km()) { meaning = ra.ua.mR(); format = ra.ua.mr(); example = ra.ua.Md(); return; }
            // All keys that share the ra.ua.Mo() prefix use one common description.
            if (key != null && key.StartsWith(ra.ua.Mo(), StringComparison.Ordinal))
            {
                meaning = ra.ua.mS(); format = ra.ua.ms(); example = ra.ua.Me();
                return;
            }
            meaning = ra.ua.mT(); format = ra.ua.mt(); example = ra.ua.G();
        }

        /// <summary>
        /// These are the nine characters Windows does not allow in file names. Import rejects cpmc
        /// and cpdm cells that contain any of them.
        /// </summary>
        public static readonly char[] IllegalChars = new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        // Excel 列字母（0 起）：0->A ... 25->Z、26->AA
        public static string ColLetter(int idx0)
        {
            var sb = new System.Text.StringBuilder();
            // Bijective base 26: the index is shifted to 1-based, and one is subtracted before
            // each digit. Trace for 26: 27 becomes 26, giving 'A' and then 1; 1 becomes 0, giving
            // 'A'. The result is "AA".
            idx0++;
            for (; idx0 > 0; idx0 /= 26)
            {
                idx0--;
                sb.Insert(0, (char)('A' + idx0 % 26));
            }
            return sb.ToString();
        }

        // 第 1 行：分组横幅（同组只在首列写组名）
        public static string[] GroupRow()
        {
            // A cell gets the group text only when its Group differs from the previous column's,
            // so a group split by another group is written again.
            string[] row = new string[Cols.Length];
            string last = null;
            for (int i = 0; i < Cols.Length; i++)
            {
                // Uses string != (value equality), so equal group texts from separate Col
                // instances count as the same group.
                if (Cols[i].Group != last)
                {
                    row[i] = Cols[i].Group;
                    last = Cols[i].Group;
                }
                else
                {
                    row[i] = ra.ua.G();
                }
            }
            return row;
        }

        // 第 2 行：字段名（第二表头）
        public static string[] NameRow()
        {
            return Cols.Select(x => x.Name).ToArray();
        }

        // 第 3 行：单元格写法警示，也是导入时的表头候选行
        public static string[] NoteRow()
        {
            return Cols.Select(x => x.Note).ToArray();
        }

        // 表头组跨度（供 UI 合并分组横幅单元格）
        public static List<int[]> GroupSpans()
        {
            // Each span is an inclusive [first, last] column-index pair. Example: groups A, A, B
            // give [0,1] and [2,2].
            var spans = new List<int[]>();
            int start = 0;
            // The loop runs one step past the end so that i == Cols.Length closes the final span.
            for (int i = 1; i <= Cols.Length; i++)
            {
                if (i == Cols.Length || Cols[i].Group != Cols[start].Group)
                {
                    spans.Add(new[] { start, i - 1 });
                    start = i;
                }
            }
            return spans;
        }

        /// <summary>
        /// Produces exactly the three header rows when the list is null or empty.
        /// </summary>
        public static List<string[]> DataRows(List<TFFAPlcm> all)
        {
            var rows = new List<string[]>();
            rows.Add(GroupRow());
            rows.Add(NameRow());
            rows.Add(NoteRow());
            foreach (TFFAPlcm p in all ?? new List<TFFAPlcm>())
            {
                if (p == null) continue;
                p.Normalize();
                // A product without size entries still gets one row, with every size-level cell
                // taken from a null cm.
                if (p.cmlist.Count == 0)
                {
                    rows.Add(RowOf(p, null));
                }
                else
                {
                    foreach (TFFACm cm in p.cmlist) rows.Add(RowOf(p, cm));
                }
            }
            return rows;
        }

        /// <summary>
        /// Builds one data row from a product and one size entry; cm may be null.
        /// </summary>
        static string[] RowOf(TFFAPlcm p, TFFACm cm)
        {
            string[] row = new string[Cols.Length];
            for (int i = 0; i < Cols.Length; i++) row[i] = Cell(p, cm, Cols[i]);
            return row;
        }

        /// <summary>
        /// Reads a column's display text. Product-level keys read p, size-level keys read cm, and a
        /// missing object yields the ra.ua.G() value. ReadTable also calls this with cm null to
        /// test whether a product field is still unset.
        /// </summary>
        public static string Cell(TFFAPlcm p, TFFACm cm, Col c)
        {
            if (c == null) return ra.ua.G();
            string k = c.Key;
            if (k == ra.ua.kL()) return (p != null ? p.cpmc : null) ?? ra.ua.G();
            if (k == ra.ua.kl()) return (p != null ? p.cpdm : null) ?? ra.ua.G();
            if (k == ra.ua.kM()) return (p != null ? p.xspt : null) ?? ra.ua.G();
            if (k == ra.ua.Il()) return (p != null ? p.zd : null) ?? ra.ua.G();
            if (k == ra.ua.Mk()) return (p != null ? p.bl : null) ?? ra.ua.G();
            // cptpsl is written only when it is positive, so 0 and negative counts export as a
            // blank cell.
            if (k == ra.ua.ML()) return p != null && p.cptpsl > 0 ? p.cptpsl.ToString() : ra.ua.G();
            if (k == ra.ua.Ml()) return cm != null ? NumText(cm.price) : ra.ua.G();
            if (k == ra.ua.Mm()) return cm != null ? NumText(cm.ykj) : ra.ua.G();
            if (k == ra.ua.MK()) return cm != null ? NumText(cm.zl) : ra.ua.G();
            if (k == ra.ua.MN()) return cm != null ? SizeText(cm) : ra.ua.G();
            // Unlike NumText, any non-zero kcs is written here, including negative values.
            if (k == ra.ua.Mn()) return cm != null && cm.kcs != 0 ? cm.kcs.ToString() : ra.ua.G();
            if (k == ra.ua.MM()) return cm != null ? NumText(cm.tcjpl) : ra.ua.G();
            if (k == ra.ua.MO()) return (cm != null ? cm.ghs : null) ?? ra.ua.G();
            if (k == ra.ua.MI()) return cm != null ? NumText(cm.sku1) : ra.ua.G();
            if (k == ra.ua.Mi()) return cm != null ? NumText(cm.sku2) : ra.ua.G();
            if (k == ra.ua.MJ()) return cm != null ? NumText(cm.sku3) : ra.ua.G();
            if (k == ra.ua.Mj()) return cm != null ? NumText(cm.sku4) : ra.ua.G();
            if (k == ra.ua.MB()) return (cm != null ? cm.yccmmc : null) ?? ra.ua.G();
            if (k == ra.ua.km()) return (cm != null ? cm.cmmc : null) ?? ra.ua.G();
            // The text after the first three characters of the key is the entry name looked up in
            // the nested list.
            if (k.StartsWith(ra.ua.Mo(), StringComparison.Ordinal))
                return cm != null ? CmsxGet(cm, k.Substring(3)) : ra.ua.G();
            return ra.ua.G();
        }

        /// <summary>
        /// Writes one cell's text into the product or size entry. Product keys need p and size keys
        /// need cm. Unparsable numbers become 0 instead of failing, so validation relies on the
        /// blank-cell and character checks in ReadTable.
        /// </summary>
        public static void Set(TFFAPlcm p, TFFACm cm, Col c, string val)
        {
            if (c == null) return;
            // Every stored text value is trimmed, and a null value is treated as the ra.ua.G()
            // value.
            string v = (val ?? ra.ua.G()).Trim();
            string k = c.Key;
            if (k == ra.ua.kL()) { if (p != null) p.cpmc = v; return; }
            if (k == ra.ua.kl()) { if (p != null) p.cpdm = v; return; }
            if (k == ra.ua.kM()) { if (p != null) p.xspt = v; return; }
            if (k == ra.ua.Il()) { if (p != null) p.zd = v; return; }
            if (k == ra.ua.Mk()) { if (p != null) p.bl = v; return; }
            if (k == ra.ua.ML()) { if (p != null) p.cptpsl = ToInt(v); return; }
            // With cm null, only the product-level keys above can have an effect.
            if (cm == null) return;
            if (k == ra.ua.Ml()) { cm.price = ToDouble(v); return; }
            if (k == ra.ua.Mm()) { cm.ykj = ToDouble(v); return; }
            if (k == ra.ua.MK()) { cm.zl = ToDouble(v); return; }
            if (k == ra.ua.MN()) { ParseSize(cm, v); return; }
            if (k == ra.ua.Mn()) { cm.kcs = ToInt(v); return; }
            if (k == ra.ua.MM()) { cm.tcjpl = ToDouble(v); return; }
            if (k == ra.ua.MO()) { cm.ghs = v; return; }
            if (k == ra.ua.MI()) { cm.sku1 = ToInt(v); return; }
            if (k == ra.ua.Mi()) { cm.sku2 = ToInt(v); return; }
            if (k == ra.ua.MJ()) { cm.sku3 = ToInt(v); return; }
            if (k == ra.ua.Mj()) { cm.sku4 = ToInt(v); return; }
            if (k == ra.ua.MB()) { cm.yccmmc = v; return; }
            if (k == ra.ua.km()) { cm.cmmc = v; return; }
            // The column Note is passed on as the display name for a newly created nested entry.
            if (k.StartsWith(ra.ua.Mo(), StringComparison.Ordinal))
                CmsxSet(cm, k.Substring(3), c.Note, v);
        }

        // 尺寸：长/宽/高，非 0 的才写出
        static string SizeText(TFFACm cm)
        {
            // Zero dimensions are left out, so 30, 0, 10 is written as two parts rather than
            // three.
            if (cm.cun == 0d && cm.kuan == 0d && cm.gao == 0d) return ra.ua.G();
            var parts = new List<string>();
            if (cm.cun != 0d) parts.Add(NumText(cm.cun));
            if (cm.kuan != 0d) parts.Add(NumText(cm.kuan));
            if (cm.gao != 0d) parts.Add(NumText(cm.gao));
            return string.Join(ra.ua.aa(), parts.ToArray());
        }

        /// <summary>
        /// An empty cell resets all three dimensions to 0.
        /// </summary>
        static void ParseSize(TFFACm cm, string text)
        {
            if (text.Length == 0)
            {
                cm.cun = cm.kuan = cm.gao = 0d;
                return;
            }
            // Example: "30x20x10" or "30，20 10" both give cun 30, kuan 20, gao 10. A fourth part
            // is ignored, and a part that does not parse gives 0.
            string[] parts = text.Split(new[] { ' ', '\u3000', 'x', 'X', '*', '×', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            cm.cun = parts.Length != 0 ? ToDouble(parts[0]) : 0d;
            cm.kuan = parts.Length > 1 ? ToDouble(parts[1]) : 0d;
            cm.gao = parts.Length > 2 ? ToDouble(parts[2]) : 0d;
        }

        /// <summary>
        /// Returns the JArray stored in cm.Extra under ra.ua.Lp(). With create false it never
        /// changes cm. With create true it creates Extra if needed and replaces a missing or
        /// non-array value with a new empty array.
        /// </summary>
        static JArray CmsxList(TFFACm cm, bool create)
        {
            if (cm.Extra == null)
            {
                if (!create) return null;
                cm.Extra = new Dictionary<string, JToken>();
            }
            JToken token;
            if (cm.Extra.TryGetValue(ra.ua.Lp(), out token) && token is JArray) return (JArray)token;
            if (!create) return null;
            var arr = new JArray();
            cm.Extra[ra.ua.Lp()] = arr;
            return arr;
        }

        /// <summary>
        /// Finds the first object in the nested list whose ra.ua.MP() name matches under Norm and
        /// returns its ra.ua.Fy() value as text. A missing list, item or value, or a JSON null,
        /// gives the ra.ua.G() value.
        /// </summary>
        public static string CmsxGet(TFFACm cm, string enmc)
        {
            JArray arr = CmsxList(cm, false);
            if (arr == null) return ra.ua.G();
            foreach (JObject item in arr.OfType<JObject>())
            {
                if (SameName((string)item[ra.ua.MP()] ?? ra.ua.G(), enmc))
                {
                    JToken v = item[ra.ua.Fy()];
                    return v == null || v.Type == JTokenType.Null ? ra.ua.G() : v.ToString();
                }
            }
            return ra.ua.G();
        }

        /// <summary>
        /// Adds, updates or removes one nested entry by name. Only the first object with a matching
        /// name is touched.
        /// </summary>
        static void CmsxSet(TFFACm cm, string name, string note, string val)
        {
            // An empty value never creates Extra or the array, so clearing a cell on an entry
            // without nested data leaves it unchanged.
            JArray arr = CmsxList(cm, val.Length > 0);
            if (arr == null) return;
            JObject found = null;
            foreach (JObject item in arr.OfType<JObject>())
            {
                if (SameName((string)item[ra.ua.MP()] ?? ra.ua.G(), name))
                {
                    found = item;
                    break;
                }
            }
            // An empty value removes the matching entry instead of storing it empty.
            if (val.Length == 0)
            {
                if (found != null) arr.Remove(found);
                return;
            }
            if (found == null)
            {
                found = new JObject();
                found[ra.ua.MP()] = name;
                // The display name is the column note. If that is empty, it is the name with
                // trailing spaces and colons stripped.
                found[ra.ua.Mp()] = string.IsNullOrEmpty(note) ? name.TrimEnd(' ', '：', ':') : note;
                found[ra.ua.Fy()] = val;
                // The ra.ua.MQ() field holds the name and value joined together and is rewritten
                // on every update, so it must be kept in step with ra.ua.Fy().
                found[ra.ua.MQ()] = name + val;
                arr.Add(found);
                return;
            }
            // An existing entry keeps its original ra.ua.Mp() display name; only the value fields
            // change.
            found[ra.ua.Fy()] = val;
            found[ra.ua.MQ()] = name + val;
        }

        static bool SameName(string a, string b)
        {
            // Equal after removing spaces and tabs and lowercasing, so "Foo Bar" and "foobar"
            // match.
            return Norm(a) == Norm(b);
        }

        // 表头匹配：去掉所有半/全角空格和制表符并转小写后再比
        static string Norm(string s)
        {
            // Null becomes the ra.ua.G() value, so callers can compare results without null
            // checks.
            if (s == null) return ra.ua.G();
            var sb = new System.Text.StringBuilder(s.Length);
            foreach (char ch in s)
            {
                if (ch != ' ' && ch != '\t' && ch != '\u3000') sb.Append(char.ToLowerInvariant(ch));
            }
            // The final Trim removes any other whitespace, such as line breaks, but only at the
            // ends.
            return sb.ToString().Trim();
        }

        // ---------- 导入 ----------
        /// <summary>导入品类尺码表：xlsx/xlsm 取指定名工作表，没有则取含表头行的工作表；其他文本按制表符或 CSV 解析。</summary>
        public static List<TFFAPlcm> Import(string path, out string msg)
        {
            // The same list object is returned on the early failures. After reading, any error or
            // duplicate returns a new empty list, so callers never receive partly merged products
            // on failure.
            msg = ra.ua.G();
            var list = new List<TFFAPlcm>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                msg = ra.ua.mU();
                return list;
            }
            var tables = new List<List<string[]>>();
            string ext = (Path.GetExtension(path) ?? ra.ua.G()).ToLowerInvariant();
            // The lowercased extension is compared against ra.ua.Du() and ra.ua.DV() to select the
            // spreadsheet reader. Every other extension is read as text.
            if (ext == ra.ua.Du() || ext == ra.ua.DV())
            {
                string err;
                List<TFFAXlsx.Sheet> sheets = TFFAXlsx.Read(path, out err);
                if (sheets.Count == 0)
                {
                    msg = err.Length > 0 ? err : ra.ua.mu();
                    return list;
                }
                // A sheet named exactly ra.ua.gT(), the name Export writes, takes priority.
                // Otherwise the first sheet with a recognisable header row in its first eight rows
                // is used.
                TFFAXlsx.Sheet sheet = sheets.FirstOrDefault(s => string.Equals(s.Name, ra.ua.gT(), StringComparison.Ordinal))
                    ?? sheets.FirstOrDefault(HasHeaderRow);
                if (sheet == null)
                {
                    msg = ra.ua.mV();
                    return list;
                }
                tables.Add(sheet.Rows);
            }
            else
            {
                string text, encoding;
                try
                {
                    // On success, msg starts with ra.ua.mv() and the reported encoding, and the
                    // final summary keeps this prefix.
                    text = TFFAImport.ReadFileAsText(path, out encoding);
                    msg = ra.ua.mv() + encoding;
                }
                catch (Exception ex)
                {
                    msg = ra.ua.mW() + ex.Message;
                    return list;
                }
                List<string[]> rows;
                // Tab splitting is used only when the text has a tab and no comma. A tab-separated
                // file containing any comma goes to the CSV parser instead.
                if (text.IndexOf('\t') >= 0 && text.IndexOf(',') < 0)
                {
                    // Blank lines are dropped here, so row numbers in later messages count only
                    // non-blank lines on this path.
                    rows = text.Replace(ra.ua.aB(), ra.ua.bG()).Split('\n')
                        .Where(x => x.Trim().Length > 0)
                        .Select(x => x.Split('\t'))
                        .ToList();
                }
                else
                {
                    rows = TFFAXlsx.ParseCsv(text);
                }
                tables.Add(rows);
            }

            // These state holders are shared across all tables: groups and list collect merged
            // products, rowNos keeps 1-based source rows per group, and the three ByName maps
            // carry cpdm, xspt and zd forward between rows with the same name.
            var groups = new Dictionary<string, TFFAPlcm>(StringComparer.Ordinal);
            var rowNos = new Dictionary<string, List<int>>(StringComparer.Ordinal);
            var codeByName = new Dictionary<string, string>(StringComparer.Ordinal);
            var titleByName = new Dictionary<string, string>(StringComparer.Ordinal);
            var siteByName = new Dictionary<string, string>(StringComparer.Ordinal);
            int rowCount = 0, skipped = 0, duplicates = 0;
            // seen holds a key per distinct row and detects exact repeated rows, which are counted
            // and skipped rather than rejected.
            var seen = new HashSet<string>(StringComparer.Ordinal);
            var errors = new List<string>();
            foreach (List<string[]> rows in tables)
            {
                ReadTable(rows, groups, list, seen, rowNos, codeByName, titleByName, siteByName, errors, ref rowCount, ref skipped, ref duplicates);
            }

            if (errors.Count > 0)
            {
                // At most 12 errors are listed, followed by a count of the rest. Example: 15
                // errors show 12 and report 3 more.
                List<string> shown = errors.Take(12).ToList();
                string more = errors.Count <= shown.Count
                    ? ra.ua.G()
                    : ra.ua.mx() + (errors.Count - shown.Count).ToString() + ra.ua.mY();
                msg = ra.ua.mw() + string.Join(ra.ua.mX(), shown.ToArray()) + more + ra.ua.my();
                return new List<TFFAPlcm>();
            }
            if (list.Count == 0)
            {
                msg = ra.ua.mZ();
                return list;
            }
            // Normalize runs before the duplicate-name check, so that check sees normalized
            // products.
            foreach (TFFAPlcm p in list) p.Normalize();

            var dupes = new List<string>();
            foreach (TFFAPlcm p in list)
            {
                List<int> nos;
                // The lookup key is rebuilt from the product fields after Normalize. When it finds
                // nothing, positions fall back to 1-based entry indexes.
                rowNos.TryGetValue(Norm(p.cpmc) + ra.ua.Kq() + Norm(p.cpdm) + ra.ua.Kq() + Norm(p.xspt) + ra.ua.Kq() + Norm(p.zd), out nos);
                // Size names are compared trimmed and case-insensitively, so "M" and "m " count as
                // the same name.
                var byName = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < p.cmlist.Count; i++)
                {
                    string name = (p.cmlist[i].cmmc ?? ra.ua.G()).Trim();
                    // Entries with a blank cmmc are never reported as duplicates.
                    if (name.Length == 0) continue;
                    List<int> at;
                    if (!byName.TryGetValue(name, out at))
                    {
                        at = new List<int>();
                        byName[name] = at;
                    }
                    at.Add(nos != null && i < nos.Count ? nos[i] : i + 1);
                }
                string label = p.cpmc;
                var parts = new List<string>();
                if (!string.IsNullOrWhiteSpace(p.cpdm)) parts.Add(ra.ua.mv() + p.cpdm);
                if (!string.IsNullOrWhiteSpace(p.xspt)) parts.Add(ra.ua.mz() + p.xspt);
                if (!string.IsNullOrWhiteSpace(p.zd)) parts.Add(ra.ua.NA() + p.zd);
                // The label is cpmc, followed by whichever of cpdm, xspt and zd are non-blank,
                // wrapped between ra.ua.dt() and ra.ua.X().
                if (parts.Count > 0)
                    label = label + ra.ua.dt() + string.Join(ra.ua.Ll(), parts.ToArray()) + ra.ua.X();
                foreach (KeyValuePair<string, List<int>> kv in byName)
                {
                    // Only names used by two or more entries of the same product are reported. The
                    // same name in different products is allowed.
                    if (kv.Value.Count <= 1) continue;
                    dupes.Add(string.Concat(new[]
                    {
                        label, ra.ua.Na(), kv.Key, ra.ua.NB(), kv.Value.Count.ToString(), ra.ua.Nb(),
                        string.Join(ra.ua.Dy(), kv.Value.Select(x => x.ToString()).ToArray()), ra.ua.NC()
                    }));
                }
            }
            if (dupes.Count > 0)
            {
                // At most 8 duplicate messages are shown. Any duplicate rejects the whole import,
                // and the count of skipped repeated rows is added to the message.
                List<string> shown = dupes.Take(8).ToList();
                string more = dupes.Count <= shown.Count
                    ? ra.ua.G()
                    : ra.ua.ND() + (dupes.Count - shown.Count).ToString() + ra.ua.Nd();
                msg = string.Concat(new[]
                {
                    ra.ua.Nc(), string.Join(ra.ua.bG(), shown.ToArray()), more, ra.ua.NE(), duplicates.ToString(), ra.ua.Ne()
                });
                return new List<TFFAPlcm>();
            }

            // The success summary reports the product count, the rows read (including exact
            // repeats), and the repeats and skipped hint rows only when they are non-zero.
            msg = string.Concat(new[]
            {
                msg.Length > 0 ? msg + ra.ua.Lj() : ra.ua.G(),
                ra.ua.NF(), list.Count.ToString(),
                ra.ua.Nf(), rowCount.ToString(),
                ra.ua.iV(),
                duplicates > 0 ? ra.ua.NG() + duplicates.ToString() + ra.ua.NC() : ra.ua.G(),
                skipped > 0 ? ra.ua.Ng() + skipped.ToString() + ra.ua.NH() : ra.ua.G()
            });
            return list;
        }

        static bool HasHeaderRow(TFFAXlsx.Sheet sheet)
        {
            // Only the first eight rows are checked, and four recognised cells in a single row are
            // enough.
            for (int i = 0; i < Math.Min(sheet.Rows.Count, 8); i++)
            {
                if (CountKnownCols(sheet.Rows[i]) >= 4) return true;
            }
            return false;
        }

        static int CountKnownCols(string[] row)
        {
            // Counts cells that any matching rule in ColOfStrict recognises, including notes, keys
            // and aliases.
            if (row == null) return 0;
            int n = 0;
            foreach (var c in row) if (ColOf(c, -1) >= 0) n++;
            return n;
        }

        // 与列名完全一致（忽略空格、大小写）的单元格数，每列只算一次
        static int CountExactNames(string[] row)
        {
            // Matches only the Name of each column. The used flags stop two identical header cells
            // from both counting for the same column.
            if (row == null) return 0;
            bool[] used = new bool[Cols.Length];
            int n = 0;
            foreach (string cell in row)
            {
                string norm = Norm(cell ?? ra.ua.G());
                if (norm.Length == 0) continue;
                for (int i = 0; i < Cols.Length; i++)
                {
                    if (!used[i] && Norm(Cols[i].Name) == norm)
                    {
                        used[i] = true;
                        n++;
                        break;
                    }
                }
            }
            return n;
        }

        /// <summary>逐行解析并校验，按 cpmc+cpdm+xspt+zd 合并成产品。</summary>
        static void ReadTable(List<string[]> rows, Dictionary<string, TFFAPlcm> groups, List<TFFAPlcm> list, HashSet<string> seen,
            Dictionary<string, List<int>> rowNos, Dictionary<string, string> codeByName, Dictionary<string, string> titleByName,
            Dictionary<string, string> siteByName, List<string> errors, ref int rowCount, ref int skipped, ref int duplicates)
        {
            // Header choice: within the first ten rows, the row with the most exact name matches
            // wins, and more recognised cells break ties. On a full tie the earlier row stays.
            if (rows == null || rows.Count == 0) return;

            int headerRow = -1, bestKnown = 0, bestExact = -1;
            for (int r = 0; r < Math.Min(rows.Count, 10); r++)
            {
                int known = CountKnownCols(rows[r]);
                int exact = CountExactNames(rows[r]);
                if (exact > bestExact || exact == bestExact && known > bestKnown)
                {
                    bestKnown = known;
                    bestExact = exact;
                    headerRow = r;
                }
            }
            // bestKnown belongs to the chosen row. Example: a row with 3 exact matches and 3
            // recognised cells beats a row with 2 exact and 10 recognised, and the table is then
            // skipped because 3 < 4.
            if (headerRow < 0 || bestKnown < 4) return;

            int[] map = new int[Cols.Length];
            bool[] found = new bool[Cols.Length];
            for (int i = 0; i < map.Length; i++) map[i] = -1;
            string[] header = rows[headerRow] ?? new string[0];
            for (int i = 0; i < header.Length; i++)
            {
                // When two header cells map to the same column, the leftmost one wins.
                int col = ColOfStrict(header[i]);
                if (col >= 0 && map[col] < 0)
                {
                    map[col] = i;
                    found[col] = true;
                }
            }
            // A header cell whose trimmed text equals ra.ua.qX() adds an error, which rejects the
            // import even when every column is found.
            if (header.Any(x => x != null && x.Trim() == ra.ua.qX())) errors.Add(ra.ua.Nh());

            var missing = new List<string>();
            // Every column in Cols must be present in the header, not only the required ones. One
            // message lists all missing columns, and the table is not read.
            for (int i = 0; i < HeaderCols; i++)
            {
                if (!found[i]) missing.Add(ColLetter(i) + ra.ua.cQ() + Cols[i].Name + ra.ua.Lz());
            }
            if (missing.Count > 0)
            {
                errors.Add(ra.ua.NI() + (headerRow + 1).ToString() + ra.ua.Ni() + string.Join(ra.ua.Dy(), missing.ToArray())
                    + ra.ua.NJ() + HeaderCols.ToString() + ra.ua.Nj());
                return;
            }

            // Reported row numbers are r + 1, the 1-based position in rows.
            for (int r = headerRow + 1; r < rows.Count; r++)
            {
                string[] row = rows[r];
                if (row == null) continue;
                // Column 0 is the product name. Rows with a blank name are ignored silently and
                // not counted.
                string name = CellAt(row, map, 0).Trim();
                if (name.Length == 0) continue;
                // Rows that repeat the field name, or that hold only a hint word, are counted as
                // skipped. This lets the exported header and note rows be re-imported without
                // errors.
                if (Norm(name) == ra.ua.kb() || IsHintRow(name))
                {
                    skipped++;
                    continue;
                }

                // Each blank required cell adds its own error, so one row can add several.
                for (int c = 0; c < RequiredCols; c++)
                {
                    if (CellAt(row, map, c).Trim().Length == 0)
                        errors.Add(ra.ua.cR() + (r + 1).ToString() + ra.ua.Bg() + ColLetter(c) + ra.ua.JH() + Cols[c].Name + ra.ua.NK());
                }
                // Only the cpmc and cpdm columns are checked for file-name characters, and only
                // the first bad character is reported.
                foreach (string key in new[] { ra.ua.kL(), ra.ua.kl() })
                {
                    int c = ColIndex(key);
                    if (c < 0) continue;
                    string bad = FirstIllegalChar(CellAt(row, map, c).Trim());
                    if (bad != null)
                        errors.Add(ra.ua.cR() + (r + 1).ToString() + ra.ua.Bg() + ColLetter(c) + ra.ua.JH() + Cols[c].Name + ra.ua.Nk() + bad + ra.ua.NL());
                }
                // errors is shared with all earlier rows and tables. After the first error
                // anywhere, later rows are still checked but never merged or counted.
                if (errors.Count > 0) continue;

                // The row key joins the trimmed cells up to the header width plus the normalized
                // name. A row identical to an earlier one in any table is counted in rowCount and
                // duplicates, but not merged.
                string rowKey = string.Join(ra.ua.Kq(), row.Take(Math.Max(header.Length, 1)).Select(x => (x ?? ra.ua.G()).Trim()).ToArray())
                    + ra.ua.Nl() + Norm(name);
                rowCount++;
                if (!seen.Add(rowKey))
                {
                    duplicates++;
                    continue;
                }

                // A blank cpdm, xspt or zd takes the last non-blank value seen for the same
                // normalized name. Example: a row with name X and code C1, followed by a row with
                // name X and no code, both join the C1 product.
                string nameKey = Norm(name);
                string code = (CellAt(row, map, ColIndex(ra.ua.kl())) ?? ra.ua.G()).Trim();
                string title = (CellAt(row, map, ColIndex(ra.ua.kM())) ?? ra.ua.G()).Trim();
                string site = (CellAt(row, map, ColIndex(ra.ua.Il())) ?? ra.ua.G()).Trim();
                string last;
                if (code.Length == 0 && codeByName.TryGetValue(nameKey, out last)) code = last;
                if (title.Length == 0 && titleByName.TryGetValue(nameKey, out last)) title = last;
                if (site.Length == 0 && siteByName.TryGetValue(nameKey, out last)) site = last;
                if (code.Length > 0) codeByName[nameKey] = code;
                if (title.Length > 0) titleByName[nameKey] = title;
                if (site.Length > 0) siteByName[nameKey] = site;

                // Name, code, title and site are normalized before joining, so cells that differ
                // only in spacing or letter case merge into one product.
                string groupKey = nameKey + ra.ua.Kq() + Norm(code) + ra.ua.Kq() + Norm(title) + ra.ua.Kq() + Norm(site);
                TFFAPlcm p;
                if (!groups.TryGetValue(groupKey, out p))
                {
                    // New products are appended to list in the order first seen, which keeps the
                    // table's order.
                    p = new TFFAPlcm { cpmc = name, cpdm = code, xspt = title, zd = site, St = 1 };
                    groups[groupKey] = p;
                    list.Add(p);
                }

                var cm = new TFFACm();
                bool any = false;
                for (int c = 0; c < Cols.Length; c++)
                {
                    string v = CellAt(row, map, c);
                    Col col = Cols[c];
                    // Product columns are checked against the product itself; every other column
                    // goes into the new size entry.
                    if (col.Product)
                    {
                        if (v.Trim().Length != 0 && Cell(p, null, col).Length == 0) Set(p, null, col, v);
                    }
                    else
                    {
                        // The entry is kept only if at least one size-level cell is non-blank. A
                        // row with product fields only creates or extends the product without
                        // adding an entry.
                        if (v.Trim().Length > 0) any = true;
                        Set(p, cm, col, v);
                    }
                }
                if (any)
                {
                    p.cmlist.Add(cm);
                    List<int> nos;
                    if (!rowNos.TryGetValue(groupKey, out nos))
                    {
                        nos = new List<int>();
                        rowNos[groupKey] = nos;
                    }
                    // Records the 1-based source row in the same order as cmlist, which is what
                    // the duplicate-name message relies on.
                    nos.Add(r + 1);
                }
            }
        }

        // 说明/提示行（必填、可选、备注等）导入时跳过
        static bool IsHintRow(string s)
        {
            string t = Norm(s);
            // Texts longer than 12 characters after Norm are never treated as hint rows.
            if (t.Length == 0 || t.Length > 12) return false;
            return t == ra.ua.CX() || t == ra.ua.NM() || t == ra.ua.Nm() || t == ra.ua.NN() || t == ra.ua.Nn()
                || t == ra.ua.Cw() || t == ra.ua.NO() || t == ra.ua.No() || t == ra.ua.NP() || t == ra.ua.Np()
                || t == ra.ua.NQ() || t == ra.ua.Nq() || t == ra.ua.NR();
        }

        static string CellAt(string[] row, int[] map, int col)
        {
            // A column with no header (-1), or one beyond a short row, reads as the ra.ua.G()
            // value instead of failing.
            int idx = map[col];
            if (idx < 0 || idx >= row.Length) return ra.ua.G();
            return row[idx] ?? ra.ua.G();
        }

        static string FirstIllegalChar(string s)
        {
            // Returns the offending character as a string, or null when there is none.
            if (string.IsNullOrEmpty(s)) return null;
            foreach (char ch in s)
            {
                if (Array.IndexOf(IllegalChars, ch) >= 0) return ch.ToString();
            }
            return null;
        }

        // 列名识别：返回绝对列索引，识别不出时回退 fallback
        public static int ColOf(string header, int fallback)
        {
            // Returns fallback instead of -1; HasHeaderRow passes -1 to count only recognised
            // cells.
            int i = ColOfStrict(header);
            return i < 0 ? fallback : i;
        }

        /// <summary>严格版列名识别：返回绝对列索引，识别不出时返回 -1</summary>
        public static int ColOfStrict(string header)
        {
            // Matching order: an alias inside the last bracket pair, then exact name, note, key,
            // name without trailing colons, and finally an alias of the whole header. The first
            // match wins.
            string norm = Norm(header);
            if (norm.Length == 0) return -1;
            string raw = (header ?? ra.ua.G()).Trim();
            // Full-width brackets take priority. ASCII brackets are used only when no full-width
            // opening bracket exists, and the pair counts only when the closing bracket comes
            // after the opening one.
            int open = raw.LastIndexOf('（');
            int close = raw.LastIndexOf('）');
            if (open < 0)
            {
                open = raw.LastIndexOf('(');
                close = raw.LastIndexOf(')');
            }
            if (open >= 0 && close > open)
            {
                // Example: a header "X（A）" where A is an alias key maps to that alias's column
                // even if X is another column's name. When the bracket text is not an alias,
                // matching continues with the whole header.
                string inner = Norm(raw.Substring(open + 1, close - open - 1));
                foreach (KeyValuePair<string, string> kv in Aliases)
                {
                    if (Norm(kv.Key) == inner) return ColIndex(kv.Value);
                }
            }
            for (int i = 0; i < Cols.Length; i++)
                if (Norm(Cols[i].Name) == norm) return i;
            for (int i = 0; i < Cols.Length; i++)
                if (Cols[i].Note.Length > 0 && Norm(Cols[i].Note) == norm) return i;
            for (int i = 0; i < Cols.Length; i++)
                if (Norm(Cols[i].Key) == norm) return i;
            string bare = norm.TrimEnd(':', '：');
            for (int i = 0; i < Cols.Length; i++)
                if (Norm(Cols[i].Name).TrimEnd(':', '：') == bare) return i;
            foreach (KeyValuePair<string, string> kv in Aliases)
            {
                if (Norm(kv.Key) == norm) return ColIndex(kv.Value);
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 for a key that no column has.
        /// </summary>
        static int ColIndex(string key)
        {
            for (int i = 0; i < Cols.Length; i++)
            {
                if (string.Equals(Cols[i].Key, key, StringComparison.Ordinal)) return i;
            }
            return -1;
        }

        // 支持逗号等分隔多值，取去重后段数
        public static int BandCount(string tpbl)
        {
            // Values are split on commas, semicolons, enumeration marks, slashes, bars and spaces,
            // and then counted as distinct ordinal strings. Example: "a, b，a" counts 2.
            if (string.IsNullOrWhiteSpace(tpbl)) return 0;
            return tpbl.Split(new[] { ',', '，', '、', ';', '；', '/', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .Distinct()
                .Count();
        }

        public static string ExtraText(TFFACm cm)
        {
            // Lists each Extra entry except the nested list stored under ra.ua.Lp(), as key,
            // ra.ua.Nr() and the value text, joined with ra.ua.NS().
            if (cm == null || cm.Extra == null) return ra.ua.G();
            var parts = new List<string>();
            foreach (KeyValuePair<string, JToken> kv in cm.Extra)
            {
                if (kv.Key != ra.ua.Lp()) parts.Add(kv.Key + ra.ua.Nr() + kv.Value?.ToString());
            }
            return string.Join(ra.ua.NS(), parts.ToArray());
        }

        // 数据行数值格式化：0 留空
        static string NumText(double d)
        {
            // Zero is written as a blank cell, which Set reads back as 0, so zeros round-trip.
            // Other values use the ra.ua.Ns() format string.
            return d != 0d ? d.ToString(ra.ua.Ns()) : ra.ua.G();
        }

        static string NumText(int d)
        {
            return d != 0 ? d.ToString() : ra.ua.G();
        }

        static int ToInt(string text)
        {
            // Text that does not parse as a whole integer, including "12.5" or a value beyond the
            // int range, becomes 0.
            int value;
            if (!int.TryParse((text ?? ra.ua.G()).Trim(), out value)) {
                return 0;
            }
            return value;
        }

        static double ToDouble(string text) {
            // Parsing uses the current culture, and unparsable text becomes 0.
            double value;
            if (!double.TryParse((text ?? ra.ua.G()).Trim(), out value)) {
                return 0d;
            }
            return value;
        }

        public static string SafeName(string name) {
            // Null or empty input gives the ra.ua.NT() name. Otherwise, each character
            // Path.GetInvalidFileNameChars reports is replaced by '_', keeping the length
            // unchanged.
            if (string.IsNullOrEmpty(name)) {
                return ra.ua.NT();
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(name.Length);
            for (int i = 0; i < name.Length; i++) {
                char c = name[i];
                sb.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0 ? '_' : c);
            }
            return sb.ToString();
        }
    }
}
