/*
 * Starts the WinForms client. It first installs an assembly resolver that loads a fixed set of
 * names from the application folder. It then runs start-up setup for config, folders and saved
 * state, and installs handlers that log unhandled errors. Finally it shows the login form on the
 * UI thread. The resolver is hooked before any other step, so later calls that need those
 * assemblies can find them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace A
{
    internal static class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                try
                {
                    var name = new AssemblyName(args.Name).Name;
                    // Only the six names from AppText are looked up. Any other name falls through
                    // to null, so the runtime's normal load failure applies.
                    if (name == 客户端.AppText.ResolvableName1() || name == 客户端.AppText.ResolvableName2()
                        || name == 客户端.AppText.ResolvableName3() || name == 客户端.AppText.ResolvableName4()
                        || name == 客户端.AppText.ResolvableName5() || name == 客户端.AppText.ResolvableName6())
                    {
                        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + 客户端.AppText.DllExtension());
                        // A missing file also returns null, and any exception from parsing the
                        // name or loading the file is swallowed with the same result.
                        if (File.Exists(path)) return Assembly.LoadFrom(path);
                    }
                }
                catch { }
                return null;
            };
            客户端.AppConfig.Guard();
            客户端.AppPaths.EnsureDirs();
            // A failure here is swallowed so start-up continues.
            try { D.B(); } catch { }
            客户端.AppState.Load();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try { C.A(); } catch { }
            // CatchException sends UI-thread exceptions to the ThreadException handler below
            // instead of ending the process. The mode has to be set before any control is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, args) =>
            {
                客户端.AppGuard.Log(客户端.AppText.ThreadExceptionTag(), args.Exception);
                MessageBox.Show(客户端.AppText.UnhandledErrorPrefix() + args.Exception.Message + 客户端.AppText.UnhandledErrorSuffix(),
                    客户端.AppText.ErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            };
            // Exceptions from other threads are only logged here. ExceptionObject may not be an
            // Exception, in which case Log receives null.
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                客户端.AppGuard.Log(客户端.AppText.UnhandledExceptionTag(), args.ExceptionObject as Exception);
            };
            e.A();
            客户端.DefaultFormIcon.Init();
            Application.Run(new 客户端.LoginForm());
        }
    }
}
