/*
 * Converts freight tables between Excel workbooks and a list of comma-joined 7-cell lines. Read
 * looks up two named worksheets and reads each through ReadBlock. It zips them row by row into
 * 7-cell lines under the Headers line. Without both sheets, it reads columns 1-7 of a single sheet
 * from row 2 on, checking each row with ValidateNumericRow. Export splits each line into a 3-cell
 * part and a 4-cell part, writes each to its own sheet through WriteSheet and adds a notes sheet;
 * Read reports success or errors in a ReadResult rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace 客户端
{
    /// <summary>
    /// 运费表 Excel 导入导出。
    /// 工作簿为双块：表一「经济款&标准款」+ 表二「促销满减」。
    /// 内部格式：7 列 CSV（1-3 经济款，4-7 标准款），首行为表头。
    /// 无法识别的工作表回退到首个工作表按 7 列读取。
    /// </summary>
    public static class FreightSheetIO
    {
        /// <summary>内部基准格式表头（7 列）。</summary>
        public static readonly string[] Headers = new string[] { "重量范围(克)", "经济款邮费(元)", "运费/克(经济)", "标准款邮费(元)", "运费/克(标准)", "单笔满元", "单笔立减(元)" };

        /// <summary>
        /// Their lengths set how many columns WriteSheet writes, and they must match the 3- and
        /// 4-cell arrays Export builds, or WriteSheet indexes past the row arrays.
        /// </summary>
        private static readonly string[] JjHeaders = new string[] { "重量范围(克)", "邮费(元)", "运费/克(经济)" };
        private static readonly string[] BzHeaders = new string[] { "重量范围(克)", "邮费(元)", "运费/克(标准)", "满元立减(元)" };

        /// <summary>
        /// Ok is set true only on a successful read. Lines then holds the header line followed by
        /// data lines. Message carries either a row-count summary or the error text.
        /// </summary>
        public class ReadResult
        {
            public bool Ok;
            public List<string> Lines = new List<string>();
            public string Message = "";
        }

        /// <summary>
        /// Called by Export before any package is built.
        /// </summary>
        private static void EnsureLicense()
        {
            ExcelPackage.License.SetNonCommercialPersonal("sample_user");
        }

        /// <summary>读 Excel 为 7 列行列表（含表头）。优先按"表一/表二"双块识别，回退为单块读取。</summary>
        public static ReadResult Read(string filePath)
        {
            ReadResult result = new ReadResult();
            // Returns with Ok false and empty Lines.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) { result.Message = "文件不存在: " + filePath; return result; }

            try
            {
                // FileShare.ReadWrite lets the file open even while another program has it open
                // for writing.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (ExcelPackage package = new ExcelPackage(fs))
                {
                    if (package.Workbook.Worksheets.Count == 0) { result.Message = "Excel 文件中没有工作表"; return result; }

                    // Lookup by name gives null when the sheet is missing; the two-block path runs
                    // only when both sheets exist, otherwise it falls through to the single-sheet
                    // read.
                    ExcelWorksheet jjSheet = package.Workbook.Worksheets["经济款&标准款"];
                    ExcelWorksheet bzSheet = package.Workbook.Worksheets["促销满减"];

                    if (jjSheet != null && bzSheet != null)
                    {
                        string err;
                        // The first sheet fills cells 0-2 of each combined line, and the second
                        // sheet fills cells 3-6.
                        List<string[]> jj = ReadBlock(jjSheet, 3, "经济款&标准款", out err);
                        if (err != null) { result.Message = err; return result; }
                        List<string[]> bz = ReadBlock(bzSheet, 4, "促销满减", out err);
                        if (err != null) { result.Message = err; return result; }

                        // Blocks are paired by index. For example, 5 rows in the first sheet and 3
                        // in the second give 5 lines, and the last two have cells 3-6 null, which
                        // string.Join writes as empty, so those lines end in ",,,,".
                        int n = Math.Max(jj.Count, bz.Count);
                        if (n == 0) { result.Message = "表一「经济款&标准款」和表二「促销满减」均为空"; return result; }

                        List<string> lines = new List<string>();
                        lines.Add(string.Join(",", Headers));
                        for (int i = 0; i < n; i++)
                        {
                            string[] row = new string[7];
                            if (i < jj.Count)
                            {
                                row[0] = jj[i][0]; row[1] = jj[i][1]; row[2] = jj[i][2];
                            }
                            if (i < bz.Count)
                            {
                                row[3] = bz[i][0]; row[4] = bz[i][1]; row[5] = bz[i][2]; row[6] = bz[i][3];
                            }
                            lines.Add(string.Join(",", row));
                        }
                        result.Lines = lines;
                        result.Ok = true;
                        result.Message = "已读取表一 " + jj.Count + " 行、表二 " + bz.Count + " 行";
                        return result;
                    }

                    // 回退：单块 7 列读取（首表或 Sheet1），兼容旧文件
                    ExcelWorksheet ws = package.Workbook.Worksheets["Sheet1"] ?? package.Workbook.Worksheets[1];
                    // Dimension is null on an empty sheet. Row 1 is treated as a header and
                    // skipped, so at least two used rows are needed.
                    int lastRow = ws.Dimension == null ? 0 : ws.Dimension.End.Row;
                    if (lastRow < 2) { result.Message = "工作表没有数据"; return result; }

                    List<string> fallbackLines = new List<string>();
                    fallbackLines.Add(string.Join(",", Headers));
                    for (int r = 2; r <= lastRow; r++)
                    {
                        string[] cells = new string[7];
                        for (int c = 0; c < 7; c++)
                        {
                            object v = ws.Cells[r, c + 1].Value;
                            cells[c] = v == null ? "" : Convert.ToString(v).Trim();
                        }
                        // Rows whose seven cells are all blank are skipped silently rather than
                        // rejected.
                        bool hasData = false;
                        for (int c = 0; c < 7; c++) if (cells[c] != "") { hasData = true; break; }
                        if (!hasData) continue;

                        string err;
                        // The first invalid cell aborts the whole read; Lines stays empty, with no
                        // partial result.
                        if (!ValidateNumericRow(cells, r, out err)) { result.Message = err; return result; }
                        fallbackLines.Add(string.Join(",", cells));
                    }

                    // Reached when every row after row 1 was blank.
                    if (fallbackLines.Count < 2) { result.Message = "未读取到有效数据行"; return result; }
                    result.Lines = fallbackLines;
                    result.Ok = true;
                    result.Message = "已读取 " + (fallbackLines.Count - 1) + " 行";
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a corrupt or locked file, is turned into a message
                // instead of propagating.
                result.Message = "Excel 文件读取失败: " + ex.Message + "\r\n请检查文件是否损坏或被其他程序占用";
                return result;
            }
        }

        /// <summary>
        /// 读区块：表头为首列含"重量范围"的首行，其下逐列读取。colCount=3 为经济款块，4 为标准款块。
        /// 完全空行跳过。
        /// </summary>
        private static List<string[]> ReadBlock(ExcelWorksheet ws, int colCount, string blockName, out string err)
        {
            err = null;
            List<string[]> rows = new List<string[]>();
            int lastRow = ws.Dimension == null ? 0 : ws.Dimension.End.Row;
            int headerRow = -1;
            // Scans only column 1 and stops at the first cell containing the substring. For a
            // sheet written by WriteSheet, the row-1 label lacks it and the row-2 header has it,
            // so data is read from row 3.
            for (int r = 1; r <= lastRow; r++)
            {
                object headerValue = ws.Cells[r, 1].Value;
                string headerText = headerValue == null ? "" : Convert.ToString(headerValue).Trim();
                if (headerText.IndexOf("重量范围", StringComparison.Ordinal) >= 0) { headerRow = r; break; }
            }
            if (headerRow < 0) { err = "工作表「" + blockName + "」未找到表头(数据区应以「重量范围」开头)"; return rows; }

            // Reads to the sheet's last used row. Columns beyond colCount are ignored.
            for (int r = headerRow + 1; r <= lastRow; r++)
            {
                string[] cells = new string[colCount];
                bool hasData = false;
                for (int c = 0; c < colCount; c++)
                {
                    object v = ws.Cells[r, c + 1].Value;
                    cells[c] = v == null ? "" : Convert.ToString(v).Trim();
                    if (cells[c] != "") hasData = true;
                }
                if (!hasData) continue;

                for (int c = 0; c < colCount; c++)
                {
                    double tmp;
                    // Non-empty cells must parse as invariant-culture floats: "1.5" passes, while
                    // "1,5" and "0-500" fail. Since commas cannot pass, no accepted cell can break
                    // the comma joining. On error the rows gathered so far are returned, but Read
                    // discards them because err is set.
                    if (cells[c] != "" && !double.TryParse(cells[c], NumberStyles.Float, CultureInfo.InvariantCulture, out tmp))
                    {
                        err = "工作表「" + blockName + "」第 " + r + " 行第 " + (c + 1) + " 列值无效：「" + cells[c] + "」";
                        return rows;
                    }
                }
                rows.Add(cells);
            }
            return rows;
        }

        /// <summary>
        /// Applies the same numeric rule as ReadBlock to a whole row, reporting the sheet's row
        /// number.
        /// </summary>
        private static bool ValidateNumericRow(string[] cells, int rowIndex, out string err)
        {
            err = null;
            for (int c = 0; c < cells.Length; c++)
            {
                double tmp;
                if (cells[c] != "" && !double.TryParse(cells[c], NumberStyles.Float, CultureInfo.InvariantCulture, out tmp))
                {
                    err = "第 " + rowIndex + " 行第 " + (c + 1) + " 列值无效：「" + cells[c] + "」";
                    return false;
                }
            }
            return true;
        }

        /// <summary>从 7 列行列表导出为含两工作表的 Excel（表一经济/标准邮费矩阵 + 表二满减矩阵）。</summary>
        public static void Export(string filePath, string[] lines)
        {
            EnsureLicense();
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);

            List<string[]> jj = new List<string[]>();
            List<string[]> bz = new List<string[]>();
            if (lines != null)
            {
                foreach (string line in lines)
                {
                    if (string.IsNullOrEmpty(line)) continue;
                    // Any line containing the header text is dropped, wherever it appears in the
                    // list.
                    if (line.IndexOf("重量范围(克)", StringComparison.OrdinalIgnoreCase) >= 0) continue;
                    // Missing trailing cells are padded with "", and cells past the seventh are
                    // ignored.
                    string[] parts = line.Split(',');
                    string[] cells = new string[7];
                    for (int i = 0; i < 7; i++)
                    {
                        cells[i] = i < parts.Length ? parts[i].Trim() : "";
                    }
                    // Each half is kept only when it has some content, so the halves are collected
                    // independently. For example, "a,b,c,,,," and ",,,d,e,f,g" export as one row
                    // per sheet and read back as the single line "a,b,c,d,e,f,g".
                    bool hasJj = (cells[0] != "" || cells[1] != "" || cells[2] != "");
                    bool hasBz = (cells[3] != "" || cells[4] != "" || cells[5] != "" || cells[6] != "");
                    if (hasJj) jj.Add(new string[] { cells[0], cells[1], cells[2] });
                    if (hasBz) bz.Add(new string[] { cells[3], cells[4], cells[5], cells[6] });
                }
            }

            // Built in memory; SaveAs writes the whole workbook to the target path.
            using (ExcelPackage package = new ExcelPackage())
            {
                WriteSheet(package, "经济款&标准款", JjHeaders, jj);
                WriteSheet(package, "促销满减", BzHeaders, bz);
                // Read finds its sheets by name, so this extra third sheet does not affect
                // importing.
                ExcelWorksheet intro = package.Workbook.Worksheets.Add("说明");
                string[] notes = new string[] {
                    "【经济款&标准款】单块统一矩阵，两款邮费独立（等重量会有两行，如 0-500 经济款与标准款各一行）。",
                    "",
                    "  · 第一列「重量范围(克)」—— 区间形式，如 0-500 / 501-1000；",
                    "  · 「邮费(经济)」中「邮费(元)」留空则经济款不可发到该重量（必须填「运费/克(经济)」）；",
                    "  · 「邮费(标准)」同理。",
                    "【促销满减】行=重量档（下限%，各档=该重量以上），列=满减档（下限「元」）。",
                    "  · 填「邮费(元)」为称重后的减额；行列交叉处留空 = 该重量满该档也不减；",
                    "  · 满减按单笔订单重量落入的档位一次性扣减（非累计），叠加进买家费用，并一并参与称重均摊。",
                    "导入程序仅读第 1 列+余下余下列，与表中表头文字、经济/标准无关；"
                };
                // One note per row in column A.
                for (int n = 0; n < notes.Length; n++) intro.Cells[n + 1, 1].Value = notes[n];
                intro.Column(1).Width = 100;
                intro.Column(1).Style.WrapText = true;
                package.SaveAs(new FileInfo(filePath));
            }
        }

        private static void WriteSheet(ExcelPackage package, string name, string[] headers, List<string[]> rows)
        {
            ExcelWorksheet ws = package.Workbook.Worksheets.Add(name);
            int cols = headers.Length;
            // Row 1 is a label row and row 2 holds the headers. Data starts at row 3, which is why
            // ReadBlock searches for the header instead of assuming row 1.
            ws.Cells[1, 1].Value = "←指示瑕疵矩阵，无需导入";
            ws.Cells[1, 1, 1, 2].Merge = true;
            ws.Cells[1, 3].Value = "↓ 指示数据区，可增行或增档；单块双款";
            // The range from column 3 to the last column is merged only with at least four
            // columns; on the 3-column sheet, C1 stays a single cell.
            if (cols >= 4) ws.Cells[1, 3, 1, cols].Merge = true;
            ws.Cells[1, 1, 1, cols].Style.Font.Bold = true;
            ws.Cells[1, 1, 1, cols].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            for (int c = 0; c < cols; c++)
            {
                ws.Cells[2, c + 1].Value = headers[c];
                ws.Cells[2, c + 1].Style.Font.Bold = true;
                ws.Cells[2, c + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                ws.Column(c + 1).Width = 18;
            }
            // Freezing at row 3 keeps the label and header rows visible while scrolling.
            ws.View.FreezePanes(3, 1);
            int row = 3;
            if (rows != null)
            {
                foreach (string[] cells in rows)
                {
                    for (int c = 0; c < cols; c++)
                    {
                        // Values are written as strings, and Read converts every cell back with
                        // Convert.ToString, so the text round-trips unchanged.
                        ws.Cells[row, c + 1].Value = cells[c];
                        ws.Cells[row, c + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    }
                    row++;
                }
            }
        }
    }
}
