using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using 客户端;

namespace Client.Tests
{
    /// <summary>
    /// Calls through the stand-in servers (stubs/start-servers must have started them).
    /// Their state persists across runs, so each test leaves the accounts as it found them.
    /// </summary>
    public class ServerTests
    {
        private static User SignIn(string zh, string pass)
        {
            string msg;
            User u = Manger.Login(zh, pass, "test-mcode", out msg);
            Assert.True(u != null, msg);
            return u;
        }

        private static DLXX DxmLogin()
        {
            var d = new DLXX { dp = new DPinfo { dpid = "880001", dxmzh = "dxm_demo", dxmpass = "dxm123" } };
            Assert.Equal("登录成功", d.Login());
            return d;
        }

        [Fact]
        public void Login_RefusesWrongPassword_SignsInUnpaid()
        {
            string msg;
            Assert.Null(Manger.Login("demo", "wrong-pass", "m", out msg));
            Assert.False(string.IsNullOrEmpty(msg));
            User u = SignIn("demo", "demo123");
            Assert.Equal("demo", u.zh);
            Assert.False(u.sfdq);
        }

        [Fact]
        public void ChangePass_NewPasswordSignsIn_OldRefused()
        {
            User u = SignIn("demo2", "demo456");
            Assert.Equal("修改失败", Manger.ChangePass("not-the-pass", "demo456new", u).zt);
            Assert.Equal("修改成功", Manger.ChangePass("demo456", "demo456new", u).zt);
            try
            {
                string msg;
                Assert.Null(Manger.Login("demo2", "demo456", "m", out msg));
                SignIn("demo2", "demo456new");
            }
            finally
            {
                Manger.ChangePass("demo456new", "demo456", u);
            }
        }

        [Fact]
        public void Task_PublishedIsFoundThenCancelled()
        {
            User u = SignIn("demo", "demo123");
            var rw = new RW { title = "测试任务", fblx = "普通", scsl = 3, fhqx = 48, rwbh = "t_" + DateTime.Now.Ticks };
            Msg m = Manger.ADDRW(rw, u);
            Assert.Equal("发布成功", m.zt);
            var found = Manger.SearchRW("", "", m.tasl.Remarks, u);
            Assert.Single(found);
            Assert.Equal("未完成", found[0].GetZTMC());
            Assert.Equal("普通", found[0].Description.Split('|')[0]);
            Assert.Equal("取消成功", Manger.QXRW(found[0].TaskId.ToString(), u).zt);
            Assert.Equal("已取消", Manger.SearchRW("", "", m.tasl.Remarks, u)[0].GetZTMC());
            Assert.NotEqual("取消成功", Manger.QXRW(found[0].TaskId.ToString(), u).zt);
        }

        [Fact]
        public void TrialAccount_LicenceAndCdkRefused()
        {
            User u = SignIn("demo", "demo123");
            string msg;
            Assert.False(Manger.Licensed(u, out msg));
            Assert.False(string.IsNullOrEmpty(msg));
            Assert.Null(AppApi.NormalizeCdkReply(Manger.CDK("ANY-CODE", u)));
        }

        [Fact]
        public void PlcmFetch_ThenLoadLocal_GivesEnabledPlatforms()
        {
            User u = SignIn("demo", "demo123");
            var fetched = PlcmServer.Fetch(u.id, u.mcode);
            Assert.NotNull(fetched);
            var local = PlcmServer.LoadLocal();
            Assert.Equal(fetched.Select(p => p.cpmc), local.Select(p => p.cpmc));
            Assert.Contains(local, p => p.cpmc == "短袖T恤" && p.cpdm == "TX01" && p.cmlist.Count == 2);
            Assert.DoesNotContain(local, p => p.cpdm == "FB03");
        }

        [Fact]
        public void DxmLogin_ThenShopIdSync_ListsBranchShops()
        {
            Assert.NotEqual("登录成功", new DLXX { dp = new DPinfo { dxmzh = "dxm_demo", dxmpass = "bad" } }.Login());
            string error;
            Assert.Null(ShopIdSync.Fetch(new HttpHelper(), out error));
            var shops = ShopIdSync.Fetch(DxmLogin().Http, out error);
            Assert.True(shops != null, error);
            Assert.Equal(new[] { "880001", "880002" }, shops.Select(s => s.ShopId).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void VideoUpload_IsFoundByItsId()
        {
            DLXX d = DxmLogin();
            string ck = d.Http.CookieHeaderFor(DxmVideoUploader.UploadUrl);
            Assert.True(DxmCookieStore.Save(ck, d.Http.UserAgentText, d.dp.dpid));
            ck = DxmCookieStore.Load(d.dp.dpid);
            Assert.True(DxmVideoUploader.TestCookie(ck, DxmCookieStore.LoadUa(d.dp.dpid)));
            Assert.False(DxmVideoUploader.TestCookie("dxm_sid=stale", ""));

            string file = Path.GetTempFileName();
            string body = "video-bytes-" + Guid.NewGuid();
            File.WriteAllText(file, body);
            var r = DxmVideoUploader.Upload(file, null, CancellationToken.None, ck, "");
            Assert.True(r.Ok, r.Error);
            Assert.Contains(r.VideoId, r.Url);
            Assert.Equal(body, new HttpHelper().DoGet(r.Url, "", 1, ""));
            Assert.False(DxmVideoUploader.Upload(file, null, CancellationToken.None, "dxm_sid=stale", "").Ok);
            File.Delete(file);
        }
    }
}
