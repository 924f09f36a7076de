/*
 * Lets a user change a password. The caller sets user, the form shows that account on load, and
 * Confirm checks the three boxes before calling Manger.ChangePass and writing its outcome to
 * resultLabel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using A;

namespace 客户端
{
	public class ChangePassForm : Form
	{
		public User user;

		private System.ComponentModel.IContainer components;

		private TextBox newPassBox;

		private Label newPassLabel;

		private Label accountValueLabel;

		private Label accountLabel;

		private Label confirmPassLabel;

		private TextBox confirmPassBox;

		private Button confirmButton;

		private Label resultLabel;

		private Label resultTitleLabel;

		private Label oldPassLabel;

		private TextBox oldPassBox;

		public ChangePassForm()
		{
			global::A.e.A();
			user = null;
			components = null;
			InitializeComponent();
		}

		/// <summary>
		/// Checks run in order and stop at the first failure. Old, new and confirm each need at
		/// least 6 characters, then confirm must equal new; only then is Manger.ChangePass called.
		/// </summary>
		private void ConfirmButton_Click(object sender, EventArgs e)
		{
			if (oldPassBox.Text.Length < 6)
			{
				MessageBox.Show(F.A(266));
				return;
			}
			string oldPass = oldPassBox.Text;
			if (newPassBox.Text.Length < 6)
			{
				MessageBox.Show(F.A(288));
				return;
			}
			if (confirmPassBox.Text.Length < 6)
			{
				MessageBox.Show(F.A(310));
				return;
			}
			if (confirmPassBox.Text != newPassBox.Text)
			{
				MessageBox.Show(F.A(336));
				return;
			}
			string newPass = newPassBox.Text;
			Msg msg = Manger.ChangePass(oldPass, newPass, user);
			if (msg.zt == F.A(376))
			{
				resultLabel.Text = F.A(384);
			}
			else
			{
				resultLabel.Text = F.A(408) + msg.msg;
			}
		}

		private void ChangePassForm_Load(object sender, EventArgs e)
		{
			// user must be assigned before the form is shown, since Load reads its zh.
			accountValueLabel.Text = user.zh;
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
			newPassBox = new TextBox();
			newPassLabel = new Label();
			accountValueLabel = new Label();
			accountLabel = new Label();
			confirmPassLabel = new Label();
			confirmPassBox = new TextBox();
			confirmButton = new Button();
			resultLabel = new Label();
			resultTitleLabel = new Label();
			oldPassLabel = new Label();
			oldPassBox = new TextBox();
			SuspendLayout();
			newPassBox.Location = new Point(143, 85);
			newPassBox.Name = F.A(432);
			newPassBox.Size = new Size(136, 21);
			newPassBox.TabIndex = 5;
			newPassBox.UseSystemPasswordChar = true;
			newPassLabel.AutoSize = true;
			newPassLabel.Location = new Point(84, 88);
			newPassLabel.Name = F.A(452);
			newPassLabel.Size = new Size(53, 12);
			newPassLabel.TabIndex = 2;
			newPassLabel.Text = F.A(468);
			accountValueLabel.AutoSize = true;
			accountValueLabel.Location = new Point(143, 35);
			accountValueLabel.Name = F.A(480);
			accountValueLabel.Size = new Size(11, 12);
			accountValueLabel.TabIndex = 3;
			accountValueLabel.Text = F.A(496);
			accountLabel.AutoSize = true;
			accountLabel.Location = new Point(72, 35);
			accountLabel.Name = F.A(502);
			accountLabel.Size = new Size(65, 12);
			accountLabel.TabIndex = 4;
			accountLabel.Text = F.A(518);
			confirmPassLabel.AutoSize = true;
			confirmPassLabel.Location = new Point(60, 115);
			confirmPassLabel.Name = F.A(532);
			confirmPassLabel.Size = new Size(77, 12);
			confirmPassLabel.TabIndex = 2;
			confirmPassLabel.Text = F.A(548);
			confirmPassBox.Location = new Point(143, 112);
			confirmPassBox.Name = F.A(564);
			confirmPassBox.Size = new Size(136, 21);
			confirmPassBox.TabIndex = 5;
			confirmPassBox.UseSystemPasswordChar = true;
			confirmButton.Location = new Point(143, 174);
			confirmButton.Name = F.A(584);
			confirmButton.Size = new Size(97, 38);
			confirmButton.TabIndex = 6;
			confirmButton.Text = F.A(602);
			confirmButton.UseVisualStyleBackColor = true;
			confirmButton.Click += ConfirmButton_Click;
			resultLabel.AutoSize = true;
			resultLabel.Location = new Point(143, 146);
			resultLabel.Name = F.A(614);
			resultLabel.Size = new Size(11, 12);
			resultLabel.TabIndex = 7;
			resultLabel.Text = F.A(630);
			resultTitleLabel.AutoSize = true;
			resultTitleLabel.Location = new Point(72, 146);
			resultTitleLabel.Name = F.A(636);
			resultTitleLabel.Size = new Size(65, 12);
			resultTitleLabel.TabIndex = 8;
			resultTitleLabel.Text = F.A(652);
			oldPassLabel.AutoSize = true;
			oldPassLabel.Location = new Point(84, 61);
			oldPassLabel.Name = F.A(666);
			oldPassLabel.Size = new Size(53, 12);
			oldPassLabel.TabIndex = 2;
			oldPassLabel.Text = F.A(682);
			oldPassBox.Location = new Point(143, 58);
			oldPassBox.Name = F.A(694);
			oldPassBox.Size = new Size(136, 21);
			oldPassBox.TabIndex = 5;
			oldPassBox.UseSystemPasswordChar = true;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(499, 274);
			base.Controls.Add(resultLabel);
			base.Controls.Add(resultTitleLabel);
			base.Controls.Add(confirmButton);
			base.Controls.Add(confirmPassBox);
			base.Controls.Add(confirmPassLabel);
			base.Controls.Add(oldPassBox);
			base.Controls.Add(oldPassLabel);
			base.Controls.Add(newPassBox);
			base.Controls.Add(newPassLabel);
			base.Controls.Add(accountValueLabel);
			base.Controls.Add(accountLabel);
			base.Name = F.A(714);
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = F.A(746);
			base.Load += ChangePassForm_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
