using System;
using System.Net.Sockets;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.AccessControl;
using 客户端;

namespace 客户端
{
    public class MainForm : Form
    {
        public User user;
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel alongsideInfoToolStripStatusLabel3;
        private ToolStripMenuItem littlePwideToolStripMenuItem;
        private ToolStripMenuItem littlePwideToolStripMenuItem1;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripMenuItem vipToolStripMenuItem;
        private ToolStripMenuItem plcmVfToolStripMenuItem;
        private ToolStripMenuItem plcmTffaToolStripMenuItem;
        private ToolStripMenuItem loginOffToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripMenuItem userToolStripMenuItem;
        private ToolStripMenuItem hongbaoMallToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        [DllImport("OCR.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OCR(byte[] 图片指针, int 图片长度, IntPtr 返回指针);
        [DllImport("OCR.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int INIT(char[] 运行目录, int GPUID, int RPC);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainForm()
        {
            user = null;
            components = null;
            InitializeComponent();
            this.Text = "萤火虫POD运营管家";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            toolStripStatusLabel2.Text = user == null ? "%" : user.zh;
            // An expired account (sfdq false) is shown the same as a missing one: the trial label.
            if (user != null && user.sfdq)
            {
                toolStripStatusLabel5.Text = user.viptmshow;
            }
            else
            {
                toolStripStatusLabel5.Text = "试用版";
            }
            // Only a return value of 1 counts as success. On failure the user just gets a message
            // box, and loading still goes on to start the sync.
            if (INIT((AppPaths.Root + "\\OCR\\gundam\\").ToCharArray(), -1, 1) != 1)
            {
                System.Windows.Forms.MessageBox.Show("识别引擎初始化失败！");
            }
            // The sync runs on a pool thread so the network fetch does not hold up the window. It
            // runs once per load.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SyncPlcmList));
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the main window ends the whole process with exit code 0. Open child windows
            // and a still-running background sync are cut off without their own shutdown.
            Environment.Exit(0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void vipToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new DPForm()
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void plcmVfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new LMForm()
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void plcmTffaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The store is handed the HTTP send delegate and the application root directly, so
            // this screen does not depend on user.
            Form form = new TFFAPlcmForm(new TFFAPlcmStore(PlcmHttpTransport.Send, AppPaths.Root))
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void 插件一ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new RWForm(user)
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateVipInfo(string text)
        {
            toolStripStatusLabel5.Text = text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CZForm form = new CZForm()
            {
                MdiParent = this,
            };
            // Subscribed before Show so any update raised while the exchange screen is open
            // reaches the status bar. The form also gets user after construction, so its own
            // constructor cannot see it.
            form.DataUpdated += new Action<string>(this.OnDataUpdated);
            form.user = user;
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new ChangePassForm()
            {
                MdiParent = this,
                user = user
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is never assigned beyond null here, so only base disposal does real work.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.littlePwideToolStripMenuItem = new ToolStripMenuItem();
            this.littlePwideToolStripMenuItem1 = new ToolStripMenuItem();
            this.vipToolStripMenuItem = new ToolStripMenuItem();
            this.plcmVfToolStripMenuItem = new ToolStripMenuItem();
            this.plcmTffaToolStripMenuItem = new ToolStripMenuItem();
            this.loginOffToolStripMenuItem = new ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new ToolStripMenuItem();
            this.userToolStripMenuItem = new ToolStripMenuItem();
            this.hongbaoMallToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.statusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.alongsideInfoToolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            // Layout is suspended while the strips are filled and resumed in the same order at the
            // end, so each item is not laid out one by one.
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            base.SuspendLayout();
            // Items appear left to right in this array order, independent of the order in which
            // their handlers are wired below.
            this.menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.littlePwideToolStripMenuItem,
                this.littlePwideToolStripMenuItem1,
                this.vipToolStripMenuItem,
                this.plcmVfToolStripMenuItem,
                this.plcmTffaToolStripMenuItem,
                this.userToolStripMenuItem,
                this.hongbaoMallToolStripMenuItem,
                this.helpToolStripMenuItem
            });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1397, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.littlePwideToolStripMenuItem.Name = "littlePwideToolStripMenuItem";
            this.littlePwideToolStripMenuItem.Size = new Size(92, 21);
            this.littlePwideToolStripMenuItem.Text = "订单识别插件";
            // Menu wiring crosses the field names: this item (order recognition) opens DPForm
            // through vipToolStripMenuItem_Click. The Click assignments below, not the field or
            // handler names, decide which screen each menu item opens.
            this.littlePwideToolStripMenuItem.Click += this.vipToolStripMenuItem_Click;
            this.littlePwideToolStripMenuItem1.Name = "littlePwideToolStripMenuItem1";
            this.littlePwideToolStripMenuItem1.Size = new Size(68, 21);
            this.littlePwideToolStripMenuItem1.Text = "自动登录";
            this.littlePwideToolStripMenuItem1.Click += this.plcmVfToolStripMenuItem_Click;
            this.vipToolStripMenuItem.Name = "plcmTTBizPlusToolStripMenuItem";
            this.vipToolStripMenuItem.Size = new Size(92, 21);
            this.vipToolStripMenuItem.Text = "Vf库存查询";
            // The "Vf库存查询" item is the vipToolStripMenuItem field but opens TFFAPlcmForm via
            // plcmTffaToolStripMenuItem_Click.
            this.vipToolStripMenuItem.Click += this.plcmTffaToolStripMenuItem_Click;
            this.plcmVfToolStripMenuItem.Name = "insertTBProductToolStripMenuItem";
            this.plcmVfToolStripMenuItem.Size = new Size(68, 21);
            this.plcmVfToolStripMenuItem.Text = "修改马帮";
            this.plcmVfToolStripMenuItem.Click += this.插件一ToolStripMenuItem_Click;
            this.plcmTffaToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.loginOffToolStripMenuItem,
                this.changePasswordToolStripMenuItem
            });
            // This item has no Click handler; it only holds the password-change and
            // points-exchange drop-down entries.
            this.plcmTffaToolStripMenuItem.Name = "setPriceToolStripMenuItem";
            this.plcmTffaToolStripMenuItem.Size = new Size(68, 21);
            this.plcmTffaToolStripMenuItem.Text = "系统设置";
            this.loginOffToolStripMenuItem.Name = "loginOffToolStripMenuItem";
            this.loginOffToolStripMenuItem.Size = new Size(125, 22);
            this.loginOffToolStripMenuItem.Text = "修改登陆密码";
            this.loginOffToolStripMenuItem.Click += this.changePasswordToolStripMenuItem_Click;
            this.changePasswordToolStripMenuItem.Name = "logdiffToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new Size(125, 22);
            this.changePasswordToolStripMenuItem.Text = "积分兑换";
            this.changePasswordToolStripMenuItem.Click += this.addPointsToolStripMenuItem_Click;
            this.userToolStripMenuItem.Name = "setOcrToolStripMenuItem";
            this.userToolStripMenuItem.Size = new Size(129, 21);
            this.userToolStripMenuItem.Text = "OZON平台批量调价";
            // The Ozon item opens OZonForm via hongbaoMallToolStripMenuItem_Click, and the
            // Pinduoduo item below opens HDBMForm via 帮助ToolStripMenuItem_Click.
            this.userToolStripMenuItem.Click += this.hongbaoMallToolStripMenuItem_Click;
            this.hongbaoMallToolStripMenuItem.Name = "myVipInfoToolStripMenuItem";
            this.hongbaoMallToolStripMenuItem.Size = new Size(103, 21);
            this.hongbaoMallToolStripMenuItem.Text = "拼多多(pdd)改调价";
            this.hongbaoMallToolStripMenuItem.Click += this.帮助ToolStripMenuItem_Click;
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.statusLabel1,
                this.toolStripStatusLabel2,
                this.alongsideInfoToolStripStatusLabel3,
                this.toolStripStatusLabel5
            });
            this.statusStrip1.Location = new Point(0, 592);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1397, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new Size(68, 17);
            this.statusLabel1.Text = "当前用户：";
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(13, 17);
            this.toolStripStatusLabel2.Text = "-";
            this.alongsideInfoToolStripStatusLabel3.Name = "alongsideInfoToolStripStatusLabel3";
            this.alongsideInfoToolStripStatusLabel3.Size = new Size(61, 17);
            this.alongsideInfoToolStripStatusLabel3.Text = "会员分组：";
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(13, 17);
            this.toolStripStatusLabel5.Text = "-";
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(68, 21);
            this.helpToolStripMenuItem.Text = "帮 助";
            // Help shows the account summary box from aboutToolStripMenuItem_Click.
            this.helpToolStripMenuItem.Click += this.aboutToolStripMenuItem_Click;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1064, 676);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.menuStrip1);
            // Every menu handler sets MdiParent = this on the new form, and WinForms throws
            // ArgumentException if the parent is not an MDI container, so this flag must stay on.
            base.IsMdiContainer = true;
            base.MainMenuStrip = this.menuStrip1;
            base.Name = "MainForm";
            this.Text = "萤火虫POD运营管家";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.WindowState = FormWindowState.Normal;
            base.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            base.Load += new EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Without a user the fetch is called with id 0 and "%". A null list skips SaveLocal
        /// entirely.
        /// </summary>
        private void SyncPlcmList(object state)
        {
            try
            {
                List<PLCM> list = PlcmServer.Fetch(user != null ? user.id : 0, user != null ? user.mcode : "%");
                if (list != null)
                {
                    PlcmServer.SaveLocal(Newtonsoft.Json.JsonConvert.SerializeObject(list));
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDataUpdated(string val)
        {
            this.UpdateVipInfo(val);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void hongbaoMallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new OZonForm()
            {
                MdiParent = this,
                user = user
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void 拾志侠tmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new TPGMForm()
            {
                MdiParent = this,
                user = user
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void 帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new HDBMForm()
            {
                MdiParent = this,
                user = user
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string zh = user == null ? "%" : user.zh;
            int points = user == null ? 0 : user.point;
            // With no user this box shows "%" for the time left, while the status bar shows "试用版"
            // for the same case. The points count falls back to 0.
            string timeLeft = user == null ? "%" : (user.sfdq ? user.viptmshow : "试用版");
            System.Windows.Forms.MessageBox.Show("当前账号：" + zh + "。还有积分： " + points.ToString() + ".。剩余时间：" + timeLeft, "软件信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
    }
}
