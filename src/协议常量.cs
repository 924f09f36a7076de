/*
 * Holds the strings that LMWebForm and its hosted page both rely on: message keys, command values,
 * boot script pieces, message prefixes, and the folder, virtual host and file name the page is
 * served from.
 */
namespace 客户端
{
    /// <summary>
    /// LMWebForm 与其网页之间的约定：消息键、命令值、启动脚本，以及网页所在的虚拟主机与文件。
    /// 命令与键的取值以 LMWebForm.WebHtml 的脚本为准（post({cmd:..., data:...})、window.__LM_DATA__、window.__LM_BOOT__）。
    /// </summary>
    public static class 协议常量
    {
        public const string LMWebForm_Text = "类目模板编辑";
        public const string WebCmdKey = "cmd";
        public const string WebDataKey = "data";
        public const string WebCmdApply = "apply";
        public const string WebCmdApplySave = "apply_save";
        public const string WebCmdCancel = "cancel";
        public const string WebValEmpty = "";
        public const string WebValEmptyObj = "{}";
        /// <summary>
        /// The prefix ends with "=" and WebBootCall starts with ";", so a JSON value placed between
        /// them forms a script that assigns the data and then boots the page.
        /// </summary>
        public const string WebFormBootPrefix = "window.__LM_DATA__=";
        public const string WebBootCall = ";window.__LM_BOOT__();";
        public const string WebApplyDone = "已应用到模板。";
        public const string WebDataParseError = "网页数据处理失败：";
        public const string WebInitFailPrefix = "网页编辑器初始化失败：";
        public const string WebUserDataDir = "webview2";
        public const string WebFormDir = "lmweb";
        public const string WebFormHost = "lmweb.local";
        public const string WebFormFileName = "index.html";
        /// <summary>
        /// This is built at compile time from the host and file name, so changing either one
        /// changes the address.
        /// </summary>
        public const string WebFormUrl = "https://" + WebFormHost + "/" + WebFormFileName;
        /// <summary>
        /// A const can only come from another const, so LMWebForm.WebHtml must stay a const string.
        /// </summary>
        public const string WebFormContent = LMWebForm.WebHtml;
    }
}
