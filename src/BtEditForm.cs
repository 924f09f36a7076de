/*
 * Lets the user list, view, edit, create and delete text template files kept in one folder under
 * AppPaths.Root. The constructor makes sure the folder exists, builds the controls, then fills the
 * list. Each list entry is a file name without its extension. Choosing an entry reads that file as
 * UTF-8 into the editor. Create, Save and Delete write or remove that same file, then refresh or
 * clear the editor so it matches the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ra;

namespace 客户端
{
	public class BtEditForm : Form
	{
		private ListBox templateList;

		private TextBox contentBox;

		private TextBox newNameBox;

		private Button createButton;

		private Button saveButton;

		private Button deleteButton;

		private Button closeButton;

		private Label newNameLabel;

		private Label contentLabel;

		private string templateFolder;

		public BtEditForm()
		{
			// The folder is created on first use so the later directory listing and file writes
			// have somewhere to go.
			templateFolder = Path.Combine(AppPaths.Root, ua.R(), ua.ad(), ua.aE());
			if (!Directory.Exists(templateFolder))
			{
				Directory.CreateDirectory(templateFolder);
			}
			InitializeLayout();
			// RefreshList reads templateList, so it must run after InitializeLayout has built the
			// controls.
			RefreshList();
		}

		private void InitializeLayout()
		{
			base.Text = ua.ae();
			base.ClientSize = new Size(680, 420);
			base.StartPosition = FormStartPosition.CenterParent;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			Label label = new Label();
			label.Text = ua.aF();
			label.SetBounds(20, 18, 110, 12);
			Controls.Add(label);
			templateList = new ListBox();
			templateList.SetBounds(20, 36, 190, 350);
			templateList.SelectedIndexChanged += TemplateList_SelectedIndexChanged;
			Controls.Add(templateList);
			contentLabel = new Label();
			contentLabel.Text = ua.af();
			contentLabel.SetBounds(230, 18, 220, 12);
			Controls.Add(contentLabel);
			contentBox = new TextBox();
			contentBox.SetBounds(230, 36, 430, 300);
			contentBox.Multiline = true;
			contentBox.ScrollBars = ScrollBars.Vertical;
			contentBox.WordWrap = false;
			contentBox.Font = new Font(ua.aG(), 10f);
			// The editor stays disabled until a template has been read, and Save checks this flag.
			contentBox.Enabled = false;
			Controls.Add(contentBox);
			newNameLabel = new Label();
			newNameLabel.Text = ua.ag();
			newNameLabel.SetBounds(230, 350, 80, 12);
			Controls.Add(newNameLabel);
			newNameBox = new TextBox();
			newNameBox.SetBounds(315, 346, 200, 21);
			Controls.Add(newNameBox);
			createButton = new Button();
			createButton.Text = ua.aH();
			createButton.SetBounds(525, 344, 64, 26);
			createButton.Click += CreateButton_Click;
			Controls.Add(createButton);
			saveButton = new Button();
			saveButton.Text = ua.ah();
			saveButton.SetBounds(230, 382, 90, 26);
			saveButton.Click += SaveButton_Click;
			Controls.Add(saveButton);
			deleteButton = new Button();
			deleteButton.Text = ua.aI();
			deleteButton.SetBounds(330, 382, 70, 26);
			deleteButton.Click += DeleteButton_Click;
			Controls.Add(deleteButton);
			closeButton = new Button();
			closeButton.Text = ua.ai();
			closeButton.SetBounds(590, 382, 70, 26);
			closeButton.Click += CloseButton_Click;
			Controls.Add(closeButton);
			base.AcceptButton = null;
		}

		private void RefreshList()
		{
			// The current selection is captured before Clear so it can be restored if that name
			// still exists.
			string selected = templateList.Text;
			templateList.BeginUpdate();
			templateList.Items.Clear();
			FileInfo[] files = new DirectoryInfo(templateFolder).GetFiles(ua.aJ());
			foreach (FileInfo fileInfo in files)
			{
				// Strips the file's own extension. Handlers rebuild the path by appending ua.aj()
				// to the entry, so the two must agree.
				templateList.Items.Add(fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length) + ua.G());
			}
			templateList.EndUpdate();
			if (selected != ua.G() && templateList.Items.Contains(selected))
			{
				templateList.SelectedItem = selected;
			}
			else
			{
				// Falls back to the first entry, or to no selection when the folder is empty. A
				// selection change reloads the editor through TemplateList_SelectedIndexChanged.
				templateList.SelectedIndex = ((templateList.Items.Count > 0) ? 0 : (-1));
			}
		}

		private void TemplateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			string templateName = templateList.Text;
			if (templateName == ua.G())
			{
				contentBox.Text = ua.G();
				contentBox.Enabled = false;
				return;
			}
			try
			{
				contentBox.Text = File.ReadAllText(Path.Combine(templateFolder, templateName + ua.aj()), Encoding.UTF8);
				contentBox.Enabled = true;
			}
			catch (Exception ex)
			{
				// A read error clears and disables the editor, so content that was not read is
				// never saved over the file.
				MessageBox.Show(ua.aK() + ex.Message);
				contentBox.Text = ua.G();
				contentBox.Enabled = false;
			}
		}

		private static bool IsValidName(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				return false;
			}
			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
			foreach (char invalidChar in invalidFileNameChars)
			{
				// Any character listed by Path.GetInvalidFileNameChars rejects the name, which
				// keeps path separators out of it.
				if (name.Contains(invalidChar.ToString()))
				{
					return false;
				}
			}
			return true;
		}

		private void CreateButton_Click(object sender, EventArgs e)
		{
			string templateName = newNameBox.Text.Trim();
			if (!IsValidName(templateName))
			{
				MessageBox.Show(ua.ak());
				return;
			}
			string path = Path.Combine(templateFolder, templateName + ua.aj());
			// Create never overwrites an existing file; the user is told the name is taken.
			if (File.Exists(path))
			{
				MessageBox.Show(ua.aL() + templateName);
				return;
			}
			try
			{
				// The new file starts with ua.G() as its text. Selecting it after the refresh
				// loads it into the editor.
				File.WriteAllText(path, ua.G(), Encoding.UTF8);
				RefreshList();
				templateList.SelectedItem = templateName;
				MessageBox.Show(ua.al() + templateName + ua.aM());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ua.am() + ex.Message);
			}
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			string templateName = templateList.Text;
			// A template whose read failed has a cleared, disabled editor, which is never saved.
			if (templateName == ua.G() || !contentBox.Enabled)
			{
				MessageBox.Show(ua.aN());
				return;
			}
			try
			{
				// The whole file is replaced with the editor text, written as UTF-8.
				File.WriteAllText(Path.Combine(templateFolder, templateName + ua.aj()), contentBox.Text, Encoding.UTF8);
				MessageBox.Show(ua.an() + templateName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ua.aO() + ex.Message);
			}
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			string templateName = templateList.Text;
			if (templateName == ua.G())
			{
				MessageBox.Show(ua.aN());
			}
			else
			{
				if (MessageBox.Show(ua.ao() + templateName + ua.aP(), ua.ap(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				{
					return;
				}
				try
				{
					File.Delete(Path.Combine(templateFolder, templateName + ua.aj()));
					// The editor is cleared before the refresh, which then selects the first
					// remaining template, if there is one.
					contentBox.Text = ua.G();
					contentBox.Enabled = false;
					RefreshList();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ua.aQ() + ex.Message);
				}
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
