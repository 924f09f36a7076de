/*
 * Supplies the partial AppGuard class with one shared lock object, the log file names, the fixed
 * text pieces used in log lines and error dialogs, and a process-wide flag for reported file
 * damage. NoteCorruption raises that flag and then passes the detail, with a fixed prefix, to Log.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace 客户端
{
    public static partial class AppGuard
    {
        /// <summary>
        /// One static readonly instance, so all code that locks on it contends for the same lock.
        /// </summary>
        private static readonly object LogLock = new object();

        // 日志文件名与日志、弹窗里的固定文字
        private const string ErrorLogFile = "error.log";
        private const string OpLogFile = "operation.log";
        private const string Act = "操作";
        private const string ExplFail = "失败。";
        private const string ExplHelp = "详细信息已记录在日志：";
        private const string Tip = "，如需帮助请把该文件发给客服。";
        private const string LogTimeLabel = "时间：";
        private const string TimeFmt = "yyyy-MM-dd HH:mm:ss.fff";
        private const string LogActionLabel = " | 动作：";
        private const string LogCol = "：";
        private const string LogArch = ".old";
        private const string FallbackLogFile = "client_error.log";
        private const string FmtSep = " | ";
        private const string FmtEnd = "\r\n";
        // 包装外壳异常消息里的标志词（"调用的目标发生了异常" / "target of an invocation"）
        private const string InvocationMarker = "invocation";
        private const string NullExceptionType = "null";
        private const string WarnKeySep = "|";
        private const string TitleFail = " - 出错了";

        /// <summary>本进程内是否曾检测到文件损坏/缺失</summary>
        public static bool CorruptionDetected { get; private set; }

        public static void InitializeGlobalHandlers()
        {
           
        }

        public static void NoteCorruption(string detail)
        {
            // The setter is private and this is the only assignment, so once true the flag stays
            // true for the process; it is set before logging, so it holds even if Log throws.
            CorruptionDetected = true;
            Log("[文件损坏检测] " + detail);
        }
    }
}
