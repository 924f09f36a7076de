/*
 * Shows a window for editing a list of TFFAPlcm products, each with a cmlist of TFFACm rows. On
 * Load it fetches the list from TFFAPlcmStore, narrows it with the user's filters into the cmbPlcm
 * picker, and shows the picked product (current) in five top text boxes and in a DataGridView
 * whose columns map one-to-one onto TFFAPlcmIo.Cols. Edits go straight back into the in-memory
 * objects: top boxes through ApplyUiToCurrent, grid cells through TFFAPlcmIo.Set, and both set
 * dirty. The suppress flag is raised around each programmatic refill so that change events neither
 * write back nor mark dirty. Submit sends the whole list through store.SaveDoc and then reloads,
 * import replaces the list from a file, and export writes it through TFFAPlcmIo.Export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    // 产品配置窗口: 顶部产品选择与产品字段、筛选条、SKU 表格(自绘三层表头)与说明页,底部提交/导入/导出/模板。
    public class TFFAPlcmForm : Form
    {
        /// <summary>
        /// Never null after construction, because the constructor builds a fallback store from null
        /// and Application.StartupPath when none is passed.
        /// </summary>
        readonly TFFAPlcmStore store;

        /// <summary>
        /// The whole product list, replaced as a unit by LoadFromServer and DoImport. Picker items
        /// hold references to these same objects, so editing current edits the list entry itself.
        /// </summary>
        List<TFFAPlcm> plcms = new List<TFFAPlcm>();
        /// <summary>
        /// Count of products per trimmed cpdm, rebuilt on each load and compared ignoring case, so
        /// "ab1" and "AB1 " land on the same key with a count of 2. Blank codes are not counted.
        /// </summary>
        readonly Dictionary<string, int> plcmCpdmCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Active filters as (column, text) pairs, kept in the order they were added. MatchFilters
        /// requires all of them, and the same pair may be added twice.
        /// </summary>
        readonly List<KeyValuePair<TFFAPlcmIo.Col, string>> filters = new List<KeyValuePair<TFFAPlcmIo.Col, string>>();
        /// <summary>
        /// Null when the picker has no selection. Otherwise it is the same object as the selected
        /// picker item.
        /// </summary>
        TFFAPlcm current;   // 当前选中的产品
        ComboBox cmbPlcm;
        Button btnReload;

        bool dirty;              // 有未提交改动
        bool suppress;           // 程序化刷新界面时屏蔽事件
        bool serverEmpty;        // 已加载但没有任何产品

        // 顶部产品区
        Panel panelTop;
        Label lblPickerTop;
        /// <summary>
        /// Created in this order by AddTopRow; boxCpmc comes first and is the only box LayoutTop
        /// shrinks when space runs short.
        /// </summary>
        TextBox boxCpmc, boxCpdm, boxXspt, boxZd, boxTpsl;
        Label lblCurrent, lblStat, lblPickerHint;
        List<Control[]> leftLabelBoxPairs;      // 标签+输入框成对,布局时逐对排放
        // 底部操作
        Button btnClose, btnSubmit, btnImport, btnExport, btnTemplate;

        // 筛选条
        ComboBox cmbFilterCol;
        TextBox boxFilterText;
        Label lblFilter;

        // SKU 区
        TabControl tabs;
        /// <summary>
        /// Column i shows TFFAPlcmIo.Cols[i] and is named i.ToString(); each row's Tag holds the
        /// TFFACm it displays, in cmlist order.
        /// </summary>
        DataGridView grid;
        Panel gridHeaderPanel;                  // 自绘表头面板(分组行/字段名行/说明行)
        Font hdrFontB;                          // 分组名
        Font hdrFontR;                          // 字段名
        Font hdrFontS;                          // 说明
        Button btnAddSku, btnDelSku, btnUp, btnDown, btnExtra;

        // 表头三行高度,由 MeasureHeader 按文字量取
        int groupRowH = 24;
        int nameRowH = 42;
        int noteRowH = 44;

        /// <summary>
        /// Controls are built here, but data is only fetched in the Load handler, so the window
        /// exists before the store is queried.
        /// </summary>
        public TFFAPlcmForm(TFFAPlcmStore store)
        {
            this.store = store ?? new TFFAPlcmStore(null, Application.StartupPath);
            BuildUI();
            Load += OnFormLoad;
        }

        // 打开窗口(非模态,便于与主窗并行操作)
        public static void Open(Form owner, TFFAPlcmStore store)
        {
            TFFAPlcmForm f = new TFFAPlcmForm(store);
            // With an owner, the window is owned by it (it stays above and minimizes with the
            // owner) while both remain usable.
            if (owner != null) f.Show(owner); else f.Show();
        }

        void BuildUI()
        {
            // The starting client size of 1300x760 may be reduced later by ResizeForScreen on
            // smaller screens.
            Text = ra.ua.Kz(); StartPosition = FormStartPosition.CenterParent; WindowState = FormWindowState.Normal; ClientSize = new Size(1300, 760); MinimumSize = new Size(1120, 660); Font = new Font(ra.ua.kA(), 9); ShowIcon = false; KeyPreview = true;
            hdrFontB = new Font(ra.ua.kA(), 8.5f, FontStyle.Bold);
            hdrFontR = new Font(ra.ua.kA(), 8f);
            hdrFontS = new Font(ra.ua.kA(), 7.5f);
            // The three header fonts are used by every header paint and measure, so they live as
            // long as the form and are released when it is disposed.
            Disposed += (s, e) => { hdrFontB.Dispose(); hdrFontR.Dispose(); hdrFontS.Dispose(); };

            // ===== 顶部栏（产品选择 + 产品字段 + 当前信息）=====
            panelTop = new Panel { Dock = DockStyle.Top };
            leftLabelBoxPairs = new List<Control[]>();
            lblPickerTop = new Label() { Text = ra.ua.ka(), AutoSize = true };
            cmbPlcm = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            // Any selection change, by the user or by code, goes through SelectPicked; that method
            // returns at once while suppress is set.
            cmbPlcm.SelectedIndexChanged += (s, e) => SelectPicked();
            btnReload = new Button() { Text = ra.ua.kB(), Width = 78, Height = 26 };
            btnReload.Click += (s, e) => DoReload();
            lblCurrent = new Label() { AutoSize = false, Height = 20, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.FromArgb(30, 60, 120) };
            boxCpmc = AddTopRow(ra.ua.kb(), 200, ra.ua.kC());
            boxCpdm = AddTopRow(ra.ua.kc(), 110, ra.ua.kD());
            boxXspt = AddTopRow(ra.ua.kd(), 140, ra.ua.kE());
            boxZd = AddTopRow(ra.ua.Im(), 120, ra.ua.ke());
            boxTpsl = AddTopRow(ra.ua.kF(), 90, ra.ua.kf());

            lblPickerHint = new Label() { AutoSize = false, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.FromArgb(120, 120, 120), Text = ra.ua.kG() };
            lblStat = new Label() { AutoSize = false, Height = 18, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.FromArgb(110, 110, 110) };
            panelTop.Controls.Add(lblPickerTop);
            panelTop.Controls.Add(cmbPlcm);
            panelTop.Controls.Add(btnReload);
            panelTop.Controls.Add(lblCurrent);
            panelTop.Controls.Add(lblPickerHint);
            panelTop.Controls.Add(lblStat);
            // LayoutTop also sets panelTop.Height, which raises Resize again; the second pass
            // computes the same height and assigns nothing, so the cycle stops there.
            panelTop.Resize += (s, e) => LayoutTop();

            tabs = new TabControl() { Dock = DockStyle.Fill, SizeMode = TabSizeMode.Normal };
            tabs.TabPages.Add(BuildSkuTab());
            tabs.TabPages.Add(BuildHelpTab());

            // ===== 底部操作 =====
            FlowLayoutPanel panelBottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 52, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Padding = new Padding(10, 12, 10, 10) };
            btnClose = new Button() { Text = ra.ua.ai(), Width = 78, Height = 28 };
            btnClose.Click += (s, e) => Close();
            btnSubmit = new Button() { Text = ra.ua.kg(), Width = 120, Height = 28 };
            btnSubmit.Click += (s, e) => DoSubmitAll();
            new ToolTip().SetToolTip(btnSubmit, ra.ua.kH());
            btnImport = new Button() { Text = ra.ua.kh(), Width = 90, Height = 28 };
            btnImport.Click += (s, e) => DoImport();
            new ToolTip().SetToolTip(btnImport, ra.ua.kI());
            btnExport = new Button() { Text = ra.ua.ki(), Width = 90, Height = 28 };
            btnExport.Click += (s, e) => DoExport();
            new ToolTip().SetToolTip(btnExport, ra.ua.kJ());
            // Hidden at first; RefreshForm shows and enables it only when the store loaded with no
            // products.
            btnTemplate = new Button() { Text = ra.ua.kj(), Width = 110, Height = 28, Visible = false };
            btnTemplate.Click += (s, e) => DoExportTemplate();
            new ToolTip().SetToolTip(btnTemplate, ra.ua.kK());
            panelBottom.Controls.Add(btnClose);
            panelBottom.Controls.Add(btnSubmit);
            panelBottom.Controls.Add(btnImport);
            panelBottom.Controls.Add(btnExport);
            panelBottom.Controls.Add(btnTemplate);

            // Docked controls are laid out in reverse order of addition, so tabs (added first,
            // Fill) takes what is left. panelTop (added last) takes the top edge, the filter bar
            // sits under it, and panelBottom takes the bottom.
            Controls.Add(tabs);
            Controls.Add(panelBottom);
            Controls.Add(BuildFilterBar());
            Controls.Add(panelTop);

            // This early layout runs before the final window size is known; OnFormLoad runs it
            // again.
            LayoutTop();
            FormClosing += OnClosing;
        }

        void OnFormLoad(object sender, EventArgs e)
        {
            // ResizeForScreen runs first so that LayoutTop sees the final width. MeasureHeader
            // needs the grid columns, which exist by now. LoadFromServer(null) then falls back to
            // the first picker item, since current is still null.
            ResizeForScreen();
            LayoutTop();
            MeasureHeader();
            LoadFromServer(null);
        }

        // 若窗口超出屏幕工作区则缩小并居中
        void ResizeForScreen()
        {
            try
            {
                Rectangle workArea = Screen.FromControl(this).WorkingArea;
                // Limits are the work area less 80 pixels, with floors of 1000 and 620. For a
                // 1366x728 work area they are 1286 and 648, so a window 1316 wide and 799 tall is
                // cut to 1286x648 and centred.
                int maxW = Math.Max(1000, workArea.Width - 80), maxH = Math.Max(620, workArea.Height - 80);
                if (Width <= maxW && Height <= maxH) return;
                WindowState = FormWindowState.Normal;
                Size = new Size(Math.Min(Width, maxW), Math.Min(Height, maxH));
                Location = new Point(workArea.Left + Math.Max(0, (workArea.Width - Width) / 2), workArea.Top + Math.Max(0, (workArea.Height - Height) / 2));
            }
            catch { }
        }

        /// <summary>
        /// Linear search of TFFAPlcmIo.Cols by Key using ordinal string equality; it returns -1
        /// when no column has that key.
        /// </summary>
        static int ColIndex(string key)
        {
            for (int i = 0; i < TFFAPlcmIo.Cols.Length; i++)
                if (TFFAPlcmIo.Cols[i].Key == key) return i;
            return -1;
        }

        #region 顶部栏

        /// <summary>
        /// Width is also kept in Tag so LayoutTop can restore the built width. Each text change
        /// marks dirty and pushes product values into the grid; both steps do nothing while
        /// suppress is set.
        /// </summary>
        TextBox AddTopRow(string label, int width, string tip)
        {
            Label lbl = new Label() { Text = label, AutoSize = true };
            TextBox box = new TextBox() { Width = width, Tag = width };
            if (!string.IsNullOrEmpty(tip)) new ToolTip().SetToolTip(box, tip);
            box.TextChanged += (s, e) => { MarkDirty(); SyncProductCells(); };
            panelTop.Controls.Add(lbl);
            panelTop.Controls.Add(box);
            leftLabelBoxPairs.Add(new Control[] { lbl, box });
            return box;
        }

        // 顶部栏随宽度自适应布局
        void LayoutTop()
        {
            if (panelTop == null || leftLabelBoxPairs == null) return;
            // A 14-pixel margin is kept on each side. Below 200 usable pixels, for example while
            // minimized, the previous layout is left untouched.
            int avail = panelTop.ClientSize.Width - 14 - 14;
            if (avail < 200) return;
            int right = 14 + avail;
            Size pickerLblSize = lblPickerTop.GetPreferredSize(Size.Empty);
            int comboH = cmbPlcm.Height;
            int rowH = Math.Max(Math.Max(pickerLblSize.Height, comboH), btnReload.Height);
            int y = 10;
            lblPickerTop.SetBounds(14, y + (rowH - pickerLblSize.Height) / 2, pickerLblSize.Width, pickerLblSize.Height);
            int x = 14 + pickerLblSize.Width + 8;
            // The picker takes 52% of the width but at least 360, and is capped so the reload
            // button still fits after a 10-pixel gap, never going below 240. With avail 1272 it
            // asks for 661, which fits unless the label pushes x past about 523.
            int comboW = Math.Max(360, (int)(avail * 0.52f));
            int maxComboW = right - btnReload.Width - 10 - x;
            if (comboW > maxComboW) comboW = Math.Max(240, maxComboW);
            cmbPlcm.SetBounds(x, y + (rowH - comboH) / 2, comboW, comboH);
            btnReload.SetBounds(x + comboW + 10, y + (rowH - btnReload.Height) / 2, btnReload.Width, btnReload.Height);
            y += rowH + 6;

            // Every label/box pair is centred in a row as tall as the tallest label or box.
            int pairH = 0;
            foreach (Control[] pair in leftLabelBoxPairs)
                pairH = Math.Max(pairH, Math.Max(pair[0].GetPreferredSize(Size.Empty).Height, pair[1].Height));
            // The product-name box starts from its built width, so it grows back when room returns.
            Control first = leftLabelBoxPairs[0][1];
            first.Width = (int)first.Tag;
            int total = 0;
            for (int i = 0; i < leftLabelBoxPairs.Count; i++)
            {
                // Each pair needs label width + 8 + box width, plus 18 between pairs. If the total
                // is 1400 and avail is 1272, the name box gives up 128 pixels: 200 becomes 72,
                // which the 110 floor raises to 110, so the row can still overflow.
                total += leftLabelBoxPairs[i][0].GetPreferredSize(Size.Empty).Width + 8 + leftLabelBoxPairs[i][1].Width;
                if (i < leftLabelBoxPairs.Count - 1) total += 18;
            }
            if (total > avail)
            {
                first.Width = Math.Max(110, first.Width - (total - avail));
            }
            x = 14;
            for (int i = 0; i < leftLabelBoxPairs.Count; i++)
            {
                Control lbl = leftLabelBoxPairs[i][0];
                Control box = leftLabelBoxPairs[i][1];
                Size ls = lbl.GetPreferredSize(Size.Empty);
                lbl.SetBounds(x, y + (pairH - ls.Height) / 2, ls.Width, ls.Height);
                x += ls.Width + 8;
                box.SetBounds(x, y + (pairH - box.Height) / 2, box.Width, box.Height);
                x += box.Width + 18;
            }
            y += pairH + 6;

            Size hintSize = lblPickerHint.GetPreferredSize(Size.Empty);
            int hintW = Math.Min(hintSize.Width, avail);
            // The hint is hidden once it would be narrower than 80 pixels, rather than showing as
            // a stub.
            lblPickerHint.Visible = hintW >= 80;
            lblPickerHint.SetBounds(14, y, hintW, hintSize.Height);
            y += hintSize.Height + 6;
            lblCurrent.SetBounds(14, y, avail, 20);
            y += 22;
            lblStat.SetBounds(14, y, avail, 18);
            y += 26;
            // The panel's height follows its content; y now holds the bottom of the last label
            // plus spacing.
            if (panelTop.Height != y) panelTop.Height = y;
        }

        #endregion

        #region 筛选

        Panel BuildFilterBar()
        {
            // Lays out the filter controls left to right on one line without wrapping.
            FlowLayoutPanel bar = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 36, FlowDirection = FlowDirection.LeftToRight, WrapContents = false, Padding = new Padding(10, 4, 10, 2) };
            bar.Controls.Add(new Label() { Text = ra.ua.kk(), AutoSize = true, Margin = new Padding(3, 9, 3, 0) });
            cmbFilterCol = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
            // 常用列排在前面,其余按列序
            int[] preferred = new int[] { ColIndex(ra.ua.kL()), ColIndex(ra.ua.kl()), ColIndex(ra.ua.kM()), ColIndex(ra.ua.Il()), ColIndex(ra.ua.km()) };
            List<int> order = new List<int>();
            // Preferred columns come first, in their given order, with any key not found (-1)
            // dropped. Only indexes below TFFAPlcmIo.RequiredCols are appended after them, so a
            // later column is offered only when it is one of the preferred ones.
            order.AddRange(preferred.Where(i => i >= 0));
            for (int i = 0; i < TFFAPlcmIo.RequiredCols; i++)
                if (!order.Contains(i)) order.Add(i);
            foreach (int i in order)
            {
                TFFAPlcmIo.Col col = TFFAPlcmIo.Cols[i];
                bool common = Array.IndexOf(preferred, i) >= 0;
                // Item text is a prefix that marks preferred columns, then the column letter, a
                // separator, and the column's Note or its Name when Note is empty.
                cmbFilterCol.Items.Add(new ColItem { Col = col, Text = (common ? ra.ua.kN() : ra.ua.G()) + TFFAPlcmIo.ColLetter(i) + ra.ua.aa() + (col.Note.Length > 0 ? col.Note : col.Name) });
            }
            // This relies on the loop above having added at least one item.
            cmbFilterCol.SelectedIndex = 0;
            bar.Controls.Add(cmbFilterCol);
            boxFilterText = new TextBox() { Width = 180 };
            new ToolTip().SetToolTip(boxFilterText, ra.ua.kn());
            bar.Controls.Add(boxFilterText);
            Button btnAddFilter = new Button() { Text = ra.ua.kO(), Width = 76, Height = 26 };
            btnAddFilter.Click += (s, e) => AddFilter();
            bar.Controls.Add(btnAddFilter);
            Button btnRefresh = new Button() { Text = ra.ua.ko(), Width = 62, Height = 26 };
            // Rebuilds the picker from the in-memory list with the current filters, without going
            // back to the store.
            btnRefresh.Click += (s, e) => { RebuildPicker(); SelectPicked(); };
            new ToolTip().SetToolTip(btnRefresh, ra.ua.kP());
            bar.Controls.Add(btnRefresh);
            Button btnClearFilter = new Button() { Text = ra.ua.kp(), Width = 56, Height = 26 };
            btnClearFilter.Click += (s, e) => ClearFilters();
            bar.Controls.Add(btnClearFilter);
            lblFilter = new Label() { Text = ra.ua.kQ(), AutoSize = true, Margin = new Padding(6, 9, 3, 0), ForeColor = Color.FromArgb(30, 60, 120) };
            bar.Controls.Add(lblFilter);
            return bar;
        }

        void AddFilter()
        {
            ColItem item = cmbFilterCol.SelectedItem as ColItem;
            // The entered text is trimmed; a missing column or empty text only sets a status
            // message and adds nothing.
            string text = (boxFilterText.Text ?? ra.ua.G()).Trim();
            if (item == null || text.Length == 0) { SetStatus(ra.ua.kq()); return; }
            // Each new filter narrows the picker further, because MatchFilters requires every
            // entry.
            filters.Add(new KeyValuePair<TFFAPlcmIo.Col, string>(item.Col, text));
            RefreshFilterLabel();
            RebuildPicker();
            SelectPicked();
        }

        void ClearFilters()
        {
            filters.Clear();
            RefreshFilterLabel();
            RebuildPicker();
            SelectPicked();
        }

        void RefreshFilterLabel()
        {
            // With filters present, the label lists each as the column Note, a separator and the
            // search text, joined in the order they were added.
            lblFilter.Text = filters.Count == 0 ? ra.ua.kQ() : ra.ua.kR() + string.Join(ra.ua.kr(), filters.Select(f => f.Key.Note + ra.ua.qw() + f.Value).ToArray());
        }

        // 产品级列匹配产品本身,SKU 级列任一 SKU 匹配即可;所有条件均需满足
        bool MatchFilters(TFFAPlcm p)
        {
            // Matching is a case-insensitive substring test. A product-level filter looks at the
            // product's own cell; an SKU-level filter passes if any one SKU's cell contains the
            // text. A product with a null or empty cmlist therefore fails every SKU-level filter.
            if (filters.Count == 0) return true;
            foreach (KeyValuePair<TFFAPlcmIo.Col, string> f in filters)
            {
                TFFAPlcmIo.Col col = f.Key;
                if (col.Product)
                {
                    if (TFFAPlcmIo.Cell(p, null, col).IndexOf(f.Value, StringComparison.OrdinalIgnoreCase) < 0) return false;
                    continue;
                }
                bool any = false;
                foreach (TFFACm c in p.cmlist ?? new List<TFFACm>())
                {
                    if (TFFAPlcmIo.Cell(p, c, col).IndexOf(f.Value, StringComparison.OrdinalIgnoreCase) >= 0) { any = true; break; }
                }
                if (!any) return false;
            }
            return true;
        }

        #endregion

        #region 构建表格

        TabPage BuildSkuTab()
        {
            TabPage page = new TabPage(ra.ua.gT());
            // The toolbar buttons sit at fixed positions; the hint label starts at x 396, just
            // past the last button.
            Panel toolbar = new Panel() { Dock = DockStyle.Top, Height = 36 };
            btnAddSku = new Button() { Text = ra.ua.kS(), Location = new Point(6, 5), Width = 104, Height = 26 };
            btnAddSku.Click += (s, e) => DoAddSku();
            btnDelSku = new Button() { Text = ra.ua.ks(), Location = new Point(114, 5), Width = 84, Height = 26 };
            btnDelSku.Click += (s, e) => DoDelSku();
            btnUp = new Button() { Text = ra.ua.kT(), Location = new Point(202, 5), Width = 40, Height = 26 };
            btnUp.Click += (s, e) => DoMove(-1);
            btnDown = new Button() { Text = ra.ua.kt(), Location = new Point(246, 5), Width = 40, Height = 26 };
            btnDown.Click += (s, e) => DoMove(1);
            btnExtra = new Button() { Text = ra.ua.kU(), Location = new Point(294, 5), Width = 92, Height = 26 };
            btnExtra.Click += (s, e) => DoEditExtra();
            new ToolTip().SetToolTip(btnExtra, ra.ua.ku());
            toolbar.Controls.Add(btnAddSku);
            toolbar.Controls.Add(btnDelSku);
            toolbar.Controls.Add(btnUp);
            toolbar.Controls.Add(btnDown);
            toolbar.Controls.Add(btnExtra);
            Label lblGridHint = new Label() { AutoSize = false, Height = 20, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.FromArgb(110, 110, 110), Text = ra.ua.kV() };
            toolbar.Controls.Add(lblGridHint);
            toolbar.Resize += (s, e) =>
            {
                int left = 396;
                lblGridHint.Left = left;
                lblGridHint.Top = 8;
                // The hint takes the rest of the toolbar width, with an 8-pixel right margin, and
                // never a negative width.
                lblGridHint.Width = Math.Max(0, toolbar.ClientSize.Width - left - 8);
            };

            // The painted header sits docked above the grid. Its height is the sum of the three
            // row heights and is reset by MeasureHeader.
            gridHeaderPanel = new Panel() { Dock = DockStyle.Top, Height = groupRowH + nameRowH + noteRowH, BackColor = Color.White };
            gridHeaderPanel.Paint += GridHeaderPanel_Paint;
            gridHeaderPanel.Resize += (s, e) => gridHeaderPanel.Invalidate();

            grid = MakeGrid();
            // Because the grid draws no header of its own, the panel must repaint on scroll,
            // resize and column width change, which the handlers below do.
            grid.ColumnHeadersVisible = false;   // 表头由 gridHeaderPanel 自绘
            grid.RowTemplate.Height = Math.Max(24, grid.Font.Height + 12);
            for (int i = 0; i < TFFAPlcmIo.Cols.Length; i++)
            {
                TFFAPlcmIo.Col col = TFFAPlcmIo.Cols[i];
                // The column name holds the index so grid_CellValueChanged can map a cell back to
                // its TFFAPlcmIo.Col. Product-level columns are read-only in the grid and change
                // only through the top boxes.
                grid.Columns.Add(MakeTextCol(col.Name, i.ToString(), ColWidth(col), col.Product));
            }
            grid.CellValueChanged += grid_CellValueChanged;
            // The empty handler stops the grid's default error dialog when a cell value cannot be
            // shown.
            grid.DataError += (s, e) => { };
            grid.Scroll += (s, e) => { if (gridHeaderPanel != null) gridHeaderPanel.Invalidate(); };
            // Wrapped name and note heights depend on column width, so a width change re-measures
            // before repainting.
            grid.ColumnWidthChanged += (s, e) => { MeasureHeader(); if (gridHeaderPanel != null) gridHeaderPanel.Invalidate(); };
            grid.SizeChanged += (s, e) => { if (gridHeaderPanel != null) gridHeaderPanel.Invalidate(); };
            // The grid is added first so it fills what remains after the toolbar and header panel,
            // both docked at the top, take their space.
            page.Controls.Add(grid);
            page.Controls.Add(gridHeaderPanel);
            page.Controls.Add(toolbar);
            return page;
        }

        // 列宽按 DPI 缩放,且不窄于字段名单行宽度
        int ColWidth(TFFAPlcmIo.Col col)
        {
            // Design widths are scaled from 96 DPI, then raised to fit the single-line name plus
            // 18. At 144 DPI a width of 100 becomes 150; if the name measures 160 the column gets
            // 178. The result is never below 56, and if measuring fails the unscaled width is
            // used.
            int w;
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    float scale = g.DpiX / 96f;
                    w = (int)Math.Round(col.Width * scale);
                    int textW = TextRenderer.MeasureText(g, col.Name, hdrFontR, new Size(int.MaxValue, 0), TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Width + 18;
                    if (w < textW) w = textW;
                }
            }
            catch { w = col.Width; }
            return Math.Max(56, w);
        }

        // 按当前列宽量取表头三行高度
        void MeasureHeader()
        {
            // The group row is one line of bold text plus 10. The name and note rows are the
            // tallest text among all columns, wrapped to column width less 8 (at least 40) plus
            // 10, with floors of 24 and 26; a note that wraps to three 12-pixel lines makes the
            // note row 46.
            if (grid == null || grid.Columns.Count == 0) return;
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    int groupH = TextRenderer.MeasureText(g, ra.ua.kv(), hdrFontB, new Size(int.MaxValue, 0), TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Height + 10;
                    int nameH = 24;
                    int noteH = 26;
                    for (int i = 0; i < TFFAPlcmIo.Cols.Length && i < grid.Columns.Count; i++)
                    {
                        int w = Math.Max(40, grid.Columns[i].Width - 8);
                        Size ns = TextRenderer.MeasureText(g, TFFAPlcmIo.Cols[i].Name, hdrFontR, new Size(w, 0), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
                        Size ts = TextRenderer.MeasureText(g, TFFAPlcmIo.Cols[i].Note, hdrFontS, new Size(w, 0), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
                        if (ns.Height + 10 > nameH) nameH = ns.Height + 10;
                        if (ts.Height + 10 > noteH) noteH = ts.Height + 10;
                    }
                    groupRowH = groupH;
                    nameRowH = nameH;
                    noteRowH = noteH;
                    int total = groupRowH + nameRowH + noteRowH;
                    if (gridHeaderPanel != null && gridHeaderPanel.Height != total) gridHeaderPanel.Height = total;
                }
            }
            catch { }
        }

        // 自绘表头: 第1行合并分组名,第2行字段名,第3行说明;随表格横向滚动
        void GridHeaderPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.FromArgb(250, 251, 253));
            if (grid == null || grid.Columns.Count == 0) return;
            // Column 0 starts right after the row headers and moves left as the grid scrolls, so
            // the header stays aligned with the cells.
            int x0 = grid.RowHeadersWidth - grid.HorizontalScrollingOffset;
            int panelW = gridHeaderPanel.ClientSize.Width;
            int gh = groupRowH, nh = nameRowH, th = noteRowH;
            // Each span gives an inclusive first and last column index. The merged cell spans
            // their total width and shows the Group of its first column.
            foreach (int[] span in TFFAPlcmIo.GroupSpans())
            {
                int left = hdrLeft(span[0], x0);
                int width = 0;
                for (int i = span[0]; i <= span[1]; i++) width += grid.Columns[i].Width;
                // Spans lying wholly outside the visible panel are skipped; partly visible ones
                // are still drawn and clipped.
                if (left + width < 0 || left > panelW) continue;
                Rectangle rc = new Rectangle(left, 0, width, gh);
                using (SolidBrush b = new SolidBrush(Color.FromArgb(226, 232, 240))) g.FillRectangle(b, rc);
                using (Pen pen = new Pen(Color.FromArgb(190, 196, 205))) g.DrawRectangle(pen, rc);
                TextRenderer.DrawText(g, TFFAPlcmIo.Cols[span[0]].Group, hdrFontB, rc, Color.FromArgb(30, 60, 110), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
            }
            for (int i = 0; i < TFFAPlcmIo.Cols.Length; i++)
            {
                int left = hdrLeft(i, x0);
                int width = grid.Columns[i].Width;
                if (left + width < 0 || left > panelW) continue;
                Rectangle nameRc = new Rectangle(left, gh, width, nh);
                TextRenderer.DrawText(g, TFFAPlcmIo.Cols[i].Name, hdrFontR, nameRc, Color.FromArgb(40, 40, 40), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                Rectangle noteRc = new Rectangle(left, gh + nh, width, th);
                TextRenderer.DrawText(g, TFFAPlcmIo.Cols[i].Note, hdrFontS, noteRc, Color.FromArgb(120, 120, 120), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                using (Pen pen = new Pen(Color.FromArgb(215, 219, 226)))
                {
                    // Each column gets a left border across the name and note rows and a rule
                    // between those two rows; the closing line below marks the bottom edge of the
                    // whole header.
                    g.DrawLine(pen, left, gh, left, gh + nh + th);
                    g.DrawLine(pen, left, gh + nh, left + width, gh + nh);
                }
            }
            using (Pen pen = new Pen(Color.FromArgb(180, 186, 196)))
                g.DrawLine(pen, 0, gh + nh + th - 1, panelW, gh + nh + th - 1);
        }

        // 第 col 列在表头面板中的左边界
        int hdrLeft(int col, int rowsStart) { int x = rowsStart; for (int i = 0; i < col; i++) x += grid.Columns[i].Width; return x; }

        TabPage BuildHelpTab()
        {
            // A read-only, word-wrapped text box showing HelpText fills the page.
            return new TabPage(ra.ua.kW())
            {
                Controls = { new TextBox() { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, WordWrap = true, Font = new Font(ra.ua.kA(), 9.5f), BackColor = Color.White, Text = HelpText() } }
            };
        }

        string HelpText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ra.ua.kw());
            sb.AppendLine(ra.ua.kX());
            sb.AppendLine(ra.ua.kx());
            sb.AppendLine();
            sb.AppendLine(ra.ua.kY());
            // This is the one help line that is built from data: it includes the number of columns
            // in TFFAPlcmIo.Cols.
            sb.AppendLine(ra.ua.ky() + TFFAPlcmIo.Cols.Length.ToString() + ra.ua.kZ());
            sb.AppendLine(ra.ua.kz());
            sb.AppendLine(ra.ua.LA());
            sb.AppendLine(ra.ua.La());
            sb.AppendLine();
            sb.AppendLine(ra.ua.LB());
            sb.AppendLine(ra.ua.Lb());
            sb.AppendLine(ra.ua.LC());
            sb.AppendLine(ra.ua.Lc());
            sb.AppendLine(ra.ua.LD());
            sb.AppendLine(ra.ua.Ld());
            sb.AppendLine();
            sb.AppendLine(ra.ua.LE());
            sb.AppendLine(ra.ua.Le());
            sb.AppendLine();
            sb.AppendLine(ra.ua.LF());
            sb.AppendLine(ra.ua.Lf());
            sb.AppendLine(ra.ua.LG());
            sb.AppendLine(ra.ua.Lg());
            return sb.ToString();
        }

        static DataGridView MakeGrid()
        {
            // Column widths stay as set, because the auto-size mode is None. The user cannot add,
            // delete or resize rows here; rows change only through the toolbar.
            DataGridView dg = new DataGridView()
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None,   // 禁止列宽被表格自动改动
                BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.FixedSingle,
                RowHeadersWidth = 52,                                       // 行头显示序号
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                MultiSelect = false, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                RowTemplate = { Height = 24 },
            };
            dg.RowPostPaint += (s, e) =>
            {
                // Draws the 1-based row number right-aligned in the row header; because rows are
                // added in cmlist order, the number is the SKU's position in the list.
                string rn = (e.RowIndex + 1).ToString();
                TextRenderer.DrawText(e.Graphics, rn, dg.RowHeadersDefaultCellStyle.Font,
                    new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dg.RowHeadersWidth - 4, e.RowBounds.Height),
                    SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            };
            return dg;
        }

        static DataGridViewTextBoxColumn MakeTextCol(string header, string name, int width, bool readOnly)
        {
            // Columns cannot be sorted, so grid row order always matches cmlist order, which
            // DoMove relies on when it uses the row index as the list index.
            return new DataGridViewTextBoxColumn() { HeaderText = header, Name = name, Width = width, ReadOnly = readOnly, SortMode = DataGridViewColumnSortMode.NotSortable };
        }

        #endregion

        #region 加载/刷新

        // 从存储加载产品,再选中指定产品(或原选中产品)
        /// <summary>True when the store's products were loaded (an empty store included).</summary>
        bool LoadFromServer(TFFAPlcm preferred)
        {
            // Offline leaves the list empty and only sets a status. A null result from LoadDoc
            // turns into an error text, using a fallback message if the store gave none. Any
            // non-null result counts as loaded, even an empty one.
            bool loaded = false;
            suppress = true;
            try {
                plcms = new List<TFFAPlcm>();
                string err = ra.ua.G();
                bool emptyDoc = false;
                if (!store.Online)
                    SetStatus(ra.ua.LH());
                else
                {
                    List<TFFAPlcm> docsLoaded = store.LoadDoc(out err);
                    if (docsLoaded == null) { if (err.Length == 0) err = ra.ua.Lh(); }
                    else { plcms = docsLoaded; emptyDoc = docsLoaded.Count == 0; loaded = true; }
                }
                serverEmpty = emptyDoc;
                plcmCpdmCounts.Clear();
                foreach (TFFAPlcm p in plcms)
                {
                    if (p == null || string.IsNullOrWhiteSpace(p.cpdm)) continue;
                    // Codes are trimmed before counting; the dictionary ignores case, so "X1" and
                    // "x1" share a count.
                    string code = p.cpdm.Trim(); int old; plcmCpdmCounts.TryGetValue(code, out old); plcmCpdmCounts[code] = old + 1;
                }

                RebuildPicker();
                int sel = -1;
                // The product to reselect is the one passed in, or else the current one. A
                // reference match wins at once; otherwise the first item with the same cpmc
                // (ordinal) and cpdm (ignoring case, null treated as empty) is kept.
                TFFAPlcm want = preferred != null ? preferred : current;
                if (want != null)
                {
                    for (int i = 0; i < cmbPlcm.Items.Count; i++)
                    {
                        TFFAPlcm item = ItemPlcm(cmbPlcm.Items[i]);
                        if (item != null && ReferenceEquals(item, want)) { sel = i; break; }
                        if (item != null && sel < 0 && string.Equals(item.cpmc, want.cpmc, StringComparison.Ordinal))
                            if (string.Equals(item.cpdm ?? ra.ua.G(), want.cpdm ?? ra.ua.G(), StringComparison.OrdinalIgnoreCase)) sel = i;   // 用cpmc+cpdm做身份
                    }
                }
                // With no match the first item is chosen; with an empty picker the index becomes
                // -1.
                if (sel < 0 && cmbPlcm.Items.Count > 0) sel = 0;
                cmbPlcm.SelectedIndex = sel;
                dirty = false;
                // Only one status message is shown: the empty store first, then a load error, then
                // up to three of store.LastErrors.
                if (serverEmpty) SetStatus(ra.ua.LI());
                else if (err.Length > 0) SetStatus(ra.ua.Li() + err);
                else if (store.LastErrors.Count > 0) SetStatus(ra.ua.LJ() + string.Join(ra.ua.Lj(), store.LastErrors.Take(3).ToArray()));
            }
            finally { suppress = false; }
            // The picker selection was set while suppress was on, so SelectPicked runs here once,
            // after the flag is cleared, to set current and refill the form.
            SelectPicked();
            return loaded;
        }

        // 按筛选条件重建产品下拉
        void RebuildPicker()
        {
            // The shown product is captured before the items are cleared.
            TFFAPlcm keep = current;
            cmbPlcm.Items.Clear();
            // Products are listed by cpmc in ordinal order, after filtering.
            foreach (TFFAPlcm p in plcms.Where(MatchFilters).OrderBy(x => x.cpmc, StringComparer.Ordinal))
            {
                cmbPlcm.Items.Add(new PlcmItem { Plcm = p, Text = PickerText(p) });
                // The shown product stays selected while it still passes the filters.
                if (ReferenceEquals(p, keep)) cmbPlcm.SelectedIndex = cmbPlcm.Items.Count - 1;
            }
        }

        string PickerText(TFFAPlcm p)
        {
            // The Pid part is shown only for positive ids, and the cpdm part only when the code is
            // not empty. The SKU count is 0 when cmlist is null.
            string pid = p.Pid > 0L ? ra.ua.Lk() + p.Pid.ToString() : ra.ua.LK();
            return string.Format(ra.ua.LL(), p.cpmc, string.IsNullOrEmpty(p.cpdm) ? ra.ua.G() : ra.ua.Ll() + p.cpdm, pid, p.cmlist == null ? 0 : p.cmlist.Count);
        }

        static TFFAPlcm ItemPlcm(object item)
        {
            PlcmItem pi = item as PlcmItem;
            return pi != null ? pi.Plcm : null;
        }

        // 下拉选中变化: 切换当前产品(离开的产品先归一化)
        void SelectPicked()
        {
            // Ignored while suppress is set; the code doing the refill calls this itself
            // afterwards.
            if (suppress) return;
            TFFAPlcm p = ItemPlcm(cmbPlcm.SelectedItem);
            if (p == null)
            {
                current = null;
                RefreshForm();
                return;
            }
            // The product being left has Normalize called on it before current moves, but only
            // when there was a previous product and it differs from the new one.
            if (!ReferenceEquals(p, current) && current != null) current.Normalize();
            current = p;
            RefreshForm();
        }

        // 顶部字段 + SKU 表格 + 按钮可用性
        void RefreshForm()
        {
            // Filling the boxes and rows raises TextChanged and CellValueChanged; suppress makes
            // those handlers skip the write-back and leaves dirty unchanged.
            suppress = true;
            try
            {
                bool has = current != null;
                // With no product the boxes become read-only and are emptied below, so typing
                // cannot reach a null current.
                boxCpmc.ReadOnly = !has; boxCpdm.ReadOnly = !has; boxXspt.ReadOnly = !has; boxZd.ReadOnly = !has; boxTpsl.ReadOnly = !has;
                boxCpmc.Text = has ? current.cpmc : ra.ua.G();
                boxCpdm.Text = has ? current.cpdm : ra.ua.G();
                boxXspt.Text = has ? (current.xspt ?? ra.ua.G()) : ra.ua.G();
                boxZd.Text = has ? (current.zd ?? ra.ua.G()) : ra.ua.G();
                // A cptpsl of zero or less shows as an empty box, which ApplyUiToCurrent reads
                // back as 0.
                boxTpsl.Text = has && current.cptpsl > 0 ? current.cptpsl.ToString() : ra.ua.G();

                grid.Rows.Clear();
                if (has)
                    foreach (TFFACm c in current.cmlist)
                    {
                        object[] vals = new object[TFFAPlcmIo.Cols.Length];
                        // Each cell is read through TFFAPlcmIo.Cell, so product-level columns
                        // repeat the product's values on every SKU row.
                        for (int i = 0; i < vals.Length; i++) vals[i] = TFFAPlcmIo.Cell(current, c, TFFAPlcmIo.Cols[i]);
                        int idx = grid.Rows.Add(vals);
                        // Storing the TFFACm on the row lets edits, delete and the extra-data
                        // dialog act on the object itself rather than on a position.
                        grid.Rows[idx].Tag = c;
                    }
                gridHeaderPanel.Invalidate();

                // The current-product line adds a marker for unsaved changes and one for offline
                // mode; with no product it shows one of two texts, depending on whether the store
                // was empty.
                lblCurrent.Text = has ? CurHdrText() + (dirty ? ra.ua.Ln() : ra.ua.LN()) + (store.Online ? ra.ua.G() : ra.ua.LO()) : (serverEmpty ? ra.ua.Lm() : ra.ua.LM());
                btnAddSku.Enabled = has;
                btnDelSku.Enabled = has;
                btnUp.Enabled = has;
                btnDown.Enabled = has;
                btnExtra.Enabled = has;
                // Submit and export act on the whole list, so they depend on the list having
                // products, not on the current selection.
                btnSubmit.Enabled = plcms.Count > 0;
                btnExport.Enabled = plcms.Count > 0;
                btnTemplate.Visible = serverEmpty;
                btnTemplate.Enabled = serverEmpty;
            }
            finally { suppress = false; }
        }

        // 当前产品信息行
        string CurHdrText()
        {
            TFFAPlcm p = current;
            if (p == null) return ra.ua.G();
            // Empty name, code or bl fall back to placeholders, xspt is shown only with a prefix,
            // a cptpsl of 0 or less gets its own text, and a null cmlist counts as 0 SKUs.
            return string.Format(ra.ua.KR(), string.IsNullOrEmpty(p.cpmc) ? ra.ua.Kr() : p.cpmc, string.IsNullOrEmpty(p.cpdm) ? ra.ua.hy() : p.cpdm, string.IsNullOrEmpty(p.xspt) ? ra.ua.G() : ra.ua.KS() + p.xspt, (p.bl ?? ra.ua.G()) == ra.ua.G() ? ra.ua.hy() : p.bl, p.cptpsl > 0 ? p.cptpsl.ToString() : ra.ua.KT(), p.cmlist == null ? 0 : p.cmlist.Count);
        }

        void SetStatus(string text)
        {
            lblStat.Text = text;
        }

        #endregion

        #region 字段编辑

        void MarkDirty()
        {
            // Refills done under suppress never mark the form as changed.
            if (!suppress) dirty = true;
        }

        // 顶部字段改动: 写回内存,并同步表格中的产品级列
        void SyncProductCells()
        {
            // The top boxes are copied into current first, so Cell returns the new values. Only
            // cells that differ are assigned; because product columns are read-only,
            // grid_CellValueChanged returns early for them and does not write back again.
            if (suppress || current == null) return;
            ApplyUiToCurrent();
            for (int r = 0; r < grid.Rows.Count; r++)
            {
                for (int c = 0; c < TFFAPlcmIo.Cols.Length; c++)
                {
                    if (!TFFAPlcmIo.Cols[c].Product) continue;
                    string v = TFFAPlcmIo.Cell(current, null, TFFAPlcmIo.Cols[c]);
                    if ((grid.Rows[r].Cells[c].Value ?? ra.ua.G()).ToString() != v) grid.Rows[r].Cells[c].Value = v;
                }
            }
        }

        // 由当前 UI 写回内存对象
        void ApplyUiToCurrent()
        {
            if (current == null) return;
            // All text fields are trimmed. A cptpsl that is not a whole number becomes 0, and an
            // empty bl gets a default value.
            current.cpmc = (boxCpmc.Text ?? ra.ua.G()).Trim();
            current.cpdm = (boxCpdm.Text ?? ra.ua.G()).Trim();
            current.xspt = (boxXspt.Text ?? ra.ua.G()).Trim();
            current.zd = (boxZd.Text ?? ra.ua.G()).Trim();
            current.cptpsl = ToInt((boxTpsl.Text ?? ra.ua.G()).Trim());
            if (string.IsNullOrEmpty(current.bl)) current.bl = ra.ua.Lo();
        }

        static int ToInt(string s)
        {
            int v;
            // "12" gives 12; "", "abc", "1.5" and values beyond the int range all give 0.
            return int.TryParse(s, out v) ? v : 0;
        }

        #endregion

        #region SKU操作

        void DoAddSku()
        {
            // The new SKU goes to the end of cmlist, so after RefreshForm rebuilds the rows it is
            // the last row.
            if (current == null) return;
            TFFACm sku = new TFFACm();
            current.cmlist.Add(sku);
            MarkDirty();
            RefreshForm();
            int newIdx = grid.Rows.Count - 1;
            if (newIdx >= 0)
            {
                // 定位到新行的 SKU 名称列,用户可立即开始输入
                int focusCol = 0;
                // Focus goes to the column whose Key matches ra.ua.km(), or to column 0 if no
                // column has that key.
                for (int j = 0; j < TFFAPlcmIo.Cols.Length; j++) if (TFFAPlcmIo.Cols[j].Key == ra.ua.km()) { focusCol = j; break; }
                grid.CurrentCell = grid.Rows[newIdx].Cells[focusCol];
                grid.BeginEdit(true);
            }
        }

        void DoDelSku()
        {
            // Removal matches the row's Tag object by reference, so it removes that exact SKU even
            // when another SKU holds the same values.
            TFFACm c = CurrentSku();
            if (current == null || c == null) return;
            current.cmlist.Remove(c);
            MarkDirty();
            RefreshForm();
        }

        void DoMove(int delta)
        {
            if (current == null || grid.CurrentRow == null) return;
            int i = grid.CurrentRow.Index;
            int ni = i + delta;
            // The grid row index is used as the cmlist index. Moving row 2 with delta -1 swaps
            // entries 2 and 1; moving up from the first row or down from the last does nothing.
            if (i < 0 || ni < 0 || ni >= current.cmlist.Count) return;
            TFFACm tmp = current.cmlist[i];
            current.cmlist[i] = current.cmlist[ni];
            current.cmlist[ni] = tmp;
            // The column is saved before RefreshForm clears the rows, so the cursor can return to
            // the same column.
            int colIndex = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0;
            MarkDirty();
            RefreshForm();
            // After the refresh, the row that moved is current and highlighted again, so the next
            // move acts on it.
            if (ni < grid.Rows.Count) { grid.CurrentCell = grid.Rows[ni].Cells[colIndex]; grid.Rows[ni].Selected = true; }
        }

        TFFACm CurrentSku()
        {
            if (grid == null || grid.CurrentRow == null) return null;
            // Returns the TFFACm behind the grid's current row, or null when there is no grid, no
            // current row, or the row has no SKU in its Tag.
            return grid.CurrentRow.Tag as TFFACm;
        }

        // 编辑选中 SKU 的附加 JSON
        void DoEditExtra()
        {
            TFFACm sku = CurrentSku();
            if (sku == null) { SetStatus(ra.ua.LP()); return; }
            // Only the single Extra entry under the ra.ua.Lp() key is edited here; an absent or
            // null entry opens as an empty text.
            string json = ra.ua.G();
            if (sku.Extra != null && sku.Extra.ContainsKey(ra.ua.Lp()) && sku.Extra[ra.ua.Lp()] != null)
                json = sku.Extra[ra.ua.Lp()].ToString(Newtonsoft.Json.Formatting.Indented);
            using (Form dlg = new Form())
            {
                dlg.Text = ra.ua.LQ() + sku.cmmc;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.TopMost = true;
                dlg.ClientSize = new Size(620, 460);
                dlg.Font = new Font(ra.ua.kA(), 9f);
                TextBox box = new TextBox() { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(ra.ua.aG(), 9f), Location = new Point(10, 10), Size = new Size(600, 360), Text = json };
                Button ok = new Button() { Text = ra.ua.Fa(), DialogResult = DialogResult.OK, Location = new Point(430, 382), Width = 84 };
                Button cancel = new Button() { Text = ra.ua.FB(), DialogResult = DialogResult.Cancel, Location = new Point(524, 382), Width = 84 };
                dlg.Controls.Add(box);
                dlg.Controls.Add(ok);
                dlg.Controls.Add(cancel);
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                // Cancelling or closing the dialog returns without changing the SKU or the dirty
                // flag.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                string text = (box.Text ?? ra.ua.G()).Trim();
                if (sku.Extra == null) sku.Extra = new Dictionary<string, JToken>();
                // An empty text removes the entry. Text that is not valid JSON shows a warning and
                // leaves the SKU unchanged; valid JSON replaces the entry.
                if (text.Length == 0) sku.Extra.Remove(ra.ua.Lp());
                else
                {
                    try { sku.Extra[ra.ua.Lp()] = JToken.Parse(text); }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ra.ua.Lq() + ex.Message, ra.ua.LR(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                MarkDirty();
                RefreshForm();
            }
        }

        #endregion

        #region 单元格实时写回

        void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (suppress || current == null) return;
            // Header cells (-1), rows without an SKU in Tag and read-only product columns are
            // ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            TFFACm sku = grid.Rows[e.RowIndex].Tag as TFFACm;
            if (sku == null) return;
            DataGridViewColumn col = grid.Columns[e.ColumnIndex];
            if (col == null || col.ReadOnly) return;
            int idx;
            // The column's Name holds its index in TFFAPlcmIo.Cols, set in BuildSkuTab; names that
            // do not parse or fall outside the range are skipped.
            if (!int.TryParse(col.Name, out idx) || idx < 0 || idx >= TFFAPlcmIo.Cols.Length) return;
            string val = (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? ra.ua.G()).ToString();
            // A null cell value is passed on as an empty string; converting the text into the SKU
            // field is left to TFFAPlcmIo.Set.
            TFFAPlcmIo.Set(current, sku, TFFAPlcmIo.Cols[idx], val);
            MarkDirty();
        }

        #endregion

        #region 校验

        // 校验当前产品: 名称/编码/图片数/SKU 名称与重复
        bool ValidateCurrent()
        {
            // The top boxes are applied first, so the checks see what is on screen, not what was
            // last stored.
            ApplyUiToCurrent();
            if (current == null) { SetStatus(ra.ua.Lr()); return false; }
            List<string> issues = new List<string>();
            if (string.IsNullOrWhiteSpace(current.cpmc)) issues.Add(ra.ua.LS());
            string bad = InvalidNameChars(current.cpmc);
            if (bad != null) issues.Add(ra.ua.Ls() + bad);
            string bracket = BracketIssue(current.cpmc);
            if (bracket != null) issues.Add(bracket);
            if (string.IsNullOrWhiteSpace(current.cpdm)) issues.Add(ra.ua.LT());
            else if (!IsValidCode(current.cpdm)) issues.Add(ra.ua.Lt() + current.cpdm + ra.ua.X());
            if (current.cptpsl <= 0) issues.Add(ra.ua.LU());
            // SKU names are compared with ordinal, case-sensitive matching here. Every blank name
            // adds its own issue, and each repeat after the first adds one.
            HashSet<string> names = new HashSet<string>(StringComparer.Ordinal);
            foreach (TFFACm c in current.cmlist)
            {
                if (c == null) continue;
                if (string.IsNullOrWhiteSpace(c.cmmc)) issues.Add(ra.ua.Lu());
                else if (!names.Add(c.cmmc)) issues.Add(ra.ua.LV() + c.cmmc + ra.ua.X());
            }
            // The duplicate-product check runs only when name and code are both present. It
            // compares trimmed cpmc, cpdm, xspt and zd ignoring case against every other product
            // and reports the first match only.
            if (!string.IsNullOrWhiteSpace(current.cpmc) && !string.IsNullOrWhiteSpace(current.cpdm))
            {
                List<string> extra = new List<string>();
                if (!string.IsNullOrWhiteSpace(current.xspt)) extra.Add(current.xspt.Trim());
                if (!string.IsNullOrWhiteSpace(current.zd)) extra.Add(current.zd.Trim());
                // The tail lists xspt and zd in parentheses only when at least one of them is set.
                string tail = extra.Count == 0 ? ra.ua.G() : ra.ua.dt() + string.Join(ra.ua.Ll(), extra.ToArray()) + ra.ua.X();
                foreach (TFFAPlcm other in plcms)
                {
                    if (other == null || ReferenceEquals(other, current)) continue;
                    if (string.Equals((other.cpmc ?? ra.ua.G()).Trim(), current.cpmc.Trim(), StringComparison.OrdinalIgnoreCase)
                        && string.Equals((other.cpdm ?? ra.ua.G()).Trim(), current.cpdm.Trim(), StringComparison.OrdinalIgnoreCase)
                        && string.Equals((other.xspt ?? ra.ua.G()).Trim(), (current.xspt ?? ra.ua.G()).Trim(), StringComparison.OrdinalIgnoreCase)
                        && string.Equals((other.zd ?? ra.ua.G()).Trim(), (current.zd ?? ra.ua.G()).Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        issues.Add(ra.ua.Lv() + current.cpmc + ra.ua.LW() + tail);
                        break;
                    }
                }
            }
            if (issues.Count == 0) return true;
            // All issues appear in one warning, one per line; the first is also kept in the status
            // bar.
            MessageBox.Show(this, ra.ua.Lw() + string.Join(ra.ua.bG(), issues.Select(x => ra.ua.ES() + x).ToArray()) + ra.ua.LX(), ra.ua.Lx(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            SetStatus(issues[0]);
            return false;
        }

        // 名称中不能做文件名的字符,无则 null
        static string InvalidNameChars(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            List<string> found = new List<string>();
            foreach (char ch in name)
                if (Array.IndexOf(Path.GetInvalidFileNameChars(), ch) >= 0) found.Add(ch.ToString());
            if (found.Count == 0) return null;
            return string.Join(ra.ua.aa(), found.Distinct().ToArray());
        }

        // 名称含中括号【】时的提示,无则 null
        static string BracketIssue(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool open = name.IndexOf('【') >= 0;
            bool close = name.IndexOf('】') >= 0;
            if (!open && !close) return null;
            // Picks a message for both brackets, only the opening one, or only the closing one.
            string which = open & close ? ra.ua.LY() : open ? ra.ua.Bo() : ra.ua.BP();
            return ra.ua.Ly() + which + ra.ua.LZ();
        }

        // 产品编码只允许字母、数字、下划线、连字符
        static bool IsValidCode(string code)
        {
            if (string.IsNullOrEmpty(code)) return false;
            foreach (char ch in code)
            {
                // Only ASCII letters, digits, '_' and '-' pass: "AB-12_x" is valid, while "AB 12"
                // or full-width digits fail.
                bool ok = (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || ch == '_' || ch == '-';
                if (!ok) return false;
            }
            return true;
        }

        // 校验导入的产品列表,返回问题清单
        static List<string> ValidateDocs(List<TFFAPlcm> docs, Dictionary<string, int> counts)
        {
            List<string> issues = new List<string>();
            // Product identity here is trimmed name, code, xspt and zd, compared ignoring case.
            // The first product with a given key is kept and each later one is reported.
            Dictionary<string, string> seen = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (TFFAPlcm p in docs)
            {
                if (p == null) continue;
                string name = (p.cpmc ?? ra.ua.G()).Trim();
                string head = ra.ua.Lv() + name + ra.ua.Lz();
                if (name.Length == 0) issues.Add(head + ra.ua.lA());
                else
                {
                    string bad = InvalidNameChars(name);
                    if (bad != null) issues.Add(head + ra.ua.la() + bad);
                    string bracket = BracketIssue(name);
                    if (bracket != null) issues.Add(head + ra.ua.GV() + bracket);
                }
                string code = (p.cpdm ?? ra.ua.G()).Trim();
                if (code.Length == 0) issues.Add(head + ra.ua.lB());
                else if (!IsValidCode(code)) issues.Add(head + ra.ua.lb() + code + ra.ua.X());
                else
                {
                    // The four parts are lower-cased and joined with a separator, so that values
                    // such as "ab"+"c" and "a"+"bc" do not merge into the same key.
                    string key = name.ToLowerInvariant() + ra.ua.Kq() + code.ToLowerInvariant() + ra.ua.Kq() + (p.xspt ?? ra.ua.G()).Trim().ToLowerInvariant() + ra.ua.Kq() + (p.zd ?? ra.ua.G()).Trim().ToLowerInvariant();
                    string prev;
                    if (seen.TryGetValue(key, out prev))
                        issues.Add(head + ra.ua.lC() + code + (string.IsNullOrWhiteSpace(p.xspt) ? ra.ua.G() : ra.ua.Ll() + p.xspt) + (string.IsNullOrWhiteSpace(p.zd) ? ra.ua.G() : ra.ua.Ll() + p.zd) + ra.ua.X());
                    else
                        seen[key] = name;
                    // Duplicate-product and SKU checks run only when the code is valid. For SKU
                    // names read as A, B, a, A, the third row makes "A" reach 2 hits and rows 1
                    // and 3 are reported; the fourth row finds 3 hits and adds nothing more.
                    if (p.cmlist != null && p.cmlist.Count > 0)
                    {
                        Dictionary<string, int> firstRow = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                        Dictionary<string, int> hits = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < p.cmlist.Count; i++)
                        {
                            TFFACm c = p.cmlist[i];
                            if (c == null) continue;
                            string sku = (c.cmmc ?? ra.ua.G()).Trim();
                            if (sku.Length == 0) continue;
                            int n; hits.TryGetValue(sku, out n); hits[sku] = n + 1;
                            if (firstRow.ContainsKey(sku))
                            {
                                if (hits[sku] == 2) issues.Add(head + ra.ua.lc() + sku + ra.ua.lD() + firstRow[sku].ToString() + ra.ua.ld() + (i + 1).ToString() + ra.ua.lE());
                            }
                            else firstRow[sku] = i + 1;
                        }
                    }
                }
            }
            return issues;
        }

        #endregion

        #region 提交/关闭

        void DoSubmitAll()
        {
            // Submitting needs a non-empty list and an online store; the screen values are first
            // copied into current.
            if (plcms.Count == 0) { SetStatus(ra.ua.le()); return; }
            if (current != null) ApplyUiToCurrent();
            if (!store.Online) { SetStatus(ra.ua.lF()); return; }
            // The checks and the save both work on a copy of the list, so the count in the
            // messages matches what is sent.
            List<TFFAPlcm> snap = new List<TFFAPlcm>(plcms);
            List<string> issues = new List<string>();
            // Before submitting, only the bracket rule is checked, and it is checked for every
            // product in the list.
            foreach (TFFAPlcm p in snap)
            {
                if (p == null) continue;
                string bracket = BracketIssue((p.cpmc ?? ra.ua.G()).Trim());
                if (bracket != null) issues.Add(ra.ua.lf() + p.cpmc + ra.ua.lG() + bracket);
            }
            if (issues.Count > 0)
            {
                MessageBox.Show(this, ra.ua.lg() + issues.Count.ToString() + ra.ua.lH() + string.Join(ra.ua.bG(), issues.ToArray()) + ra.ua.lh(), ra.ua.lI(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetStatus(ra.ua.li());
                return;
            }
            if (MessageBox.Show(this, ra.ua.lJ() + snap.Count.ToString() + ra.ua.lj(), ra.ua.kg(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                int newVersion; string msg;
                // The last argument to SaveDoc is false here. On success the list is reloaded,
                // reselecting current by reference or by name and code.
                if (store.SaveDoc(snap, out newVersion, out msg, false))
                {
                    dirty = false;
                    MessageBox.Show(this, ra.ua.lK() + snap.Count.ToString() + ra.ua.lk() + msg + ra.ua.X(), ra.ua.kg(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LoadFromServer(current);
                    // LoadFromServer sets its own status; this line replaces it with the save
                    // result.
                    SetStatus(ra.ua.lL() + msg + ra.ua.X());
                }
                else
                {
                    MessageBox.Show(this, ra.ua.ll() + msg + ra.ua.lM(), ra.ua.kg(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetStatus(ra.ua.ll() + msg);
                }
            }
            catch (Exception ex) { AppGuard.Warn(this, ra.ua.lm(), ex); }
        }

        // 关闭时: 有改动则询问保存当前产品
        void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Closes silently when nothing changed. Cancel keeps the window open, No closes and
            // drops the edits, and Yes validates and saves current through SaveServer.
            if (!dirty) return;
            DialogResult dr = MessageBox.Show(this, ra.ua.Mg(), ra.ua.ai(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel) { e.Cancel = true; return; }
            if (dr == DialogResult.Yes)
            {
                // A validation or save failure sets e.Cancel so the window stays open and the
                // edits are kept.
                if (!ValidateCurrent()) { e.Cancel = true; return; }
                try
                {
                    int newVersion; string err;
                    if (!store.SaveServer(current, out newVersion, out err))
                    { MessageBox.Show(this, ra.ua.MH() + err, ra.ua.ai(), MessageBoxButtons.OK, MessageBoxIcon.Error); e.Cancel = true; }
                }
                catch (Exception ex) { AppGuard.Warn(this, ra.ua.Mh(), ex); e.Cancel = true; }
            }
        }

        // 放弃改动并重新加载
        void DoReload()
        {
            // When there are unsaved edits, reloading needs confirmation. The count status is
            // shown only when the store list actually loaded.
            if (dirty && MessageBox.Show(this, ra.ua.lv(), ra.ua.kB(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            if (LoadFromServer(current)) SetStatus(ra.ua.lW() + plcms.Count.ToString() + ra.ua.lw());
        }

        #endregion

        #region 导入/导出/模板

        void DoImport()
        {
            using OpenFileDialog dlg = new OpenFileDialog() { Title = ra.ua.lN(), Filter = ra.ua.ln() };
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            string err;
            // The file is parsed by TFFAPlcmIo.Import; an empty result shows the reason from err
            // and stops.
            List<TFFAPlcm> docs = TFFAPlcmIo.Import(dlg.FileName, out err);
            if (docs.Count == 0)
            {
                MessageBox.Show(this, ra.ua.lO() + err, ra.ua.lo(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Every imported product is checked before anything is replaced, so a file with errors
            // leaves the current list untouched.
            List<string> issues = ValidateDocs(docs, null);
            if (issues.Count > 0)
            {
                MessageBox.Show(this, ra.ua.lP() + issues.Count.ToString() + ra.ua.lp() + string.Join(ra.ua.bG(), issues.Select(x => ra.ua.ES() + x).ToArray()) + ra.ua.lQ(), ra.ua.lq(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SetStatus(issues[0]);
                return;
            }
            // The user is asked before an import would discard unsaved edits to a non-empty list.
            if (dirty && plcms.Count > 0)
            {
                string ask = ra.ua.lR();
                if (MessageBox.Show(this, ask, ra.ua.lo(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            }
            suppress = true;
            try
            {
                // The imported list replaces plcms outright and the first product is selected. The
                // import counts as an unsaved change until it is submitted.
                plcms = docs;
                serverEmpty = false;
                RebuildPicker();
                cmbPlcm.SelectedIndex = cmbPlcm.Items.Count > 0 ? 0 : -1;
            }
            finally { suppress = false; }
            SelectPicked();
            dirty = true;
            SetStatus(ra.ua.lr() + docs.Count.ToString() + ra.ua.lS());
        }

        void DoExport()
        {
            // Works on a copy so plcms itself is not changed; screen values are applied before
            // current is merged in.
            List<TFFAPlcm> docs = new List<TFFAPlcm>(plcms);
            if (current != null)
            {
                ApplyUiToCurrent();
                docs = WithCurrent(docs);
            }
            if (docs.Count == 0) { SetStatus(ra.ua.ls()); return; }
            using SaveFileDialog dlg = new SaveFileDialog() { Title = ra.ua.lT(), Filter = ra.ua.lt(), FileName = ra.ua.lU() + DateTime.Now.ToString(ra.ua.lu()) + ra.ua.Du(), OverwritePrompt = true };
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                // The last argument is false for a normal export; the template export passes true.
                string msg = TFFAPlcmIo.Export(dlg.FileName, docs, false);
                SetStatus(msg + ra.ua.hU() + dlg.FileName);
            }
            catch (Exception ex) { AppGuard.Warn(this, ra.ua.lV(), ex); }
        }

        // 用当前产品替换列表中的同一产品(无则追加)
        List<TFFAPlcm> WithCurrent(List<TFFAPlcm> docs)
        {
            List<TFFAPlcm> list = new List<TFFAPlcm>(docs);
            // A reference match comes first; otherwise the first product with the same cpmc
            // (ordinal) is replaced; if neither is found, current is appended.
            int idx = list.FindIndex(p => ReferenceEquals(p, current));
            if (idx < 0) idx = list.FindIndex(p => p != null && string.Equals(p.cpmc, current.cpmc, StringComparison.Ordinal));
            if (idx >= 0) list[idx] = current;
            else list.Add(current);
            return list;
        }

        // 导出示例模板
        void DoExportTemplate()
        {
            using SaveFileDialog dlg = new SaveFileDialog() { Title = ra.ua.lX(), Filter = ra.ua.lt(), FileName = ra.ua.lx() + DateTime.Now.ToString(ra.ua.lu()) + ra.ua.Du(), OverwritePrompt = true };
            // Writes the sample list from SampleDocs with the last Export argument set to true,
            // then shows an information message.
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                string msg = TFFAPlcmIo.Export(dlg.FileName, SampleDocs(), true);
                SetStatus(msg + ra.ua.hU() + dlg.FileName);
                MessageBox.Show(this, ra.ua.lY(), ra.ua.ly(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { AppGuard.Warn(this, ra.ua.ly(), ex); }
        }

        // 示例数据: 一个产品、两个 SKU
        static List<TFFAPlcm> SampleDocs()
        {
            // One product with cptpsl 4 and two SKUs that share the numbers below; the four keyed
            // columns after the loop give each SKU its own text through TFFAPlcmIo.Set.
            TFFAPlcm p = new TFFAPlcm() { cpmc = ra.ua.lZ(), cpdm = ra.ua.lz(), xspt = ra.ua.MA(), zd = ra.ua.BQ(), bl = ra.ua.Lo(), cptpsl = 4, cmlist = new List<TFFACm>() };
            TFFACm first = new TFFACm();
            TFFACm second = new TFFACm();
            p.cmlist.Add(first);
            p.cmlist.Add(second);
            foreach (TFFACm c in new TFFACm[] { first, second })
            {
                c.price = 8.5;
                c.ykj = 25.99;
                c.zl = 180d;
                c.cun = 30d;
                c.kuan = 24d;
                c.gao = 2d;
                c.kcs = 100;
                c.tcjpl = 1.2;
                c.ghs = ra.ua.Ma();
                c.sku1 = 1;
                c.sku2 = 1;
                c.sku3 = 1;
                c.sku4 = 1;
            }
            // Columns whose keys match none of the four keys keep their default values.
            foreach (TFFAPlcmIo.Col col in TFFAPlcmIo.Cols)
            {
                string key = col.Key;
                if (key == ra.ua.MB())
                {
                    TFFAPlcmIo.Set(p, first, col, ra.ua.Mc());
                    TFFAPlcmIo.Set(p, second, col, ra.ua.MD());
                }
                else if (key == ra.ua.km())
                {
                    TFFAPlcmIo.Set(p, first, col, ra.ua.Md());
                    TFFAPlcmIo.Set(p, second, col, ra.ua.ME());
                }
                else if (key == ra.ua.Mb())
                {
                    TFFAPlcmIo.Set(p, first, col, ra.ua.Me());
                    TFFAPlcmIo.Set(p, second, col, ra.ua.MF());
                }
                else if (key == ra.ua.MC())
                {
                    TFFAPlcmIo.Set(p, first, col, ra.ua.Mf());
                    TFFAPlcmIo.Set(p, second, col, ra.ua.MG());
                }
            }
            return new List<TFFAPlcm>() { p };
        }

        #endregion

        // 产品下拉项
        sealed class PlcmItem
        {
            /// <summary>
            /// The ComboBox shows ToString(), so Text is the visible label, while Plcm is read back
            /// by ItemPlcm.
            /// </summary>
            public TFFAPlcm Plcm;
            public string Text;
            public override string ToString() { return Text; }
        }

        // 筛选列下拉项
        class ColItem
        {
            /// <summary>
            /// Holds the column that AddFilter takes from the selected item; Text is what the
            /// ComboBox displays.
            /// </summary>
            public TFFAPlcmIo.Col Col;
            public string Text;
            public override string ToString() { return Text; }
        }
    }
}
