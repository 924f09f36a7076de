using System;
using System.Drawing;
using System.Windows.Forms;

namespace 客户端
{
    /// <summary>
    /// The 拾志侠tm window, opened by MainForm's 拾志侠tmToolStripMenuItem_Click (wired to no menu
    /// item) with MdiParent and user set. It has no logic of its own: a bare window with its
    /// caption.
    /// </summary>
    public class TPGMForm : Form
    {
        public User user;

        private System.ComponentModel.IContainer components;

        public TPGMForm()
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
            Name = "TPGMForm";
            Text = "拾志侠tm";
            ResumeLayout(false);
        }
    }
}
