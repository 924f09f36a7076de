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
        public void NormalizeCdkReply_ReadsEachReplyShape()
        {
            string day = AppApi.NormalizeCdkReply(new JObject { ["status"] = "ok", [AppConfig.CdkField.Day] = 30 }.ToString());
            Assert.Equal(DateTime.Now.AddDays(30).Date, DateTime.ParseExact(day, AppConfig.CdkDateFmt, null).Date);
            Assert.Equal(AppConfig.DaysLimitedPrefix + "7", AppApi.NormalizeCdkReply(new JObject { ["status"] = AppConfig.Limit, [AppConfig.CdkField.Days] = 7 }.ToString()));
            Assert.Equal("2027-01-01", AppApi.NormalizeCdkReply(new JObject { ["status"] = "x", [AppConfig.CdkField.Date] = "2027-01-01", [AppConfig.CdkField.Rem] = "r" }.ToString()));
            Assert.Null(AppApi.NormalizeCdkReply("{\"status\":\"fail\",\"msg\":\"无效\"}"));
            Assert.Null(AppApi.NormalizeCdkReply("not json"));
        }

        [Fact]
        public void MapUrl_RewritesOnlyServerUrlsAndFirstMatch()
        {
            string url = AppConfig.ServerBase + "/r?to=" + AppConfig.OldFFADomain + "/a";
            Assert.Equal(AppConfig.ServerBase + "/r?to=" + AppConfig.NewFFADomain + "/a", AppApi.MapUrl(url));
            string other = "https://" + AppConfig.OldFFADomain + "/a";
            Assert.Equal(other, AppApi.MapUrl(other));
            Assert.Equal(AppConfig.ServerBase + "/api/x", AppApi.MapUrl(AppConfig.ServerBase + "/api/x"));
        }

        [Fact]
        public void SameName_MatchesNameBracketedNameAndCodedName()
        {
            var p = new PLCM { cpmc = "短袖", cpdm = "001" };
            Assert.True(p.SameName(" 短袖 "));
            Assert.True(p.SameName("T恤【短袖】"));
            Assert.True(p.SameName(ra.ua.Bo() + "短袖" + ra.ua.BP() + "001"));
            Assert.False(new PLCM { cpmc = "短袖" }.SameName(ra.ua.Bo() + "短袖" + ra.ua.BP()));
            Assert.False(p.SameName("长袖"));
        }

        [Fact]
        public void Explain_UnwrapsWrappersToTheRootMessage()
        {
            var root = new InvalidOperationException("根因");
            var wrapped = new System.Reflection.TargetInvocationException(new TypeInitializationException("T", root));
            string text = AppGuard.Explain(wrapped, "保存");
            Assert.Contains("根因", text);
            Assert.StartsWith("保存", text);
        }

        [Fact]
        public void Log_WritesErrorsAndOperationsToTheirFiles()
        {
            string mark = Guid.NewGuid().ToString();
            AppGuard.Log(mark, new Exception("boom"));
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
            File.WriteAllText(p, File.ReadAllText(p).Replace(".", ".0"));
            Assert.Null(TFFASealed.UnsealFile(p));
            File.WriteAllText(p, "{\"plain\":true}");
            Assert.Null(TFFASealed.UnsealFile(p));
            Assert.Null(TFFASealed.UnsealFile(p + ".missing"));
        }

        [Fact]
        public void Xlsx_WriteThenReadGivesSheetsAndCells()
        {
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var a = new TFFAXlsx.Sheet("商品") { HeaderRows = 1, Rows = new List<string[]> { new[] { "名称", "尺码" }, new[] { "T恤", "M" } } };
            TFFAXlsx.Write(p, new List<TFFAXlsx.Sheet> { a, new TFFAXlsx.Sheet("说明") { Rows = new List<string[]> { new[] { "x" } } } });
            string err;
            var sheets = TFFAXlsx.Read(p, out err);
            Assert.Equal("", err);
            Assert.Equal(new[] { "商品", "说明" }, sheets.ConvertAll(s => s.Name).ToArray());
            Assert.Equal(new[] { "T恤", "M" }, sheets[0].Rows[1]);
            Assert.Empty(TFFAXlsx.Read(p + ".missing", out err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public void Csv_QuotedFieldsSurviveWriteAndParse()
        {
            var rows = new List<string[]> { new[] { "a,b", "say \"hi\"", "two\nlines" }, new[] { "", "x", "" } };
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            TFFAXlsx.WriteCsv(p, rows, true);
            string enc;
            var back = TFFAXlsx.ParseCsv(TFFAImport.ReadFileAsText(p, out enc));
            Assert.Equal("UTF-8 BOM", enc);
            Assert.Equal(rows, back);
        }

        [Fact]
        public void ReadFileAsText_FallsBackToGb18030()
        {
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllBytes(p, System.Text.Encoding.GetEncoding("GB18030").GetBytes("名称,尺码"));
            string enc;
            Assert.Equal("名称,尺码", TFFAImport.ReadFileAsText(p, out enc));
            Assert.Equal("GB18030", enc);
        }

        [Fact]
        public void JM_RunsItsScriptToAHexDigest()
        {
            string a = V8ZX.JM("demo123", "1");
            Assert.Matches("^[0-9a-f]{32}$", a);
            Assert.Equal(a, V8ZX.JM("demo123", "2"));
            Assert.NotEqual(a, V8ZX.JM("demo124", "1"));
        }
    }
}
