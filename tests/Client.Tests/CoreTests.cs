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
