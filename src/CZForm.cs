/*
 * Lets the user redeem a code for the account in user. The button click trims the code, sends it
 * with Manger.CDK and passes the reply to Exchange. Exchange normalizes the reply; when there is a
 * result, it updates user and raises DataUpdated, and then the label shows the result. A reply
 * with no result goes to ReplyMsg, which turns it into a readable message. user must be set before
 * the form loads, because the Load handler reads it once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// 积分兑换窗体：输入兑换码，经 Manger.CDK 发给后端兑换。
    /// 回复经 AppApi.NormalizeCdkReply 归一化：有结果时经 DataUpdated 通知主窗体并更新 user，
    /// 否则显示回复里的提示。
    /// </summary>
    public class CZForm : Form
    {
        /// <summary>
        /// Assigned by MainForm after construction, before Show.
        /// </summary>
        public User user;

        public event Action<string> DataUpdated;

        private System.ComponentModel.IContainer components;
        private Label accountLabel;
        private Label accountValueLabel;
        private Label codeLabel;
        private TextBox codeBox;
        private Button exchangeButton;
        private Label resultLabel;

        public CZForm()
        {
            user = null;
            components = null;
            InitializeComponent();
        }

        private void CZForm_Load(object sender, EventArgs e)
        {
            // This is read at Load rather than in the constructor, because user is assigned only
            // after construction.
            accountValueLabel.Text = user == null ? "%" : user.zh;
        }

        private void ExchangeButton_Click(object sender, EventArgs e)
        {
            string code = codeBox.Text.Trim();
            if (code.Length == 0)
            {
                MessageBox.Show("请输入兑换码！", "提示");
                return;
            }
            // The call runs inside the click handler, so the window waits until the reply returns.
            string raw = Manger.CDK(code, user);
            string val = Exchange(raw);
            if (val != null)
            {
                resultLabel.Text = "兑换成功：" + val;
            }
            else
            {
                string msg = ReplyMsg(raw);
                resultLabel.Text = "兑换失败：" + msg;
                MessageBox.Show(msg, "兑换失败");
            }
        }

        /// <summary>
        /// 处理兑换回复：归一化后的结果不为 null 时更新 user 并触发 DataUpdated，返回该结果。
        /// </summary>
        public string Exchange(string raw)
        {
            string val = AppApi.NormalizeCdkReply(raw);
            if (val == null) return null;
            // user is changed before DataUpdated fires, so handlers already see the updated sfdq
            // and viptmshow.
            if (user != null)
            {
                user.sfdq = true;
                user.viptmshow = val;
            }
            if (DataUpdated != null) DataUpdated(val);
            return val;
        }

        /// <summary>
        /// 回复里的提示：JSON 的 msg 字段；不是 JSON 时原样返回；空回复按网络失败提示。
        /// </summary>
        private static string ReplyMsg(string raw)
        {
            if (string.IsNullOrEmpty(raw)) return "网络连接失败，请稍后再试";
            try
            {
                // For example, {"msg":"已使用"} gives 已使用, while {"code":1} has no msg and falls
                // through to the raw text; plain text or a JSON array makes Parse throw and also
                // gives the raw text.
                JObject j = JObject.Parse(raw);
                string msg = (string)j["msg"];
                if (!string.IsNullOrEmpty(msg)) return msg;
            }
            catch { }
            return raw;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            accountLabel = new Label();
            accountValueLabel = new Label();
            codeLabel = new Label();
            codeBox = new TextBox();
            exchangeButton = new Button();
            resultLabel = new Label();
            SuspendLayout();
            accountLabel.AutoSize = true;
            accountLabel.Location = new Point(40, 30);
            accountLabel.Name = "accountLabel";
            accountLabel.Text = "当前账号：";
            accountValueLabel.AutoSize = true;
            accountValueLabel.Location = new Point(110, 30);
            accountValueLabel.Name = "accountValueLabel";
            accountValueLabel.Text = "-";
            codeLabel.AutoSize = true;
            codeLabel.Location = new Point(40, 66);
            codeLabel.Name = "codeLabel";
            codeLabel.Text = "兑换码：";
            codeBox.Location = new Point(110, 62);
            codeBox.Name = "codeBox";
            codeBox.Size = new Size(200, 21);
            codeBox.TabIndex = 0;
            exchangeButton.Location = new Point(110, 100);
            exchangeButton.Name = "exchangeButton";
            exchangeButton.Size = new Size(100, 28);
            exchangeButton.TabIndex = 1;
            exchangeButton.Text = "兑 换";
            exchangeButton.Click += new EventHandler(ExchangeButton_Click);
            resultLabel.AutoSize = true;
            resultLabel.Location = new Point(40, 145);
            resultLabel.Name = "resultLabel";
            resultLabel.Text = "";
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(380, 190);
            Controls.Add(accountLabel);
            Controls.Add(accountValueLabel);
            Controls.Add(codeLabel);
            Controls.Add(codeBox);
            Controls.Add(exchangeButton);
            Controls.Add(resultLabel);
            AcceptButton = exchangeButton;
            Name = "CZForm";
            Text = "积分兑换";
            Load += new EventHandler(CZForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
