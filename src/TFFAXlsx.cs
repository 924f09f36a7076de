/*
 * Moves tables of cell text between files and List<string[]> rows. Read loads every worksheet of
 * an xlsx through ClosedXML, and Write builds a new workbook from Sheet objects. ParseCsv walks
 * CSV text one character at a time and lets EndRow close each row. WriteCsv quotes only the fields
 * that need it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace 客户端
{
    /// <summary>表格读写：xlsx（ClosedXML）与 csv。每行是一组单元格文本。</summary>
    public static class TFFAXlsx
    {
        public class Sheet
        {
            public string Name;
            /// <summary>开头几行是表头：写出时加粗并冻结。</summary>
            public int HeaderRows;
            public List<string[]> Rows = new List<string[]>();
            public Sheet(string name) { Name = name; }
        }

        /// <summary>读出工作簿的每个工作表（单元格按显示文本）；失败时返回空表并在 err 里说明。</summary>
        public static List<Sheet> Read(string path, out string err)
        {
            err = "";
            var list = new List<Sheet>();
            try
            {
                // FileShare.ReadWrite lets the file be opened even while another program holds it
                // open for writing.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var wb = new XLWorkbook(fs))
                {
                    foreach (IXLWorksheet ws in wb.Worksheets)
                    {
                        var sh = new Sheet(ws.Name);
                        // RangeUsed is null for an empty worksheet; that sheet is still added,
                        // with no rows.
                        IXLRange used = ws.RangeUsed();
                        if (used != null)
                        {
                            // Rows and columns start at 1, not at the used range's start, so
                            // leading blank rows and columns are kept. A used range of B3:D5 gives
                            // 5 rows of 4 cells each.
                            int lastRow = used.LastRow().RowNumber(), lastCol = used.LastColumn().ColumnNumber();
                            for (int r = 1; r <= lastRow; r++)
                            {
                                var row = new string[lastCol];
                                // GetFormattedString gives the shown text, so numbers and dates
                                // come back formatted as displayed.
                                for (int c = 1; c <= lastCol; c++) row[c - 1] = ws.Cell(r, c).GetFormattedString();
                                sh.Rows.Add(row);
                            }
                        }
                        list.Add(sh);
                    }
                }
            }
            catch (Exception ex) { err = ex.Message; list.Clear(); }
            return list;
        }

        public static void Write(string path, Sheet sheet) { Write(path, new List<Sheet> { sheet }); }

        public static void Write(string path, List<Sheet> sheets)
        {
            using (var wb = new XLWorkbook())
            {
                foreach (Sheet sh in sheets)
                {
                    IXLWorksheet ws = wb.Worksheets.Add(sh.Name);
                    for (int r = 0; r < sh.Rows.Count; r++)
                        for (int c = 0; c < sh.Rows[r].Length; c++)
                            ws.Cell(r + 1, c + 1).SetValue(sh.Rows[r][c] ?? "");
                    if (sh.HeaderRows > 0)
                    {
                        // Only the first HeaderRows rows are bolded and frozen. A value of 0 or
                        // less leaves the sheet plain.
                        ws.Rows(1, sh.HeaderRows).Style.Font.Bold = true;
                        ws.SheetView.FreezeRows(sh.HeaderRows);
                    }
                }
                // Unlike Read, exceptions here reach the caller.
                wb.SaveAs(path);
            }
        }

        /// <summary>CSV 解析：逗号分隔，双引号包裹的字段里可含逗号、换行与成对的 ""；空行略过。</summary>
        public static List<string[]> ParseCsv(string text)
        {
            var rows = new List<string[]>();
            var row = new List<string>();
            var cell = new StringBuilder();
            // Set while inside a quoted section. A quote in the middle of an unquoted field also
            // starts one: ab"c,d"e parses as the single cell abc,de.
            bool quoted = false;
            text = text ?? "";
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    // Inside quotes, "" becomes one quote and a lone quote ends quoting. Commas,
                    // CR and LF are kept.
                    if (ch != '"') cell.Append(ch);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                    else quoted = false;
                }
                else if (ch == '"') quoted = true;
                else if (ch == ',') { row.Add(cell.ToString()); cell.Clear(); }
                else if (ch == '\r') { }
                else if (ch == '\n') { EndRow(rows, row, cell); row = new List<string>(); }
                else cell.Append(ch);
            }
            // This flushes a final row that has no trailing newline; a trailing empty line gets
            // dropped by EndRow.
            EndRow(rows, row, cell);
            return rows;
        }

        private static void EndRow(List<string[]> rows, List<string> row, StringBuilder cell)
        {
            row.Add(cell.ToString()); cell.Clear();
            // A row with one empty cell counts as a blank line and is skipped. A line holding only
            // "," gives two empty cells and is kept.
            if (row.Count > 1 || row[0].Length > 0) rows.Add(row.ToArray());
        }

        /// <summary>写 CSV（UTF-8，withBom 时带 BOM 以便 Excel 识别中文）；含逗号、引号或换行的字段加引号。</summary>
        public static void WriteCsv(string path, List<string[]> rows, bool withBom)
        {
            var sb = new StringBuilder();
            foreach (string[] r in rows)
                sb.Append(string.Join(",", r.Select(v => (v ?? "").IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : (v ?? "")))).Append("\r\n");
            // UTF8Encoding(true) writes the byte order mark; false omits it.
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(withBom));
        }
    }
}
