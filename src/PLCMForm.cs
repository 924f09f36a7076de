/*
 * Shows product lines in a grid with one row per CMinfo entry, loading them through PlcmServer
 * when the form loads and again when the button is clicked. Both paths go through ApplyPlcmList.
 * It reports PlcmServer.LastError when the list is null, gives items without an id their list
 * position, and shows only the first line for each cpmc. It still saves the full list as JSON.
 * ReadExcel separately builds the same cpmc-keyed dictionary shape from the first worksheet of a
 * workbook.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Web.WebView2.Core;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Security;
using ClosedXML.Excel;
using OfficeOpenXml;

namespace 客户端
{
    public class PLCMForm : Form
    {
        /// <summary>
        /// Set by the caller before the form loads; when it is null, fetches use id 0 and an empty
        /// mcode.
        /// </summary>
        public User user;
        private HttpHelper httpHelper = new HttpHelper();
        private System.ComponentModel.IContainer components = null;
        private ListView lvMain;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private ColumnHeader columnHeader25;
        private Button button1;
        private SplitContainer splitContainer1;
        private ColumnHeader columnHeader27;

        public PLCMForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Always asks the server again, unlike Load, which reuses PlcmServer.LastList when it
            // can.
            ApplyPlcmList(PlcmServer.Fetch(user != null ? user.id : 0, user != null ? user.mcode : ""));
        }

        /// <summary>按 cpmc 去重后显示，并将整表写入本地；供按钮与 Load 调用</summary>
        private void ApplyPlcmList(List<PLCM> plist)
        {
            // A null list means the fetch failed, so nothing is shown or saved and the grid keeps
            // its previous contents.
            if (plist == null)
            {
                MessageBox.Show(PlcmServer.LastError, ra.ua.gT(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Dictionary<string, PLCM> d = new Dictionary<string, PLCM>();
            int row = 1;
            foreach (PLCM pl in plist)
            {
                // A missing or non-positive id becomes the 1-based position in plist, counted over
                // every item including duplicates; for example, the third item with id 0 gets 3.
                // The objects themselves are changed, so the saved JSON carries these ids too.
                if (pl.id <= 0) pl.id = row;
                // The first line with a given cpmc wins; later lines with the same cpmc are hidden
                // from the grid but still saved below.
                if (!d.ContainsKey(pl.cpmc))
                    d.Add(pl.cpmc, pl);
                row++;
            }
            ShowdictPLCM(d);
            // Saves plist rather than the deduplicated dictionary, so the local copy keeps every
            // line.
            PlcmServer.SaveLocal(JsonConvert.SerializeObject(plist));
        }
        private void ShowdictPLCM(Dictionary<string, PLCM> dplcm)
        {
            lvMain.Items.Clear();
            int i = 0;
            foreach (string key in dplcm.Keys)
            {
                i++;
                PLCM pl = dplcm[key];
                int j = 0;
                // A line with an empty cmlist produces no row at all, yet it still advances i.
                foreach (CMinfo shop in pl.cmlist)
                {
                    j++;
                    ListViewItem lvt = new ListViewItem();
                    // Only the first row of each line carries the line-level cells; the following
                    // rows leave those six cells blank, so each line reads as one visual group.
                    if (j == 1)
                    {
                        // i counts lines rather than rows, so the sequence number skips over the
                        // rows of the previous line.
                        lvt.SubItems[0].Text = i.ToString();
                        lvt.SubItems.Add(pl.id.ToString());
                        // The name cell shows cpmc followed by the number of CMinfo entries,
                        // wrapped in the ra.ua pieces.
                        lvt.SubItems.Add(pl.cpmc + ra.ua.gw() + pl.cmlist.Count.ToString() + ra.ua.gx() );
                        lvt.SubItems.Add(pl.bl);
                        lvt.SubItems.Add(pl.cptpsl.ToString());
                        lvt.SubItems.Add(pl.gdtplist.Count.ToString());
                    }
                    else
                    {
                        lvt.SubItems[0].Text = "";
                        lvt.SubItems.Add("");
                        lvt.SubItems.Add("");
                        lvt.SubItems.Add("");
                        lvt.SubItems.Add("");
                        lvt.SubItems.Add("");
                    }
                    lvt.SubItems.Add(shop.cmmc);
                    lvt.SubItems.Add(shop.yccmmc);
                    lvt.SubItems.Add(shop.price.ToString());
                    lvt.SubItems.Add(shop.zl.ToString());
                    lvt.SubItems.Add(shop.cun + ra.ua.gy() + shop.kuan + ra.ua.gz() + shop.gao);
                    lvt.SubItems.Add(shop.tcjpl.ToString());
                    lvt.SubItems.Add(shop.ghs);
                    lvt.SubItems.Add(shop.kcs.ToString());
                    lvt.SubItems.Add(shop.sku1.ToString());
                    lvt.SubItems.Add(shop.sku2.ToString());
                    lvt.SubItems.Add(shop.sku3.ToString());
                    lvt.SubItems.Add(shop.sku4.ToString());
                    lvt.SubItems.Add(shop.GetCMNR());
                    lvt.SubItems.Add(shop.ykj.ToString());
                    lvt.SubItems.Add(ra.ua.G());
                    // Every row of a line points back to the same PLCM object.
                    lvt.Tag = pl;
                    lvMain.Items.Add(lvt);
                }
            }
        }

        /// <summary>
        /// Expects header text in rows 2 and 3 and data from row 4. Columns 1 to 16 hold fixed
        /// fields, and the column found by the header scan is followed by attribute columns. Rows
        /// that share column 1 are grouped into one PLCM.
        /// </summary>
        public Dictionary<string, PLCM> ReadExcel(string filePath)
        {
            HashSet<string> hashSet = new HashSet<string>();
            Dictionary<string, PLCM> d = new Dictionary<string, PLCM>();
            ExcelPackage package = new ExcelPackage(new FileInfo(filePath));
            try
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[0];
                Console.WriteLine(worksheet.Cells[1, 1].Value);
                int cmhead = 0;
                int headerRow = 2;//表头所在行
                // Scans header row 3 for the cell equal to ra.ua.gA(); the last match wins, and
                // cmhead stays 0 when nothing matches.
                for (int col = 1; col <= worksheet.Dimension.Columns; col++)
                {
                    if (Convert.ToString(worksheet.Cells[headerRow + 1, col].Value) == ra.ua.gA())
                    {
                        cmhead = col;
                    }
                }
                for (int i = 4; i <= worksheet.Dimension.Rows; i++)
                {
                    string key = worksheet.Cells[i, 1].Value.ToString();
                    // HashSet.Add returns false for a key seen before, so only the first row of a
                    // key sets the line fields from columns 2 to 5. Every row still adds one
                    // CMinfo.
                    if (hashSet.Add(key))
                    {
                        PLCM plcm = new PLCM();
                        // Normalize shortens cpmc to its Plname, but the dictionary key stays the
                        // raw text from column 1. _cpmcFromServer is empty here, so cpdm comes
                        // only from column 2.
                        plcm.cpmc = key;
                        plcm.cpdm = worksheet.Cells[i, 2].Value.ToString();
                        plcm.Normalize();
                        if (worksheet.Cells[i, 3].Value != null)
                        {
                            // getfilepath keeps only the qualifying pieces of the cell; an empty
                            // cell gives an empty list.
                            plcm.gdtplist = getfilepath(worksheet.Cells[i, 3].Value.ToString());
                        }
                        else
                        {
                            plcm.gdtplist = new List<string>();
                        }
                        plcm.bl = worksheet.Cells[i, 4].Value.ToString();
                        plcm.cptpsl = Convert.ToInt32(worksheet.Cells[i, 5].Value.ToString());
                        d.Add(key, plcm);
                    }

                    PLCM plcmItem = d[key];
                    CMinfo cmItem = new CMinfo();
                    cmItem.price = Convert.ToDouble(worksheet.Cells[i, 6].Value.ToString());
                    cmItem.ykj = Convert.ToDouble(worksheet.Cells[i, 7].Value.ToString());
                    cmItem.zl = Convert.ToDouble(worksheet.Cells[i, 8].Value.ToString());
                    // Column 9 holds three space-separated numbers; for example, "30 20 10" gives
                    // cun 30, kuan 20 and gao 10.
                    string[] dim = worksheet.Cells[i, 9].Value.ToString().Split(' ');
                    cmItem.cun = Convert.ToDouble(dim[0]);
                    cmItem.kuan = Convert.ToDouble(dim[1]);
                    cmItem.gao = Convert.ToDouble(dim[2]);
                    cmItem.kcs = Convert.ToInt32(worksheet.Cells[i, 10].Value.ToString());
                    cmItem.tcjpl = Convert.ToDouble(worksheet.Cells[i, 11].Value.ToString());
                    cmItem.ghs = worksheet.Cells[i, 12].Value.ToString();
                    cmItem.sku1 = Convert.ToInt32(worksheet.Cells[i, 13].Value.ToString());
                    cmItem.sku2 = Convert.ToInt32(worksheet.Cells[i, 14].Value.ToString());
                    cmItem.sku3 = Convert.ToInt32(worksheet.Cells[i, 15].Value.ToString());
                    cmItem.sku4 = Convert.ToInt32(worksheet.Cells[i, 16].Value.ToString());
                    // Convert.ToString turns an empty cell into "", which the attribute loop below
                    // tests with Length.
                    cmItem.yccmmc = Convert.ToString(worksheet.Cells[i, cmhead - 1].Value);
                    cmItem.cmmc = worksheet.Cells[i, cmhead].Value.ToString();
                    // Each non-empty cell to the right of cmhead becomes a CMItem labelled by that
                    // column's header cells in rows 2 and 3. The overload that also takes cmItem
                    // is used only when yccmmc is non-empty.
                    for (int j = cmhead + 1; j <= worksheet.Dimension.Columns; j++)
                    {
                        if (worksheet.Cells[i, j].Value != null)
                        {
                            if (cmItem.yccmmc.Length == 0)
                            {
                                CMItem cm = new CMItem(Convert.ToString(worksheet.Cells[2, j].Value), Convert.ToString(worksheet.Cells[3, j].Value), worksheet.Cells[i, j].Value.ToString());
                                cmItem.cmsxlist.Add(cm);
                            }
                            else
                            {
                                CMItem cm = new CMItem(Convert.ToString(worksheet.Cells[2, j].Value), Convert.ToString(worksheet.Cells[3, j].Value), worksheet.Cells[i, j].Value.ToString(), cmItem);
                                cmItem.cmsxlist.Add(cm);
                            }
                        }
                    }
                    // d[key] looks up the line created by the first row with this key, so later
                    // rows join that same line.
                    plcmItem.cmlist.Add(cmItem);
                }
                // The finally block disposes the package whether this return is reached or an
                // exception escapes.
                return d;
            }
            finally
            {
                package.Dispose();
            }
        }
        /// <summary>
        /// Returns an empty list unless the text contains ra.ua.gD(). Otherwise it splits on '|'
        /// and keeps only the pieces that contain ra.ua.gE().
        /// </summary>
        private List<string> getfilepath(string strfilepathline)
        {
            List<string> filepathlist = new List<string>();
            if (strfilepathline != null)
            {
                if (strfilepathline.IndexOf(ra.ua.gD()) != -1)
                {
                    foreach (String item in strfilepathline.Split('|'))
                    {
                        if (item.IndexOf(ra.ua.gE()) != -1)
                        {
                            filepathlist.Add(item);
                        }
                    }
                }
            }
            return filepathlist;
        }

        private void Form1_Load(object sender, EventArgs e)
        {

            Control.CheckForIllegalCrossThreadCalls = false;
            // Sets the EPPlus license before ReadExcel can open any ExcelPackage.
            ExcelPackage.License.SetNonCommercialPersonal(ra.ua.gF());
            // Uses PlcmServer.LastList when it is present and fetches only when it is null, so
            // opening the form does not always cost a request.
            var cached = PlcmServer.LastList ?? PlcmServer.Fetch(user != null ? user.id : 0, user != null ? user.mcode : "");
            ApplyPlcmList(cached);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a horizontal split with the refresh button in the upper panel and lvMain
        /// filling the lower one in Details view with full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvMain = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvMain
            // 
            this.lvMain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader23,
            this.columnHeader24,
            this.columnHeader25,
            this.columnHeader27});
            this.lvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMain.FullRowSelect = true;
            this.lvMain.GridLines = true;
            this.lvMain.HideSelection = false;
            this.lvMain.Location = new System.Drawing.Point(0, 0);
            this.lvMain.Name = "lvMain";
            this.lvMain.Size = new System.Drawing.Size(1605, 551);
            this.lvMain.TabIndex = 4;
            this.lvMain.UseCompatibleStateImageBehavior = false;
            this.lvMain.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "序号";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "编号";
            this.columnHeader8.Width = 50;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "名称";
            this.columnHeader9.Width = 150;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "比例";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "上传图数量";
            this.columnHeader11.Width = 80;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "规范图数量";
            this.columnHeader12.Width = 80;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "上传店铺";
            this.columnHeader13.Width = 80;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "上传词";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "货款比";
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "SKU货款";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "成本";
            this.columnHeader17.Width = 100;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "重";
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "宽";
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "厚";
            this.columnHeader20.Width = 50;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "高";
            this.columnHeader21.Width = 50;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "优惠券";
            this.columnHeader22.Width = 50;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "购买方";
            this.columnHeader23.Width = 50;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "开关";
            this.columnHeader24.Width = 50;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "客户端尺码";
            this.columnHeader25.Width = 250;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "其他信息";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(30, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(129, 35);
            this.button1.TabIndex = 5;
            this.button1.Text = ra.ua.gt();
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvMain);
            this.splitContainer1.Size = new System.Drawing.Size(1605, 656);
            this.splitContainer1.SplitterDistance = 101;
            this.splitContainer1.TabIndex = 6;
            // 
            // PLCMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1605, 656);
            this.Controls.Add(this.splitContainer1);
            this.Name = "PLCMForm";
            this.Text = "PLCMForm";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
