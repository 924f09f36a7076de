using System.Drawing;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// 静态类：让 .exe 自带的应用程序图标成为所有窗体的图标。
    /// 逻辑：从自身可执行文件提取关联图标，订阅 Application.Idle 事件，在程序空闲时
    /// 将该图标赋给图标与之不同的已打开窗体。最终效果等同于 Alt+Tab 中显示的 exe 图标。
    /// </summary>
    static class DefaultFormIcon
    {
        private static Icon _icon;          // 从 exe 提取的关联图标
        private static bool _initialized;   // 是否已初始化，防止重复初始化

        /// <summary>
        /// 初始化默认窗体图标（在入口方法中调用一次即可）。
        /// 提取 exe 关联图标后订阅 Application.Idle，在空闲时给窗体赋图标。
        /// </summary>
        public static void Init()
        {
            // 已初始化则跳过，避免重复订阅 Idle 事件
            if (_initialized)
            {
                return;
            }
            // The flag is set before extraction, so a failed extraction is not retried and Idle
            // gets at most one handler.
            _initialized = true;

            try
            {
                // 从 exe 文件提取关联图标（与 Alt+Tab 显示的 exe 图标一致）
                _icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch
            {
                // 提取异常静默忽略，避免影响正常启动
                _icon = null;
            }

            if (_icon == null)
            {
                return;
            }

            // 程序空闲时给窗体赋图标
            Application.Idle += delegate { Apply(); };
        }

        /// <summary>
        /// 把所有已打开窗体的图标设为 exe 关联图标。
        /// 仅当窗体当前图标与该图标不是同一对象时才赋值。
        /// </summary>
        public static void Apply()
        {
            if (_icon == null)
            {
                return;
            }

            try
            {
                foreach (Form f in Application.OpenForms)
                {
                    // This is a reference comparison, so a form that already holds this same Icon
                    // object is skipped on repeated passes.
                    if (f != null && !f.IsDisposed && f.Icon != _icon)
                    {
                        f.Icon = _icon;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
