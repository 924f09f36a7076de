using System;
using System.Diagnostics;
using System.IO;

namespace 客户端
{
    internal static class AppGuard
    {
        /// <summary>
        /// Serializes appends so that lines written by different threads never interleave within
        /// the log file.
        /// </summary>
        private static readonly object LogLock = new object();
        private static string LogPath => Path.Combine(AppPaths.Root, "error.log");

        /// <summary>本进程内是否曾检测到文件损坏/缺失</summary>
        public static bool CorruptionDetected { get; private set; }

        /// <summary>
        /// Appends one timestamped line, adding the exception text when one is given. Any failure
        /// inside is swallowed, so logging never throws back to the caller.
        /// </summary>
        public static void Log(string message, Exception ex = null)
        {
            try
            {
                var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                           + " | " + message
                           + (ex == null ? "" : " | " + ex);

                lock (LogLock)
                {
                    File.AppendAllText(LogPath, line + Environment.NewLine);
                }

                Debug.WriteLine(line);
            }
            catch
            {
                // 记录日志失败也不要连锁崩溃
            }
        }

        public static void InitializeGlobalHandlers()
        {
           
        }

        /// <summary>
        /// Only this method sets the flag, and only to true, so it stays raised for the rest of the
        /// process.
        /// </summary>
        public static void NoteCorruption(string detail)
        {
            CorruptionDetected = true;
            Log("[文件损坏检测] " + detail);
        }
    }
}
