using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace 客户端
{
    /// <summary>
    /// 搜索店小秘类目：输入关键词搜索，双击（或选中后点「选择」）一个类目即通过 DataUpdated 交回并关闭。
    /// 请求经 dlxx.Http 发出，带店铺登录后的 cookie。
    /// </summary>
    public class SearchLMForm : Form
    {
        public const string SearchUrl = "https://www.dianxiaomi.com/api/category/search.json";

        public DLXX dlxx;

        public event Action<DataSSLM> DataUpdated;

        private System.ComponentModel.IContainer components = null;
        private Label lbl_keyword;
        private TextBox txt_keyword;
        private Button btn_search;
        private ListView lv_lm;
        private Button btn_pick;
        private Label lbl_status;

        public SearchLMForm()
        {
            InitializeComponent();
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            string kw = txt_keyword.Text.Trim();
            if (kw.Length == 0) { lbl_status.Text = "请输入关键词"; return; }
            if (dlxx == null || dlxx.Http == null) { lbl_status.Text = "店铺未登录"; return; }
            lv_lm.Items.Clear();
            string reply = dlxx.Http.DoPost(SearchUrl, "keyword=" + Uri.EscapeDataString(kw), 1, "");
            RSSSLM rs = null;
            try { rs = JsonConvert.DeserializeObject<RSSSLM>(reply); } catch { }
            if (rs == null || rs.code != 0 || rs.data == null)
            {
                lbl_status.Text = "搜索失败：" + (rs != null && !string.IsNullOrEmpty(rs.msg) ? rs.msg : "店小秘未返回数据");
                return;
            }
            foreach (DataSSLM category in rs.data)
            {
                ListViewItem item = new ListViewItem(category.catId);
                item.SubItems.Add(category.catName);
                item.SubItems.Add(category.catType);
                item.SubItems.Add(category.enabledModel ? "是" : "否");
                item.Tag = category;
                lv_lm.Items.Add(item);
            }
            lbl_status.Text = "找到 " + rs.data.Count + " 个类目";
        }

        private void Pick()
        {
            if (lv_lm.SelectedItems.Count != 1) return;
            DataSSLM category = lv_lm.SelectedItems[0].Tag as DataSSLM;
            if (category == null) return;
            DataUpdated?.Invoke(category);
            Close();
        }

        private void lv_lm_DoubleClick(object sender, EventArgs e)
        {
            Pick();
        }

        private void btn_pick_Click(object sender, EventArgs e)
        {
            Pick();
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
            lbl_keyword = new Label();
            txt_keyword = new TextBox();
            btn_search = new Button();
            lv_lm = new ListView();
            btn_pick = new Button();
            lbl_status = new Label();
            SuspendLayout();
            lbl_keyword.AutoSize = true;
            lbl_keyword.Location = new Point(12, 15);
            lbl_keyword.Name = "lbl_keyword";
            lbl_keyword.Text = "关键词：";
            txt_keyword.Location = new Point(72, 12);
            txt_keyword.Name = "txt_keyword";
            txt_keyword.Size = new Size(300, 21);
            txt_keyword.TabIndex = 0;
            btn_search.Location = new Point(380, 10);
            btn_search.Name = "btn_search";
            btn_search.Size = new Size(80, 25);
            btn_search.TabIndex = 1;
            btn_search.Text = "搜索";
            btn_search.UseVisualStyleBackColor = true;
            btn_search.Click += btn_search_Click;
            lv_lm.Location = new Point(12, 42);
            lv_lm.Name = "lv_lm";
            lv_lm.Size = new Size(560, 300);
            lv_lm.TabIndex = 2;
            lv_lm.View = View.Details;
            lv_lm.FullRowSelect = true;
            lv_lm.MultiSelect = false;
            lv_lm.Columns.Add("类目ID", 90);
            lv_lm.Columns.Add("类目名称", 300);
            lv_lm.Columns.Add("类型", 70);
            lv_lm.Columns.Add("模特图", 70);
            lv_lm.DoubleClick += lv_lm_DoubleClick;
            btn_pick.Location = new Point(492, 350);
            btn_pick.Name = "btn_pick";
            btn_pick.Size = new Size(80, 25);
            btn_pick.TabIndex = 3;
            btn_pick.Text = "选择";
            btn_pick.UseVisualStyleBackColor = true;
            btn_pick.Click += btn_pick_Click;
            lbl_status.AutoSize = true;
            lbl_status.Location = new Point(12, 356);
            lbl_status.Name = "lbl_status";
            lbl_status.Text = "";
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 386);
            Controls.Add(lbl_keyword);
            Controls.Add(txt_keyword);
            Controls.Add(btn_search);
            Controls.Add(lv_lm);
            Controls.Add(btn_pick);
            Controls.Add(lbl_status);
            AcceptButton = btn_search;
            Name = "SearchLMForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "搜索类目";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
