/*
 * Holds the shop list in dpList. The constructor loads it from ListFile and fills the list view,
 * imports merge sheet rows into it, and the settings window edits the selected shop object in
 * place. Each row's Tag is the DPinfo object itself, so edits made through a row change dpList
 * directly and FillList only redraws. This form writes the file only through SaveList, after a
 * successful import or when Save is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace 客户端
{
    /// <summary>
    /// 店铺管理后台：列出店铺列表文件（Paths.DPFilePath，List&lt;DPinfo&gt; 的 JSON，
    /// LMForm / RWForm / OZonForm / VideoForm 都从它读店铺）里的店铺；
    /// 用「店铺维度源数据表」导入店铺（ShopSheetIO.Read）、导出模板（ShopSheetIO.ExportTemplate）；
    /// 打开选中店铺的店铺设置（DPXXForm）；把列表存回店铺列表文件。
    /// </summary>
    public class DPForm : Form
    {
        private List<DPinfo> dpList = new List<DPinfo>();

        private System.ComponentModel.IContainer components;
        private Button importButton;
        private Button exportButton;
        private Button settingButton;
        private Button saveButton;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;

        public DPForm()
        {
            components = null;
            InitializeComponent();
            // InitializeComponent must run first, because FillList fills listView1, which
            // InitializeComponent creates.
            LoadList();
            FillList();
        }

        /// <summary>店铺列表文件的完整路径</summary>
        public static string ListFile
        {
            // The path is built by plain concatenation, not Path.Combine, so the separator between
            // the two parts must come from Root or from DPFilePath.
            get { return AppPaths.Root + Paths.DPFilePath; }
        }

        /// <summary>读店铺列表文件；文件不存在时为空列表。</summary>
        private void LoadList()
        {
            dpList = new List<DPinfo>();
            if (!File.Exists(ListFile)) return;
            // A null result keeps the empty list; a deserialization error propagates to the
            // caller, which here is the constructor.
            List<DPinfo> list = JsonConvert.DeserializeObject<List<DPinfo>>(File.ReadAllText(ListFile, Encoding.UTF8));
            if (list != null) dpList = list;
        }

        /// <summary>把列表存回店铺列表文件。</summary>
        public void SaveList()
        {
            ConfigIO.WriteText(ListFile, JsonConvert.SerializeObject(dpList, Formatting.Indented));
        }

        /// <summary>
        /// 读店铺表并导入：有错误时不导入任何店铺；否则同名店铺用表里的列更新，新店铺追加，
        /// 然后存回店铺列表文件。返回读取结果（含报告）。
        /// The site table is the sites the listed shops already have (so a sheet exported here
        /// imports back) and the site dictionary. The 店小秘 id (dpid) is not a sheet column and stays.
        /// </summary>
        public ShopSheetResult ImportSheet(string filePath)
        {
            ShopSheetResult result = ShopSheetIO.Read(filePath, SiteTable());
            // On any sheet error, both the list and the file are left untouched, and the caller
            // gets the report.
            if (!result.Ok) return result;
            int maxId = 0;
            // New shops get ids above the current maximum: with ids 3 and 7 present, two new shops
            // get 8 and 9; on an empty list, the first new shop gets 1.
            foreach (DPinfo d in dpList) if (d.id > maxId) maxId = d.id;
            foreach (DPinfo imported in result.Shops)
            {
                // Shops are matched by exact name; if dpList holds two shops with that name, only
                // the first is updated.
                DPinfo old = dpList.Find(d => d.dpname == imported.dpname);
                if (old == null)
                {
                    imported.id = ++maxId;
                    imported.addtm = DateTime.Now;
                    dpList.Add(imported);
                    continue;
                }
                // Only the cells the sheet gives are taken over (column keys are DPinfo's property names);
                // blank or absent ones keep the shop's values, as the template's help sheet says.
                foreach (string key in result.Given[imported])
                {
                    System.Reflection.PropertyInfo prop = typeof(DPinfo).GetProperty(key);
                    // GetProperty(string) is case-sensitive, so a key must match the property name
                    // exactly; a key that matches no property is skipped.
                    if (prop != null) prop.SetValue(old, prop.GetValue(imported));
                }
                // A blank site cell keeps the shop's sites, as the template's help sheet says.
                if (imported.zdlist.Count > 0) old.zdlist = imported.zdlist;
            }
            // The list is saved once, after every row is merged, so the file is written only after
            // the whole import.
            SaveList();
            return result;
        }

        /// <summary>
        /// Builds the site table that ShopSheetIO.Read checks sheet sites against. It first takes
        /// the sites already on shops, deduplicated by their id and name pair. It then adds
        /// dictionary names not yet present, using each name as its own id. Because shop sites come
        /// first, a dictionary name that a shop site already carries is not added again.
        /// </summary>
        private List<ZD> SiteTable()
        {
            List<ZD> table = new List<ZD>();
            foreach (DPinfo d in dpList)
            {
                if (d.zdlist == null) continue;
                foreach (ZD z in d.zdlist)
                {
                    if (z != null && !table.Exists(t => t.siteIds == z.siteIds && t.siteName == z.siteName)) table.Add(z);
                }
            }
            // Then the program's site dictionary (one site name a line, read as RWForm reads it), so
            // a first sheet can name sites.
            foreach (string line in TFFADict.Lines(Paths.ZDFilePath))
            {
                string name = line.Trim();
                if (name.Length > 0 && !table.Exists(t => t.siteName == name)) table.Add(new ZD { siteName = name, siteIds = name });
            }
            return table;
        }

        private void FillList()
        {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (DPinfo dp in dpList)
            {
                ListViewItem item = new ListViewItem(dp.dpname ?? "");
                item.SubItems.Add(dp.pt ?? "");
                item.SubItems.Add(dp.ptid ?? "");
                item.SubItems.Add(dp.dpid ?? "");
                item.SubItems.Add(dp.yylx ?? "");
                item.SubItems.Add(dp.zysp ?? "");
                List<string> sites = new List<string>();
                if (dp.zdlist != null) foreach (ZD z in dp.zdlist) if (z != null) sites.Add(z.siteName);
                // Sites are shown joined with |, so a shop with sites A and B shows A|B.
                item.SubItems.Add(string.Join("|", sites.ToArray()));
                // Tag keeps the shop object itself, which SettingButton_Click hands to the
                // settings window.
                item.Tag = dp;
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
        }

        private void ImportButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Excel 文件|*.xlsx";
                dlg.Title = "选择店铺维度源数据表";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    ShopSheetResult result = ImportSheet(dlg.FileName);
                    // The list is refreshed and the report is shown for failed imports too; only
                    // an exception takes the Warn path.
                    FillList();
                    MessageBox.Show(result.BuildReport(), result.Ok ? "导入完成" : "导入失败");
                }
                catch (Exception ex)
                {
                    AppGuard.Warn(this, "导入店铺表", ex);
                }
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Excel 文件|*.xlsx";
                dlg.FileName = "店铺维度源数据表.xlsx";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    ShopSheetIO.ExportTemplate(dlg.FileName, dpList);
                    MessageBox.Show("已导出：" + dlg.FileName, "提示");
                }
                catch (Exception ex)
                {
                    AppGuard.Warn(this, "导出店铺模板", ex);
                }
            }
        }

        private void SettingButton_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选择店铺！", "提示");
                return;
            }
            // The window receives the same object that dpList holds, so its changes land in the
            // list and FillList only has to redraw them.
            DPXXForm form = new DPXXForm()
            {
                MdiParent = this.MdiParent,
                dp = listView1.SelectedItems[0].Tag as DPinfo
            };
            // The settings window changes the shop in place (platform binding, sites).
            form.FormClosed += delegate { FillList(); };
            form.Show();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                SaveList();
                MessageBox.Show("店铺列表已保存", "提示");
            }
            catch (Exception ex)
            {
                AppGuard.Warn(this, "保存店铺列表", ex);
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

        /// <summary>
        /// The seven column headers follow the order in which FillList adds sub-items, and
        /// double-clicking a row runs the same handler as the 店铺设置 button, including its
        /// no-selection check.
        /// </summary>
        private void InitializeComponent()
        {
            importButton = new Button();
            exportButton = new Button();
            settingButton = new Button();
            saveButton = new Button();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            SuspendLayout();
            importButton.Location = new Point(12, 12);
            importButton.Name = "importButton";
            importButton.Size = new Size(100, 28);
            importButton.Text = "导入店铺表";
            importButton.Click += new EventHandler(ImportButton_Click);
            exportButton.Location = new Point(122, 12);
            exportButton.Name = "exportButton";
            exportButton.Size = new Size(100, 28);
            exportButton.Text = "导出模板";
            exportButton.Click += new EventHandler(ExportButton_Click);
            settingButton.Location = new Point(232, 12);
            settingButton.Name = "settingButton";
            settingButton.Size = new Size(100, 28);
            settingButton.Text = "店铺设置";
            settingButton.Click += new EventHandler(SettingButton_Click);
            saveButton.Location = new Point(342, 12);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(100, 28);
            saveButton.Text = "保存";
            saveButton.Click += new EventHandler(SaveButton_Click);
            columnHeader1.Text = "店铺名";
            columnHeader1.Width = 180;
            columnHeader2.Text = "平台";
            columnHeader2.Width = 80;
            columnHeader3.Text = "平台ID";
            columnHeader3.Width = 120;
            columnHeader4.Text = "店小秘ID";
            columnHeader4.Width = 100;
            columnHeader5.Text = "运营类型";
            columnHeader5.Width = 80;
            columnHeader6.Text = "主营商品";
            columnHeader6.Width = 120;
            columnHeader7.Text = "站点";
            columnHeader7.Width = 160;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7 });
            listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HideSelection = false;
            listView1.MultiSelect = false;
            listView1.Location = new Point(12, 50);
            listView1.Name = "listView1";
            listView1.Size = new Size(860, 400);
            listView1.View = View.Details;
            listView1.DoubleClick += new EventHandler(SettingButton_Click);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(884, 462);
            Controls.Add(importButton);
            Controls.Add(exportButton);
            Controls.Add(settingButton);
            Controls.Add(saveButton);
            Controls.Add(listView1);
            Name = "DPForm";
            Text = "店铺管理";
            ResumeLayout(false);
        }
    }
}
