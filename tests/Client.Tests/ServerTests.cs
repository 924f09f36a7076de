/*
 * Signs in through Manger against the running servers and checks two things: password changes, and
 * the platform list PlcmServer fetches and stores locally. Any password a test changes is restored
 * in finally, so the accounts stay as they were.
 */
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
        /// <summary>
        /// When login returns null, the assertion fails and shows the server's message.
        /// </summary>
        private static User SignIn(string zh, string pass)
        {
            string msg;
            User u = Manger.Login(zh, pass, "test-mcode", out msg);
            Assert.True(u != null, msg);
            return u;
        }

        [Fact]
        public void ChangePass_NewPasswordSignsIn_OldRefused()
        {
            User u = SignIn("demo2", "demo456");
            // A wrong old password is refused and changes nothing, so the next call still uses
            // demo456.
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
                // The original password is restored even after a failed assertion, so later runs
                // can still sign in.
                Manger.ChangePass("demo456new", "demo456", u);
            }
        }

        [Fact]
        public void PlcmFetch_ThenLoadLocal_GivesEnabledPlatforms()
        {
            User u = SignIn("demo", "demo123");
            var fetched = PlcmServer.Fetch(u.id, u.mcode);
            Assert.NotNull(fetched);
            var local = PlcmServer.LoadLocal();
            // LoadLocal returns the same product names, in the same order, as the fetch just
            // stored.
            Assert.Equal(fetched.Select(p => p.cpmc), local.Select(p => p.cpmc));
            Assert.Contains(local, p => p.cpmc == "短袖T恤" && p.cpdm == "TX01" && p.cmlist.Count == 2);
            // The product with code FB03 must not appear in the local list.
            Assert.DoesNotContain(local, p => p.cpdm == "FB03");
        }
    }
}
