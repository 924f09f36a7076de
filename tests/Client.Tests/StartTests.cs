using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Xunit;
using 客户端;

namespace Client.Tests
{
    /// <summary>
    /// The start: sign-in state, the remembered account's protected config, the licence check,
    /// points exchange and the shop admin. The server tests need stubs/start-servers.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void AppState_WrittenAtSignIn_IsReadBackIntoAppApi()
        {
            long uid = AppApi.CurUid;
            string mcode = AppApi.CurMcode;
            try
            {
                AppApi.CurUid = 42;
                AppApi.CurMcode = "MC-42";
                AppState.Save();
                AppApi.CurUid = 0;
                AppApi.CurMcode = "";
                AppState.Load();
                Assert.Equal(42, AppApi.CurUid);
                Assert.Equal("MC-42", AppApi.CurMcode);
            }
            finally
            {
                AppApi.CurUid = uid;
                AppApi.CurMcode = mcode;
            }
        }

        [Fact]
        public void RememberedAccount_SavedProtected_IsThereAtTheNextStart()
        {
            // Each "start" is an application domain running on a copy of the program's config.
            string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.Copy(typeof(AppState).Assembly.Location + ".config", tmp);
            try
            {
                RunWithConfig(tmp, Remember);
                Assert.DoesNotContain("demo-remembered", File.ReadAllText(tmp));
                Assert.Equal("demo-remembered", RunWithConfig(tmp, ReadRemembered));
            }
            finally
            {
                File.Delete(tmp);
            }
        }

        private static string RunWithConfig(string configFile, CrossAppDomainDelegate body)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain = AppDomain.CreateDomain("start", null, setup);
            try
            {
                domain.DoCallBack(body);
                return (string)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void Remember()
        {
            AppSettings.RememberedUsername = "demo-remembered";
            AppSettings.RememberedPassword = "demo123";
            AppSettings.Save();
        }

        private static void ReadRemembered()
        {
            AppDomain.CurrentDomain.SetData("result", AppSettings.RememberedUsername);
        }

        [Fact]
        public void OzonScreen_StopsAtTheLicenceRefusal()
        {
            string msg;
            Assert.NotNull(Manger.Login("demo", "demo123", LoginForm.GetMcode(), out msg));
            var ex = Assert.Throws<UnauthorizedAccessException>(() => new OZonForm());
            Assert.DoesNotContain("连接服务器失败", ex.Message);
        }

        [Fact]
        public void Exchange_RefusedCodeChangesNothing_AcceptedReplyUpdatesUserAndRaises()
        {
            string msg;
            User user = Manger.Login("demo", "demo123", LoginForm.GetMcode(), out msg);
            Assert.NotNull(user);
            using (var form = new CZForm { user = user })
            {
                var raised = new List<string>();
                form.DataUpdated += raised.Add;
                Assert.Null(form.Exchange(Manger.CDK("ANY-CODE", user)));
                Assert.Empty(raised);
                Assert.False(user.sfdq);

                string val = form.Exchange("{\"status\":\"ok\",\"" + AppConfig.CdkField.Day + "\":30}");
                Assert.Equal(new[] { val }, raised);
                Assert.Equal(val, user.viptmshow);
            }
        }

        [Fact]
        public void ShopAdmin_ImportsASheetIntoTheShopListFile()
        {
            string sheet = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            string saved = File.Exists(DPForm.ListFile) ? File.ReadAllText(DPForm.ListFile, Encoding.UTF8) : null;
            try
            {
                ConfigIO.A(DPForm.ListFile, JsonConvert.SerializeObject(new List<DPinfo> { new DPinfo { id = 5, dpname = "一号店", lrlv = 0.3 } }));
                var rows = new List<DPinfo>
                {
                    new DPinfo { dpname = "一号店", yylx = "返佣", lrlv = 0.2, hlv = 1 },
                    new DPinfo { dpname = "二号店", yylx = "返佣", lrlv = 0.25, hlv = 1 }
                };
                ShopSheetIO.ExportTemplate(sheet, rows);
                using (var form = new DPForm())
                {
                    ShopSheetResult result = form.ImportSheet(sheet);
                    Assert.True(result.Ok, result.BuildReport());
                }
                var list = JsonConvert.DeserializeObject<List<DPinfo>>(File.ReadAllText(DPForm.ListFile, Encoding.UTF8));
                Assert.Equal(new[] { "一号店", "二号店" }, list.ConvertAll(d => d.dpname));
                Assert.Equal(5, list[0].id);
                Assert.Equal(0.2, list[0].lrlv);
                Assert.Equal(6, list[1].id);
            }
            finally
            {
                File.Delete(sheet);
                if (saved == null) File.Delete(DPForm.ListFile); else File.WriteAllText(DPForm.ListFile, saved, Encoding.UTF8);
            }
        }
    }
}
