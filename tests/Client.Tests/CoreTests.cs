/*
 * Unit tests of helpers that run without a live form. They cover name matching on PLCM, exception
 * unwrapping and logging in AppGuard, sealed files, the import encoding fallback, V8ZX.JM, parsing
 * of the old content format, URL mapping, and reading a size sheet with PLCMForm.ReadExcel. Files
 * go to the temp folder under GUID names. The last test builds its workbook with ClosedXML and
 * reads it back through the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;
using 客户端;

namespace Client.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SameName_MatchesNameBracketedNameAndCodedName()
        {
            var p = new PLCM { cpmc = "短袖", cpdm = "001" };
            Assert.True(p.SameName(" 短袖 "));
            Assert.True(p.SameName("T恤【短袖】"));
            // Wrapping the name and following it with the product's own code counts as the same
            // name.
            Assert.True(p.SameName(ra.ua.Bo() + "短袖" + ra.ua.BP() + "001"));
            // This product has no cpdm, so the wrapped name with nothing after it does not match.
            Assert.False(new PLCM { cpmc = "短袖" }.SameName(ra.ua.Bo() + "短袖" + ra.ua.BP()));
            Assert.False(p.SameName("长袖"));
        }

        [Fact]
        public void Explain_UnwrapsWrappersToTheRootMessage()
        {
            var root = new InvalidOperationException("根因");
            // Two exception layers wrap the root, so Explain has to reach the innermost message.
            var wrapped = new System.Reflection.TargetInvocationException(new TypeInitializationException("T", root));
            string text = AppGuard.Explain(wrapped, "保存");
            Assert.Contains("根因", text);
            // The text begins with the action name passed to Explain.
            Assert.StartsWith("保存", text);
        }

        [Fact]
        public void Log_WritesErrorsAndOperationsToTheirFiles()
        {
            // A fresh GUID keeps the checks independent of whatever earlier runs left in the
            // shared log files.
            string mark = Guid.NewGuid().ToString();
            AppGuard.Log(mark, new Exception("boom"));
            // A message logged with an exception goes to LogPath; a message logged alone goes to
            // OpLogPath.
            AppGuard.Log(mark + "-op");
            Assert.Contains(mark, File.ReadAllText(AppGuard.LogPath));
            Assert.Contains(mark + "-op", File.ReadAllText(AppGuard.OpLogPath));
        }

        [Fact]
        public void Sealed_RoundTripsAndRefusesTamperedOrPlainFiles()
        {
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sealed");
            TFFASealed.SealFile(p, "{\"平台\":1}");
            Assert.Equal("{\"平台\":1}", TFFASealed.UnsealFile(p));
            // Turning each "." into ".0" alters the sealed text, so unsealing must return null
            // rather than changed content.
            File.WriteAllText(p, File.ReadAllText(p).Replace(".", ".0"));
            Assert.Null(TFFASealed.UnsealFile(p));
            // A plain JSON file is refused the same way, as is a path that does not exist.
            File.WriteAllText(p, "{\"plain\":true}");
            Assert.Null(TFFASealed.UnsealFile(p));
            Assert.Null(TFFASealed.UnsealFile(p + ".missing"));
        }

        [Fact]
        public void ReadFileAsText_FallsBackToGb18030()
        {
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // GB18030 bytes for Chinese text are not valid UTF-8. ReadFileAsText must therefore
            // fall back and report the encoding it used.
            File.WriteAllBytes(p, System.Text.Encoding.GetEncoding("GB18030").GetBytes("名称,尺码"));
            string enc;
            Assert.Equal("名称,尺码", TFFAImport.ReadFileAsText(p, out enc));
            Assert.Equal("GB18030", enc);
        }

        [Fact]
        public void JM_RunsItsScriptToTheMd5HexDigest()
        {
            // For a short password and for one longer than 16 characters, the result must be the
            // lowercase hex MD5 of the ASCII bytes. The second argument does not change it.
            string a = V8ZX.JM("demo123", "1");
            foreach (string pass in new[] { "demo123", "a password longer than 16" })
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    Assert.Equal(BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(pass))).Replace("-", "").ToLowerInvariant(), V8ZX.JM(pass, "1"));
            Assert.Equal(a, V8ZX.JM("demo123", "2"));
            Assert.NotEqual(a, V8ZX.JM("demo124", "1"));
        }

        [Fact]
        public void PlcmParseContent_ReadsTheOldFilesContentString()
        {
            // In the old format, the product list is a JSON string held in the "content" property
            // rather than an array.
            string old = new JObject { ["content"] = new JArray(new JObject { ["cpmc"] = "短袖T恤", ["cpdm"] = "TX01" }).ToString() }.ToString();
            var list = PlcmServer.ParseContent(old);
            Assert.Equal(new[] { "短袖T恤" }, list.ConvertAll(p => p.cpmc));
        }

        [Fact]
        public void MapUrl_ReplacesAnOldDomain_KeepsServerAddresses()
        {
            // Only the old domain is replaced; the path and query stay. Server addresses pass
            // through unchanged.
            Assert.Equal("http://" + AppConfig.NewFFADomain + "/a?b=1", AppApi.MapUrl("http://" + AppConfig.OldFFADomain + "/a?b=1"));
            Assert.Equal(AppConfig.ServerBase + "/api/user/login", AppApi.MapUrl(AppConfig.ServerBase + "/api/user/login"));
        }

        [Fact]
        public void PlcmReadExcel_TakesEmptyHeaderAndOriginalSizeCells()
        {
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                var ws = wb.AddWorksheet("Sheet1");
                ws.Cell(1, 1).Value = "产品线";   // A2:A3 stay empty under the title
                // Row 4 holds one product. Empty strings leave their cells blank, so columns C and
                // Q stay empty, R holds M and S holds 70.
                object[] row = { "短袖T恤", "TX01", "", "1:1", 3, 12.5, 20, 0.2, "30 20 10", 5, 0.3, "供应商", 1, 2, 3, 4, "", "M", "70" };
                for (int c = 0; c < row.Length; c++) if (!"".Equals(row[c])) ws.Cell(4, c + 1).Value = ClosedXML.Excel.XLCellValue.FromObject(row[c]);
                // Row 3 titles columns B to Q, and R gets its own heading. Column S has L in row 2
                // above a Chinese name in row 3.
                for (int c = 2; c <= 17; c++) ws.Cell(3, c).Value = "列" + c;
                ws.Cell(3, 18).Value = ra.ua.gA();
                ws.Cell(2, 19).Value = "L";
                ws.Cell(3, 19).Value = "长度";
                wb.SaveAs(p);
            }
            // EPPlus refuses to open packages until a licence is set, and ReadExcel reads through
            // ExcelPackage.
            OfficeOpenXml.ExcelPackage.License.SetNonCommercialPersonal("test");
            using (var f = new PLCMForm())
            {
                CMinfo cm = f.ReadExcel(p)["短袖T恤"].cmlist[0];
                // Column S becomes a size attribute: its English name comes from row 2, its
                // Chinese name from row 3 and its value from row 4. The size M comes from column
                // R, and yccmmc stays an empty string.
                Assert.Equal(new[] { "", "M", "L", "长度", "70" }, new[] { cm.yccmmc, cm.cmmc, cm.cmsxlist[0].enmc, cm.cmsxlist[0].cnmc, cm.cmsxlist[0].values });
            }
            File.Delete(p);
        }
    }
}
