using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// 登录窗体：账号、密码（掩码）、记住密码、登录按钮。
    /// 逻辑：启动时从 AppSettings 填入记住的账号密码；登录经 Manger.Login 发给后端，
    /// 成功后设置 AppApi 的 uid/机器码、写 AppState、打开主窗体并隐藏自己（本窗体持有消息循环，
    /// 主窗体关闭时结束进程）。
    /// </summary>
    public class LoginForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label zhLabel;
        private TextBox zhBox;
        private Label passLabel;
        private TextBox passBox;
        private CheckBox rememberBox;
        private Button loginButton;

        public LoginForm()
        {
            components = null;
            InitializeComponent();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                zhBox.Text = AppSettings.RememberedUsername;
                passBox.Text = AppSettings.RememberedPassword;
                rememberBox.Checked = zhBox.Text.Length > 0;
            }
            catch (Exception ex)
            {
                // A config file that cannot be read leaves the boxes empty.
                AppGuard.Log("读取记住的账号", ex);
            }
        }

        /// <summary>
        /// Empty account or password is refused before anything is sent. A refusal shows the
        /// server's message and the form stays.
        /// </summary>
        private void LoginButton_Click(object sender, EventArgs e)
        {
            string zh = zhBox.Text.Trim();
            string pass = passBox.Text;
            if (zh.Length == 0)
            {
                MessageBox.Show("请输入账号！", "提示");
                return;
            }
            if (pass.Length == 0)
            {
                MessageBox.Show("请输入密码！", "提示");
                return;
            }
            string mcode = GetMcode();
            string msg;
            loginButton.Enabled = false;
            User user;
            try
            {
                user = Manger.Login(zh, pass, mcode, out msg);
            }
            finally
            {
                loginButton.Enabled = true;
            }
            if (user == null)
            {
                MessageBox.Show(string.IsNullOrEmpty(msg) ? "登录失败！" : msg, "登录失败");
                return;
            }
            if (string.IsNullOrEmpty(user.mcode)) user.mcode = mcode;
            AppApi.CurUid = user.id;
            AppApi.CurMcode = user.mcode;
            try
            {
                if (rememberBox.Checked)
                {
                    AppSettings.RememberedUsername = zh;
                    AppSettings.RememberedPassword = pass;
                    AppSettings.Save();
                }
                else if (AppSettings.RememberedUsername.Length > 0)
                {
                    // Unticking the box forgets what an earlier sign-in remembered.
                    AppSettings.RememberedUsername = "";
                    AppSettings.RememberedPassword = "";
                    AppSettings.Save();
                }
            }
            catch (Exception ex)
            {
                AppGuard.Log("保存记住的账号", ex);
            }
            try
            {
                AppState.Save();
            }
            catch (Exception ex)
            {
                AppGuard.Log("保存客户端状态", ex);
            }
            MainForm main = new MainForm { user = user };
            main.Show();
            this.Hide();
        }

        /// <summary>
        /// 本机机器码：机器名与各网卡物理地址（排序后）的 MD5，32 位大写十六进制。
        /// 只用 Mono 下可用的 API（不用 WMI）。
        /// </summary>
        public static string GetMcode()
        {
            List<string> parts = new List<string>();
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    string mac = ni.GetPhysicalAddress().ToString();
                    if (mac.Length > 0 && mac.Trim('0').Length > 0 && !parts.Contains(mac)) parts.Add(mac);
                }
            }
            catch (Exception ex)
            {
                AppGuard.Log("读取网卡地址", ex);
            }
            parts.Sort(StringComparer.Ordinal);
            parts.Insert(0, Environment.MachineName);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", parts.ToArray())));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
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
            zhLabel = new Label();
            zhBox = new TextBox();
            passLabel = new Label();
            passBox = new TextBox();
            rememberBox = new CheckBox();
            loginButton = new Button();
            SuspendLayout();
            zhLabel.AutoSize = true;
            zhLabel.Location = new Point(50, 40);
            zhLabel.Name = "zhLabel";
            zhLabel.Size = new Size(41, 12);
            zhLabel.Text = "账号：";
            zhBox.Location = new Point(100, 36);
            zhBox.Name = "zhBox";
            zhBox.Size = new Size(170, 21);
            zhBox.TabIndex = 0;
            passLabel.AutoSize = true;
            passLabel.Location = new Point(50, 78);
            passLabel.Name = "passLabel";
            passLabel.Size = new Size(41, 12);
            passLabel.Text = "密码：";
            passBox.Location = new Point(100, 74);
            passBox.Name = "passBox";
            passBox.Size = new Size(170, 21);
            passBox.TabIndex = 1;
            passBox.PasswordChar = '*';
            rememberBox.AutoSize = true;
            rememberBox.Location = new Point(100, 110);
            rememberBox.Name = "rememberBox";
            rememberBox.Size = new Size(72, 16);
            rememberBox.TabIndex = 2;
            rememberBox.Text = "记住密码";
            loginButton.Location = new Point(100, 140);
            loginButton.Name = "loginButton";
            loginButton.Size = new Size(170, 30);
            loginButton.TabIndex = 3;
            loginButton.Text = "登 录";
            loginButton.Click += new EventHandler(LoginButton_Click);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(340, 200);
            Controls.Add(zhLabel);
            Controls.Add(zhBox);
            Controls.Add(passLabel);
            Controls.Add(passBox);
            Controls.Add(rememberBox);
            Controls.Add(loginButton);
            AcceptButton = loginButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "LoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "萤火虫POD运营管家 - 登录";
            Load += new EventHandler(LoginForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
