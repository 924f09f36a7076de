using System;
using System.Drawing;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// The 拼多多(pdd)改调价 window, opened by MainForm's menu item of that name
    /// (pddToolStripMenuItem_Click) with MdiParent and user set. It has no logic of its own: a
    /// bare window with its caption.
    /// </summary>
    public class HDBMForm : Form
    {
        public User user;

        private System.ComponentModel.IContainer components;

        public HDBMForm()
        {
            user = null;
            components = null;
            InitializeComponent();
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
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 500);
            Name = "HDBMForm";
            Text = "拼多多(pdd)改调价";
            ResumeLayout(false);
        }
    }
}
