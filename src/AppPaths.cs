/*
 * Builds every data and log path from the executable's startup folder plus fixed subfolder names.
 * Root is read on each access, and the other properties combine it with the constants each time,
 * so no path is cached. EnsureDirs creates the logs, data and data/dblogs folders. It does not
 * create the config or state files themselves.
 */
using System.IO;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// 全局路径服务
    /// 日志、数据库日志、客户端 state 与配置文件统一以程序所在根目录 + 子目录为主
    /// </summary>
    public static partial class AppPaths
    {
        // 子目录与文件名
        public const string LogsSub = "logs";
        public const string DataSub = "data";
        public const string DbSub = "dblogs";
        public const string ConfigName = "config.ini";
        public const string StateFileName = "state.json";

        /// <summary>程序运行根目录（无斜杠结尾）</summary>
        public static string Root
        {
            // StartupPath has no trailing separator, and Path.Combine handles joining either way.
            get { return System.Windows.Forms.Application.StartupPath; }
        }

        /// <summary>主日志目录</summary>
        public static string Logs
        {
            get { return Path.Combine(Root, LogsSub); }
        }

        /// <summary>数据库类日志目录（位于数据目录下）</summary>
        public static string DbLogs
        {
            // This folder is nested under data, so it depends on the data folder existing.
            get { return Path.Combine(Root, DataSub, DbSub); }
        }

        /// <summary>配置文件（与 exe 放同一目录）</summary>
        public static string ConfigFile
        {
            get { return Path.Combine(Root, ConfigName); }
        }

        /// <summary>客户端 state 文件（位于数据目录下）</summary>
        public static string StateFile
        {
            get { return Path.Combine(Root, DataSub, StateFileName); }
        }

        /// <summary>确保所有目录存在（启动时统一调用，之后路径永远指向正确位置）</summary>
        public static void EnsureDirs()
        {
            // logs + data（DbLogs 是其子目录，同样保证）
            foreach (string d in new[] { Logs, Path.Combine(Root, DataSub), DbLogs })
            {
                // Folders that already exist are skipped. CreateDirectory also builds missing
                // parents, and errors such as denied access reach the caller.
                if (!Directory.Exists(d))
                    System.IO.Directory.CreateDirectory(d);
            }
        }
    }
}
