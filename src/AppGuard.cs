/*
 * Turns exceptions into a short user-facing message plus a log entry. Warn always logs first.
 * Unless Silent is set, it then applies a cooldown per key: the same action, exception type and
 * message prefix shows a message box at most once every 60 seconds, while every occurrence is
 * still counted. Log and Explain both unwrap wrapper exceptions through Root, so the message and
 * the log entry name the underlying error. Records that carry an exception go to the error log
 * next to the executable, while calls without one go to an operation log under the logs folder.
 * Each log file is rolled over once it passes 2 MB.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// AppGuard —— 全局异常卫兵
    /// -----------------------------------------------------------------------------
    /// 公司规定：
    ///   1. 任何未捕获的异常，必须以"中文说明"提供给用户看，
    ///      绝不能把框架原始 ex.Message（多为英文）甩到用户脸上。
    ///   2. 完整原始信息必须写进本地日志文件（程序根目录下），出 bug 好倒查。
    ///   3. 不要弹冗长堆栈 / 英文框给客户 —— 客服只需要知道"哪里出了什么错"。
    ///
    /// 这个类只做一件事：把一个 Exception 变成"中文信息 + 已落盘"。
    /// 窗体/方法要接入，只需在 catch 内调用 AppGuard.Warn(...)。
    /// </summary>
    public static partial class AppGuard
    {
        /// <summary>
        /// 静音开关：窗口关闭时先置 Silent = true，让卫兵从此不再弹窗、只静默落日志。
        /// 日志仍照常落盘，出 bug 可查。
        /// </summary>
        public static bool Silent
        {
            get { return _silent; }
            set { _silent = value; }
        }
        /// <summary>
        /// Warn checks this only after logging, so setting it stops the message boxes but never the
        /// log entries.
        /// </summary>
        private static bool _silent = false;

        /// <summary>
        /// 错误信息弹窗节流：统一冷却 1 分钟。
        /// 1 分钟内重复发生的同类错误不再弹窗，
        /// 再次弹窗时带上"本次运行期间已发生 N 次"的小尾注，方便判断误报规模。
        /// </summary>
        private const int ErrWarnCooldownSeconds = 60;

        /// <summary>
        /// 错误弹窗节流缓存 —— key: "动作名 + 异常类型 + 异常消息前 80 字符"，
        /// value: 上次真正弹窗的时间。线程安全（多个窗体可能同时报错）。
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, DateTime> s_lastWarnTime =
            new System.Collections.Generic.Dictionary<string, DateTime>(StringComparer.Ordinal);

        /// <summary>本次运行中每个 key 发生的次数（弹窗时附带显示）。</summary>
        private static readonly System.Collections.Generic.Dictionary<string, int> s_suppressCount =
            new System.Collections.Generic.Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>
        /// One lock guards both dictionaries, so the count increment and the cooldown check for a
        /// key happen as a single step when several threads report at once.
        /// </summary>
        private static readonly object WarnLock = new object();

        // 错误日志路径
        public static string LogPath
        {
            get
            {
                // If combining the path fails, the bare file name is returned, and it then
                // resolves against the current working directory.
                try { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ErrorLogFile); }
                catch { return ErrorLogFile; }
            }
        }

        // 操作记录 log（写到 logs 目录）
        public static string OpLogPath
        {
            get
            {
                try
                {
                    // The operation log sits in the logs subfolder. This getter does not create
                    // that folder; Log creates it when needed.
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        AppPaths.LogsSub, OpLogFile);
                }
                catch { return OpLogFile; }
            }
        }

        // ============================================================
        // 公开 API
        // ============================================================

        /// <summary>
        /// 弹中文警告窗，并把原始异常完整写进日志。
        /// </summary>
        public static void Warn(IWin32Window owner, string action, Exception ex)
        {
            // 1. 先把原始信息落盘（即便后面弹窗失败也能留证）
            try { Log(action, ex); } catch { }

            // 若已判定窗口正在关闭（Silent=true），哪怕别的工作线程的回调仍把异常甩过来，
            // 卫兵也只静默落日志、绝不弹窗 —— 这样关闭瞬间不会再有弹窗冒出来。
            if (Silent)
            {
                // Returning before the throttle also means that errors reported while Silent is
                // set are not counted.
                return;
            }

            // 2. 节流判定（锁内取值，锁外才准备弹窗文案，避免锁竞争太久）
            try
            {
                // The key is built from the exception as passed, not from its unwrapped root, so
                // one cause under different wrappers gets separate cooldowns.
                string key = BuildWarnKey(action, ex);

                int repeatCount;
                bool shouldShow;
                lock (WarnLock)
                {
                    // A key seen for the first time starts at zero, so the increment below makes
                    // it one.
                    if (!s_suppressCount.ContainsKey(key)) s_suppressCount[key] = 0;
                    // The count rises on every call, whether or not a box is shown, so it is the
                    // total for the run rather than the number suppressed.
                    s_suppressCount[key] = s_suppressCount[key] + 1;
                    repeatCount = s_suppressCount[key];

                    DateTime last;
                    // A box is shown when the key has never been shown, or when 60 seconds have
                    // passed since the last shown box. For example, errors at 0 s, 20 s and 65 s
                    // show boxes at 0 s and 65 s, and the box at 65 s reports 3 occurrences.
                    shouldShow = !s_lastWarnTime.TryGetValue(key, out last)
                                 || (DateTime.Now - last).TotalSeconds >= ErrWarnCooldownSeconds;
                    // Only a shown box resets the timer, so an error that repeats every 20 s still
                    // produces one box per minute.
                    if (shouldShow) s_lastWarnTime[key] = DateTime.Now;
                }

                // 同一个错误 1 分钟内不重复弹窗（仍然已经把日志落盘，
                // 操作员如果想查可去 logs 目录看）
                if (!shouldShow)
                {
                    return;
                }

                string userMsg = Explain(ex, action);
                // The note is left off the first box, where a count of one would add nothing.
                if (repeatCount > 1)
                {
                    userMsg += "\n\n（本次运行期间这个错误已发生 " + repeatCount.ToString()
                             + " 次，1 分钟内仅提示一次。）";
                }
                // The title comes from BuildWarnTitle, so a long action name is shortened there.
                MessageBox.Show(owner, userMsg, BuildWarnTitle(action),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
                // 万一连 MessageBox 都挂了，最后再退一次（这种情况极少见）
                try { MessageBox.Show(Explain(ex, action), "Warn"); } catch { }
            }
        }

        /// <summary>
        /// 把异常转成"给用户看的中文说明"。
        /// 不含堆栈，只管销售/客服能看懂。
        /// </summary>
        public static string Explain(Exception ex, string action)
        {
            StringBuilder sb = new StringBuilder();

            // A null or empty action is replaced by Act before the failure text is appended.
            sb.AppendLine((string.IsNullOrEmpty(action) ? Act : action) + ExplFail);
            // 剥掉 TypeInitializationException / TargetInvocationException 等嵌套包装外壳，
            // 还原真实根因。这样弹窗里的"错误信息"是真实异常，而不是包装外壳。
            Exception real = Root(ex);
            // The message line is left out when ex is null or the root message is empty, so only
            // the header and the log hint remain.
            if (real != null && !string.IsNullOrEmpty(real.Message))
            {
                sb.AppendLine();
                sb.AppendLine(real.Message);
            }
            sb.AppendLine();
            // Ends with the full error-log path, so the user can find the detailed entry.
            sb.AppendLine(ExplHelp + LogPath + Tip);
            return sb.ToString();
        }

        /// <summary>
        /// 把原始异常（含完整 Message + StackTrace）落盘到日志文件。
        /// 如果写日志失败，就退化写到系统临时目录。
        /// </summary>
        public static void Log(string action, Exception ex = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Every record, with or without an exception, starts with a timestamp and the
                // action.
                sb.AppendLine(LogTimeLabel + DateTime.Now.ToString(TimeFmt)
                            + LogActionLabel + action);
                // 记录真实根因的 Message + StackTrace（剥掉 TargetInvocationException / TypeInitializationException
                // 等包装外壳），让日志里直接就是可定位的真实异常。
                Exception real = Root(ex);
                // Without an exception, only the header and a blank line are written, which is the
                // form an operation record takes.
                if (real != null)
                {
                    sb.AppendLine(real.GetType().FullName + LogCol + real.Message);
                    if (!string.IsNullOrEmpty(real.StackTrace))
                    {
                        sb.AppendLine(real.StackTrace);
                    }
                }
                sb.AppendLine();

                // 无异常对象（纯操作记录）写另一份日志
                bool isErr = (Root(ex) != null);
                // Root returns null only when ex is null, so any exception selects the error log
                // and a plain record selects the operation log.
                string logPath = isErr ? LogPath : OpLogPath;

                // 日志文件超 2MB 时改名归档后重建（防止长时间运行日志文件无限增长）
                try
                {
                    // 操作日志所在目录不存在时先创建
                    if (!isErr)
                    {
                        // Only the operation log needs its folder created here, because the error
                        // log sits directly in the base directory.
                        string dir = Path.GetDirectoryName(logPath);
                        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                            Directory.CreateDirectory(dir);
                    }

                    FileInfo fi = new FileInfo(logPath);
                    // Above 2 MB (2,097,152 bytes), the current file is renamed with the LogArch
                    // suffix, replacing any earlier archive. At most one archive per log is kept,
                    // and the append below starts a new file.
                    if (fi.Exists && fi.Length > 2L * 1024 * 1024)
                    {
                        string archive = logPath + LogArch;
                        if (File.Exists(archive)) File.Delete(archive);
                        // A failure while rotating is swallowed by the catch below, so the entry
                        // is still appended to the existing file.
                        File.Move(logPath, archive);
                    }
                }
                catch { }

                // LogLock serialises appends from threads within this process.
                lock (LogLock)
                {
                    File.AppendAllText(logPath, sb.ToString(), Encoding.UTF8);
                }
            }
            catch
            {
                // 终极退路：写到系统临时目录
                try
                {
                    // The fallback writes one line with the outer exception's message and no stack
                    // trace. If this write fails too, the entry is dropped without any report.
                    File.AppendAllText(
                        Path.Combine(Path.GetTempPath(), FallbackLogFile),
                        DateTime.Now.ToString(TimeFmt) + FmtSep + action + FmtSep + (ex == null ? "" : ex.Message) + FmtEnd,
                        Encoding.UTF8);
                }
                catch { }
            }
        }

        // ============================================================
        // 内部辅助
        // ============================================================

        /// <summary>
        /// 剥掉反射/类型初始化等包装外壳
        /// （AggregateException、TargetInvocationException、TypeInitializationException 等），
        /// 返回真正的根因异常。任何层级有 InnerException 就剥一层，最多 8 层，
        /// 避免极端链条死循环。
        /// </summary>
        private static Exception Root(Exception e)
        {
            // For example, a TargetInvocationException wrapping a TypeInitializationException that
            // wraps an IOException is unwrapped twice, ending at the IOException.
            Exception cur = e;
            int guard = 0;
            // At most 8 layers are unwrapped, so even a cyclic chain ends.
            while (cur != null && guard++ < 8)
            {
                Exception next = null;
                // Only the first inner exception of an AggregateException is followed, and its
                // siblings are not reported.
                if (cur is AggregateException && ((AggregateException)cur).InnerExceptions.Count > 0)
                    next = ((AggregateException)cur).InnerExceptions[0];
                else if (cur is System.Reflection.TargetInvocationException && cur.InnerException != null)
                    next = cur.InnerException;
                else if (cur.InnerException != null)
                {
                    // 其它有 Inner 的情况：若外链的 Message 明显是"调用目标异常"之类的包装外壳，也剥一层
                    if (cur.Message == null
                      || cur.Message.IndexOf(InvocationMarker, StringComparison.OrdinalIgnoreCase) >= 0
                      || cur is System.TypeInitializationException)
                        next = cur.InnerException;
                }
                // The loop stops when no rule applies. For example, an ordinary exception whose
                // message lacks InvocationMarker is kept even if it has an inner exception.
                if (next == null || next == cur) break;
                cur = next;
            }
            // cur can be null only when e was null, so null input returns null.
            return cur ?? e;
        }

        /// <summary>
        /// 节流键：动作名 + 异常类型 + 异常消息前 80 字符。
        /// </summary>
        private static string BuildWarnKey(string action, Exception ex)
        {
            // A null exception gets the NullExceptionType name in place of a type name, so it
            // still forms a stable key.
            string typeName = (ex == null) ? NullExceptionType : ex.GetType().Name;
            string msg      = (ex == null) ? "" : (ex.Message ?? "");
            // Messages are cut to 80 characters, so two messages that agree in their first 80
            // characters share one cooldown.
            if (msg.Length > 80) msg = msg.Substring(0, 80);
            return action + WarnKeySep + typeName + WarnKeySep + msg;
        }

        /// <summary>弹窗标题：动作描述（最多 24 字符）+ 标题后缀。</summary>
        private static string BuildWarnTitle(string action)
        {
            // Without an action there is no name to shorten, so the plain caption is used.
            if (string.IsNullOrEmpty(action)) return "Warn";
            // Action names longer than 24 characters are cut before TitleFail is appended.
            if (action.Length > 24) action = action.Substring(0, 24);
            return action + TitleFail;
        }
    }
}
