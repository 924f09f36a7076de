/*
 * Covers the start of the program: AppState saving and loading the signed-in user through the
 * static AppApi fields, the remembered account written to a config file and read back in separate
 * application domains, the sign-in form's button handler, the licence refusal raised by OZonForm's
 * constructor, and CZForm's handling of exchange replies. AppApi.CurUid and CurMcode are
 * process-wide, so a value one test sets can still be there in the next test. Form handlers are
 * run by name through FormDriver, and the message boxes they show are collected as text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 客户端;
using static Client.Tests.FormDriver;

namespace Client.Tests
{
    /// <summary>
    /// The start: the sign-in screen, sign-in state, the remembered account's protected config, the licence check,
    /// and points exchange. The server tests need stubs/start-servers.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void AppState_WrittenAtSignIn_IsReadBackIntoAppApi()
        {
            // The current values are kept so the finally block can restore them for the tests that
            // share the static state.
            long uid = AppApi.CurUid;
            string mcode = AppApi.CurMcode;
            try
            {
                AppApi.CurUid = 42;
                AppApi.CurMcode = "MC-42";
                AppState.Save();
                // Clearing the fields between Save and Load shows that Load sets them, rather than
                // the values simply surviving.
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
            // Copies the test assembly's own config, so saving the account changes only the
            // temporary copy.
            File.Copy(typeof(AppState).Assembly.Location + ".config", tmp);
            try
            {
                RunWithConfig(tmp, Remember);
                // The saved file no longer contains the username in plain text, which shows it was
                // stored protected.
                Assert.DoesNotContain("demo-remembered", File.ReadAllText(tmp));
                // The second domain starts with fresh static state, so the name it returns can
                // only have come from the config file.
                Assert.Equal("demo-remembered", RunWithConfig(tmp, ReadRemembered));
            }
            finally
            {
                File.Delete(tmp);
            }
        }

        private static string RunWithConfig(string configFile, CrossAppDomainDelegate body)
        {
            // ConfigurationFile makes the new domain use the copied file as its application
            // config, and ApplicationBase lets it load the same assemblies.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain = AppDomain.CreateDomain("start", null, setup);
            try
            {
                // Remember and ReadRemembered are static methods, so DoCallBack has no target
                // object to send across the domain boundary.
                domain.DoCallBack(body);
                // The body returns its result through the domain's "result" slot. Remember sets
                // nothing, so that call returns null, which the caller ignores.
                return (string)domain.GetData("result");
            }
            finally
            {
                // Unloading in finally discards the domain even when the body throws, so each
                // start begins clean.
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
            // Inside the callback, CurrentDomain is the new domain, which is the one RunWithConfig
            // reads the slot from.
            AppDomain.CurrentDomain.SetData("result", AppSettings.RememberedUsername);
        }

        [Fact]
        public void SignIn_WrongPasswordKeepsTheForm_RightOneOpensTheMainWindowAsTrial()
        {
            using (var f = new LoginForm())
            {
                f.Show();
                Field<TextBox>(f, "zhBox").Text = "demo";
                Field<TextBox>(f, "passBox").Text = "wrong-pass";
                Field<CheckBox>(f, "rememberBox").Checked = false;
                // A wrong password shows exactly one message box with this text and opens no
                // MainForm.
                Assert.Equal(new[] { "密码错误" }, WithDialogs(() => Click(f, "LoginButton_Click")));
                Assert.True(f.Visible);
                Assert.Empty(Application.OpenForms.OfType<MainForm>());

                Field<TextBox>(f, "passBox").Text = "demo123";
                WithDialogs(() => Click(f, "LoginButton_Click"));
                Assert.False(f.Visible);
                // A successful sign-in stores the account's id in AppApi.CurUid before the main
                // window opens.
                Assert.Equal(1, AppApi.CurUid);
                MainForm main = Application.OpenForms.OfType<MainForm>().Single();
                // The main window's status label shows the trial edition for this account.
                Assert.Equal("试用版", Field<ToolStripStatusLabel>(main, "toolStripStatusLabel5").Text);
                main.Hide();   // closing it ends the process
            }
        }

        [Fact]
        public void OzonScreen_StopsAtTheLicenceRefusal()
        {
            string msg;
            // Signs in with this machine's code from LoginForm.GetMcode, as the sign-in screen
            // does.
            User u = Manger.Login("demo", "demo123", LoginForm.GetMcode(), out msg);
            AppApi.CurUid = u.id;   // as the sign-in screen does
            AppApi.CurMcode = u.mcode;
            // The licence check runs in the constructor, so the refusal is thrown before any
            // window exists.
            var ex = Assert.Throws<UnauthorizedAccessException>(() => new OZonForm());
            Assert.StartsWith("未授权", ex.Message);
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
                // Exchange returns null for the server's reply to an unknown code, and the event
                // is not raised and sfdq stays false.
                Assert.Null(form.Exchange(Manger.CDK("ANY-CODE", user)));
                Assert.Empty(raised);
                Assert.False(user.sfdq);

                // A hand-built accepted reply carrying the day count under AppConfig.CdkField.Day;
                // Exchange returns the new display value, raises it once and stores it in
                // viptmshow.
                string val = form.Exchange("{\"status\":\"ok\",\"" + AppConfig.CdkField.Day + "\":30}");
                Assert.Equal(new[] { val }, raised);
                Assert.Equal(val, user.viptmshow);
            }
        }
    }
}
