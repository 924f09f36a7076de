/*
 * Runs the MDI main window of the client. On load it fills the status bar from the shared user,
 * starts the native OCR engine and queues a background fetch of the PLCM list, which is saved
 * locally as JSON. Each menu click creates a new child window parented here, and most of them
 * receive the same user object. The points window reports back through DataUpdated, which rewrites
 * the membership label. The user field starts null here and is only read, so it must be assigned
 * before Load for an account to show.
 */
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
        /// <summary>
        /// Shared account object handed to child forms; when it is null, the status bar and help
        /// box show "%" or 0 placeholders.
        /// </summary>
        public User user;
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel vipGroupToolStripStatusLabel;
        private ToolStripMenuItem orderRecognitionToolStripMenuItem;
        private ToolStripMenuItem autoLoginToolStripMenuItem;
        /// <summary>
        /// Value cell next to the fixed "会员分组：" caption; Load sets it and UpdateVipInfo later
        /// overwrites it.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripMenuItem vfStockToolStripMenuItem;
        private ToolStripMenuItem mabangToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripMenuItem addPointsToolStripMenuItem;
        private ToolStripMenuItem ozonToolStripMenuItem;
        private ToolStripMenuItem pddToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        [DllImport("OCR.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OCR(byte[] 图片指针, int 图片长度, IntPtr 返回指针);
        /// <summary>
        /// Called once in Load with the run directory, GPUID -1 and RPC 1; Load treats a return of
        /// 1 as success, and INIT must succeed before OCR can be relied on.
        /// </summary>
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
            // Turns off WinForms cross-thread checks for the whole process, so a control touched
            // from a non-UI thread raises no exception; such updates are not marshalled to the UI
            // thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            toolStripStatusLabel2.Text = user == null ? "%" : user.zh;
            // A user with sfdq true shows viptmshow; a null user or sfdq false shows the trial
            // text.
            if (user != null && user.sfdq)
            {
                toolStripStatusLabel5.Text = user.viptmshow;
            }
            else
            {
                toolStripStatusLabel5.Text = "试用版";
            }
            // The path is AppPaths.Root plus \OCR\gundam\. A failure only shows a message box, and
            // loading continues.
            if (INIT((AppPaths.Root + "\\OCR\\gundam\\").ToCharArray(), -1, 1) != 1)
            {
                System.Windows.Forms.MessageBox.Show("识别引擎初始化失败！");
            }
            // Running on a pool thread keeps the network fetch from delaying the window, so the
            // form is usable before the sync ends.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SyncPlcmList));
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends the process with code 0 from inside the closing event, so the close can't be
            // cancelled and any unfinished SyncPlcmList work is cut off.
            Environment.Exit(0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void orderRecognitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every click creates another instance, so repeated clicks open several windows.
            Form form = new DPForm()
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void autoLoginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = new LMForm()
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void vfStockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The store gets PlcmHttpTransport.Send as its transport and the application root as
            // its base path.
            Form form = new TFFAPlcmForm(new TFFAPlcmStore(PlcmHttpTransport.Send, AppPaths.Root))
            {
                MdiParent = this,
            };
            form.Show();
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mabangToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RWForm takes the user through its constructor, while the other child forms receive
            // it as a property.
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
            // The handler is attached before Show, so any update the form raises reaches the
            // status label.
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The settings item has no Click handler; only its two drop-down children open windows.
        /// Layout is suspended during setup and resumed at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.orderRecognitionToolStripMenuItem = new ToolStripMenuItem();
            this.autoLoginToolStripMenuItem = new ToolStripMenuItem();
            this.vfStockToolStripMenuItem = new ToolStripMenuItem();
            this.mabangToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new ToolStripMenuItem();
            this.addPointsToolStripMenuItem = new ToolStripMenuItem();
            this.ozonToolStripMenuItem = new ToolStripMenuItem();
            this.pddToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.statusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.vipGroupToolStripStatusLabel = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            base.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.orderRecognitionToolStripMenuItem,
                this.autoLoginToolStripMenuItem,
                this.vfStockToolStripMenuItem,
                this.mabangToolStripMenuItem,
                this.settingsToolStripMenuItem,
                this.ozonToolStripMenuItem,
                this.pddToolStripMenuItem,
                this.helpToolStripMenuItem
            });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1397, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.orderRecognitionToolStripMenuItem.Name = "littlePwideToolStripMenuItem";
            this.orderRecognitionToolStripMenuItem.Size = new Size(92, 21);
            this.orderRecognitionToolStripMenuItem.Text = "订单识别插件";
            // The menu items' Name strings differ from their field names. The Click assignments,
            // not the names, decide which screen each menu item opens.
            this.orderRecognitionToolStripMenuItem.Click += this.orderRecognitionToolStripMenuItem_Click;
            this.autoLoginToolStripMenuItem.Name = "littlePwideToolStripMenuItem1";
            this.autoLoginToolStripMenuItem.Size = new Size(68, 21);
            this.autoLoginToolStripMenuItem.Text = "自动登录";
            this.autoLoginToolStripMenuItem.Click += this.autoLoginToolStripMenuItem_Click;
            this.vfStockToolStripMenuItem.Name = "plcmTTBizPlusToolStripMenuItem";
            this.vfStockToolStripMenuItem.Size = new Size(92, 21);
            this.vfStockToolStripMenuItem.Text = "Vf库存查询";
            this.vfStockToolStripMenuItem.Click += this.vfStockToolStripMenuItem_Click;
            this.mabangToolStripMenuItem.Name = "insertTBProductToolStripMenuItem";
            this.mabangToolStripMenuItem.Size = new Size(68, 21);
            this.mabangToolStripMenuItem.Text = "修改马帮";
            this.mabangToolStripMenuItem.Click += this.mabangToolStripMenuItem_Click;
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.changePasswordToolStripMenuItem,
                this.addPointsToolStripMenuItem
            });
            this.settingsToolStripMenuItem.Name = "setPriceToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(68, 21);
            this.settingsToolStripMenuItem.Text = "系统设置";
            this.changePasswordToolStripMenuItem.Name = "loginOffToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new Size(125, 22);
            this.changePasswordToolStripMenuItem.Text = "修改登陆密码";
            this.changePasswordToolStripMenuItem.Click += this.changePasswordToolStripMenuItem_Click;
            this.addPointsToolStripMenuItem.Name = "logdiffToolStripMenuItem";
            this.addPointsToolStripMenuItem.Size = new Size(125, 22);
            this.addPointsToolStripMenuItem.Text = "积分兑换";
            this.addPointsToolStripMenuItem.Click += this.addPointsToolStripMenuItem_Click;
            this.ozonToolStripMenuItem.Name = "setOcrToolStripMenuItem";
            this.ozonToolStripMenuItem.Size = new Size(129, 21);
            this.ozonToolStripMenuItem.Text = "OZON平台批量调价";
            this.ozonToolStripMenuItem.Click += this.ozonToolStripMenuItem_Click;
            this.pddToolStripMenuItem.Name = "myVipInfoToolStripMenuItem";
            this.pddToolStripMenuItem.Size = new Size(103, 21);
            this.pddToolStripMenuItem.Text = "拼多多(pdd)改调价";
            this.pddToolStripMenuItem.Click += this.pddToolStripMenuItem_Click;
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.statusLabel1,
                this.toolStripStatusLabel2,
                this.vipGroupToolStripStatusLabel,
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
            this.vipGroupToolStripStatusLabel.Name = "alongsideInfoToolStripStatusLabel3";
            this.vipGroupToolStripStatusLabel.Size = new Size(61, 17);
            this.vipGroupToolStripStatusLabel.Text = "会员分组：";
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(13, 17);
            this.toolStripStatusLabel5.Text = "-";
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(68, 21);
            this.helpToolStripMenuItem.Text = "帮 助";
            this.helpToolStripMenuItem.Click += this.aboutToolStripMenuItem_Click;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1064, 676);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.menuStrip1);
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
        /// Passes user id 0 and mcode "%" when there is no user. A null list skips the save, and
        /// any exception is swallowed, so a failed sync goes unreported.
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
        private void ozonToolStripMenuItem_Click(object sender, EventArgs e)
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
        private void pddToolStripMenuItem_Click(object sender, EventArgs e)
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
            // With no user the box reads account "%", points 0 and time "%"; otherwise time
            // follows the same sfdq rule as Load.
            string zh = user == null ? "%" : user.zh;
            int points = user == null ? 0 : user.point;
            string timeLeft = user == null ? "%" : (user.sfdq ? user.viptmshow : "试用版");
            System.Windows.Forms.MessageBox.Show("当前账号：" + zh + "。还有积分： " + points.ToString() + ".。剩余时间：" + timeLeft, "软件信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
    }
}
