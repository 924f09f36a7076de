/*
 * Manages a list of video records in a dialog. It reads the records from a pipe-separated text
 * file under AppPaths.Root, shows them in a four-column list, lets the user add, edit or delete
 * entries, and writes them back through ConfigIO.WriteText. Shop records come from a JSON file and
 * fill a checked list, and the checked shops are the targets of both a login run and an upload
 * run. Both runs go one shop at a time on background tasks while SetBusy locks the controls. An
 * upload reuses a stored cookie when DxmVideoUploader.TestCookie accepts it and logs in again
 * otherwise, then creates or updates the row for that product and shop and saves at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using 客户端;
using Newtonsoft.Json;

namespace 客户端
{
    /// <summary>
    /// 视频库管理。一条记录 = 商品名 + 视频号 + 视频链接 + 店铺ID。
    /// 本页做增删改并存盘，也可对勾选的店铺刷新登录、上传视频。
    /// </summary>
   public class VideoForm : Form
    {
        private           ListView         lvVideo;
        private           Button           btnAdd, btnUpVideo, btnEdit, btnDel, btnSave, btnClose, btnLogin;
        private           CheckedListBox   chkDp;      // 登录/上传的目标店铺（勾选，可多选）
        private           Label            lblUp;
        /// <summary>
        /// The in-memory library. List rows carry these same Video objects as Tag, so edits made
        /// through a selected row change this list directly.
        /// </summary>
        private readonly List<Video>       videos = new List<Video>();
        /// <summary>
        /// Index i here matches item i of chkDp because LoadDps fills both in one loop, and
        /// CheckedDps relies on that alignment.
        /// </summary>
        private readonly List<DPinfo>      shops = new List<DPinfo>();   // 全部店铺，供「勾选店铺」用
        /// <summary>
        /// Set after any add, edit, delete or upload write, and cleared by LoadLibrary and by a
        /// successful SaveLibrary. OnFormClosing reads it to decide whether to prompt.
        /// </summary>
        private           bool             dirty;
        private           bool             busy;   // 有上传/登录在跑 → 别让用户乱点

       /// <summary>
       /// LoadLibrary writes into lvVideo, which only exists once BuildUI has run, so the order of
       /// these two calls matters.
       /// </summary>
       public VideoForm()
        {
            BuildUI();
            LoadLibrary();
        }

        /// <summary>视频库文件路径。</summary>
       private static string LibraryFile() { return Path.Combine(AppPaths.Root, ra.ua.pT()); }

        /// <summary>
        /// Lays out a fixed 680x560 dialog with absolute coordinates: the list at the top, a row of
        /// buttons at y=350, the shop checklist from y=416 and a status label at the bottom.
        /// </summary>
        private void BuildUI()
        {
            Text            = ra.ua.pt();
            StartPosition   = FormStartPosition.CenterParent;
            ClientSize      = new Size(680, 560);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox     = false;
            MinimizeBox     = false;
            this.Font             = new Font(ra.ua.pU(), 9f);

            //-- 视频库列表
            lvVideo = new ListView();
            lvVideo.Location = new Point(12, 40);
            lvVideo.Size = new Size(656, 300);
            lvVideo.View = View.Details;
            lvVideo.FullRowSelect = true;
            lvVideo.GridLines = true;
            lvVideo.MultiSelect = false;
            lvVideo.HideSelection = false;

            var lbl0 = new Label();
            lbl0.AutoSize = true;
            lbl0.Location = new Point(12, 14);
            lbl0.Text = ra.ua.pw();

            // 四列：商品名 | 视频号 | 视频链接 | 店铺
            lvVideo.Columns.Add(ra.ua.pu(), 180);
            lvVideo.Columns.Add(ra.ua.pV(), 180);
            lvVideo.Columns.Add(ra.ua.pv(), 300);
            lvVideo.Columns.Add(ra.ua.pW(), 150);

            // Double-clicking a row runs the same edit path as the edit button.
            lvVideo.DoubleClick += OnListDoubleClick;

            //-- 列表下方按钮
            btnAdd     = Btn(ra.ua.pX(),  12, 350, 96);  btnAdd    .Click += OnAdd;
            btnUpVideo = Btn(ra.ua.px(), 114, 350, 96);  btnUpVideo.Click += OnUpVideo;
            btnEdit    = Btn(ra.ua.pY(), 216, 350, 84);  btnEdit   .Click += OnEdit;
            btnDel     = Btn(ra.ua.aI(), 306, 350, 74);  btnDel    .Click += OnDel;
            btnSave    = Btn(ra.ua.kg(), 386, 350, 84);  btnSave   .Click += OnSave;
            // The close button goes through Close, so the unsaved-changes prompt in OnFormClosing
            // still applies.
            btnClose   = Btn(ra.ua.ai(), 572, 350, 96);  btnClose  .Click += OnClose;

            //-------- 下：勾选店铺
            var lbl1 = new Label();
            lbl1.AutoSize = true;
            lbl1.Location = new Point(12, 392);
            lbl1.Text = ra.ua.py();
            chkDp = new CheckedListBox();
            chkDp.Location     = new Point(12, 416);
            chkDp.Size         = new Size(520, 104);
            // With CheckOnClick, a single click toggles the check instead of first only selecting
            // the item.
            chkDp.CheckOnClick = true;

            btnLogin  = Btn(ra.ua.pZ(), 542, 416, 126);
            btnLogin.Click += OnLogin;

            // lblUp serves as the status line for progress, run results and shop-load errors, and
            // SetBusy changes its colour.
            lblUp = new Label
            {
                AutoSize  = false,
                Location  = new Point(12, 528),
                Size      = new Size(656, 28),
                ForeColor = Color.DimGray,
                Text      = ra.ua.pz(),
            };
            Controls.AddRange(new Control[] { lbl0, lvVideo, btnAdd, btnUpVideo, btnEdit, btnDel, btnSave, btnClose,
                                              lbl1, chkDp, btnLogin, lblUp });
            // This runs here because it needs chkDp, and lblUp for its error text. It also runs
            // before LoadLibrary(), so RefreshList can resolve shop names.
            LoadDps();
        }

        /// <summary>
        /// A missing file or a null deserialization result leaves the shop lists as they were. Any
        /// exception is shown in lblUp rather than in a message box.
        /// </summary>
        private void LoadDps()
        {
            try
            {
                var f = Path.Combine(AppPaths.Root, ra.ua.aT());
                if (!File.Exists(f)) return;
                var list = JsonConvert.DeserializeObject<List<DPinfo>>(File.ReadAllText(f, Encoding.UTF8));
                if (list == null) return;

                // Both lists are cleared and refilled together so their indexes stay aligned; the
                // shown text falls back to dxmzh when dpname is null or empty.
                shops.Clear();
                chkDp.Items.Clear();
                foreach (var d in list)
                {
                    shops.Add(d);
                    chkDp.Items.Add(string.IsNullOrEmpty(d.dpname) ? d.dxmzh : d.dpname, false);
                }
            }
            catch (Exception ex) { lblUp.Text = ra.ua.QA() + ex.Message; }
        }

        /// <summary>
        /// All buttons share a height of 30, and only position and width vary.
        /// </summary>
        private Button Btn(string t, int x, int y, int w)
        {
            return new Button { Text = t, Location = new Point(x, y), Size = new Size(w, 30) };
        }

        // ------------------------------------------------------------ 读写视频库

        private void LoadLibrary()
        {
            // The library is cleared before reading, so a missing or unreadable file leaves it
            // empty rather than holding stale entries.
            videos.Clear();
            try
            {
                string f = LibraryFile();
                if (File.Exists(f))
                {
                    foreach (var line in File.ReadAllLines(f, Encoding.UTF8))
                    {
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        // 行 = 商品名|视频号|视频链接|店铺ID
                        var p = line.Split('|');
                        // Lines with fewer than two fields are skipped, and missing link or shop
                        // fields come from ra.ua.G(). For example, "Cup|V1" gives name Cup and vid
                        // V1, with vurl and shopId taken from ra.ua.G().
                        if (p.Length >= 2)
                        {
                            var v = new Video();
                            v.name     = p[0].Trim();
                            v.vid      = p[1].Trim();
                            v.vurl     = p.Length > 2 ? p[2].Trim() : ra.ua.G();
                            v.shopId   = p.Length > 3 ? p[3].Trim() : ra.ua.G();
                            // After trimming, a row needs a non-empty name or video number, so a
                            // line such as " | " is dropped.
                            if (v.name.Length != 0 || v.vid.Length != 0) videos.Add(v);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ra.ua.Qa() + ex.Message);
            }
            // The catch does not return, so the list is rebuilt and dirty ends false even when
            // reading threw.
            RefreshList();
            dirty = false;
        }

        /// <summary>
        /// Rebuilds every row from videos in order. The shop column shows ra.ua.QB() when shopId is
        /// null or empty, the dpname of a loaded shop whose dpid matches, and otherwise the raw
        /// shopId, for example for a shop absent from the JSON.
        /// </summary>
        private void RefreshList()
        {
            lvVideo.Items.Clear();
            foreach (var v in videos)
            {
                var item = new ListViewItem(v.name ?? ra.ua.G());
                item.SubItems.Add(v.vid ?? ra.ua.G());
                item.SubItems.Add(v.vurl ?? ra.ua.G());
                var dp = shops.FirstOrDefault(d => d.dpid == v.shopId);
                item.SubItems.Add(string.IsNullOrEmpty(v.shopId) ? ra.ua.QB() : (dp != null ? dp.dpname : v.shopId));
                // Tag links the row back to its Video, so SelectedVideo returns the live object
                // rather than a copy of the texts.
                item.Tag = v;
                lvVideo.Items.Add(item);
            }
        }

        /// <summary>写盘。showMsg=true（保存按钮）提示「已保存 N 条」，false 时不弹框。</summary>
        private bool SaveLibrary(bool showMsg)
        {
            try
            {
                // Each record is written as its four fields joined by '|' in the order LoadLibrary
                // reads them, followed by '|' and ra.ua.aB(). Null fields are replaced with
                // ra.ua.G() so the field positions do not shift.
                string f = LibraryFile();
                string d = Path.GetDirectoryName(f);
                // The folder is created first so the write can succeed when it does not exist yet.
                if (!Directory.Exists(d)) Directory.CreateDirectory(d);

                var sb = new StringBuilder();
                foreach (var v in videos)
                {
                    sb.Append(v.name ?? ra.ua.G()).Append('|').Append(v.vid ?? ra.ua.G())
                      .Append('|').Append(v.vurl ?? ra.ua.G()).Append('|').Append(v.shopId ?? ra.ua.G())
                      .Append('|').Append(ra.ua.aB());
                }
                // dirty is cleared only after this write returns. On an exception the catch
                // reports it, returns false and leaves dirty set.
                ConfigIO.WriteText(LibraryFile(), sb.ToString());

                dirty = false;
                if (showMsg) MessageBox.Show(ra.ua.Qb() + videos.Count.ToString() + ra.ua.QC());
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ra.ua.Qc() + ex.Message);
                return false;
            }
        }

        private Video SelectedVideo()
        {
            // Returns null when nothing is selected. MultiSelect is off, so at most one item can
            // be selected.
            if (lvVideo.SelectedItems.Count == 0) return null;
            return lvVideo.SelectedItems[0].Tag as Video;
        }

        private void AddVideo()
        {
            // Passing null puts the dialog in add mode, and the full list is passed for its
            // duplicate-name check.
            using (var f = new VideoEditForm(null, videos))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    videos.Add(f.res);
                    RefreshList();
                    dirty = true;
                    // Add appends and RefreshList rebuilds the list in videos order, so the new entry
                    // is the last item.
                    lvVideo.Items[lvVideo.Items.Count - 1].Selected = true;
                }
            }
        }

        private void EditVideo()
        {
            // Copies the dialog's fields into the selected object instead of replacing it, so the
            // entry keeps its place in videos and its Tag link stays valid.
            Video v = SelectedVideo();
            if (v == null) { MessageBox.Show(ra.ua.QD()); return; }
            using (var f = new VideoEditForm(v, videos))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    v.name   = f.res.name;
                    v.vid    = f.res.vid;
                    v.vurl   = f.res.vurl;
                    v.shopId = f.res.shopId;
                    RefreshList();
                    dirty = true;
                }
            }
        }

        private void DeleteVideo()
        {
            Video v = SelectedVideo();
            if (v == null) { MessageBox.Show(ra.ua.QD()); return; }
            // Only an explicit Yes deletes. The removal stays in memory until the library is
            // saved.
            if (MessageBox.Show(ra.ua.Qd() + v.name + ra.ua.QE(), ra.ua.Qe(), MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            videos.Remove(v);
            RefreshList();
            dirty = true;
        }

        // ------------------------------------------------------------ 登录 / 上传

        // ------ 运行期间：置 busy → 按钮 disabled ------

        private void SetBusy(bool on)
        {
            // Disables every input that could start another run or change videos while a run is
            // awaiting. The busy flag also makes LoginAll and UpVideo return at once if one is
            // started anyway.
            busy = on;
            btnAdd.Enabled      = !on;
            btnUpVideo.Enabled  = !on;
            btnEdit.Enabled     = !on;
            btnDel.Enabled      = !on;
            btnSave.Enabled     = !on;
            btnClose.Enabled    = !on;
            btnLogin.Enabled    = !on;
            chkDp.Enabled       = !on;
            lvVideo.Enabled     = !on;
            lblUp.ForeColor     = on ? Color.SteelBlue : Color.DimGray;
            Cursor              = on ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>取本次「登录/上传」要连的店铺：所有勾选的店铺（无勾选 → 空）。</summary>
        private List<DPinfo> CheckedDps()
        {
            var r = new List<DPinfo>();
            // Checked indexes map to shops by position, and the range check skips any index that
            // shops does not cover.
            foreach (int i in chkDp.CheckedIndices)
                if (i >= 0 && i < shops.Count) r.Add(shops[i]);
            return r;
        }

        /// <summary>登录该店铺并保存 cookie。成功返回空串，失败返回原因。</summary>
        private static string LoginShop(DPinfo dp)
        {
            // A null shop or a blank dpid fails before any login is attempted.
            if (dp == null || string.IsNullOrWhiteSpace(dp.dpid)) return ra.ua.QF();
            try
            {
                var dl = new DLXX(); dl.dp = dp;
                var result = dl.Login();
                // Any login result other than ra.ua.Gj() counts as a failure, and its text is
                // returned prefixed with ra.ua.Qf().
                if (result != ra.ua.Gj()) return ra.ua.Qf() + result;

                // The login only succeeds when a cookie header for ra.ua.Ca() exists and
                // DxmCookieStore.Save stores it under this dpid together with the user agent.
                // EnsureLogin and UpVideo later load it by the same dpid.
                var ck = dl.Http.CookieHeaderFor(ra.ua.Ca());
                if (string.IsNullOrEmpty(ck)) return ra.ua.QG();
                if (!DxmCookieStore.Save(ck, dl.Http.UserAgentText, dp.dpid)) return ra.ua.Qg();
                return ra.ua.G();
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a returned reason instead of propagating to the
                // caller.
                return ra.ua.QH() + ex.Message;
            }
        }

        /// <summary>
        /// Runs on the thread pool so the cookie test and any login do not block the UI thread. It
        /// returns the same kind of result as LoginShop, which the caller checks by its length.
        /// </summary>
        private Task<string> EnsureLogin(DPinfo dp)
        {
            return Task.Run(() =>
            {
                string ck = DxmCookieStore.Load(dp.dpid);                          // 先用已存的 cookie
                string ua = DxmCookieStore.LoadUa(dp.dpid);
                if (!string.IsNullOrEmpty(ck) && DxmVideoUploader.TestCookie(ck, ua))
                    return ra.ua.G();                                             // cookie 还有效 → 这家通过
                return LoginShop(dp);                                             // 失效/没有 → 重新登录
            });
        }

        // 逐家重新登录勾选的店铺，结果汇总到状态栏。
        private async void LoginAll()
        {
            if (busy) return;   // 已有任务在跑,防重复点
            List<DPinfo> dps = CheckedDps();
            // With nothing checked, it shows a message and returns before busy is ever set.
            if (dps.Count == 0) { MessageBox.Show(ra.ua.Re(), ra.ua.RF()); return; }

            // SetBusy and the button text are restored in finally, so an exception in the loop
            // still unlocks the form.
            SetBusy(true);
            btnLogin.Text = ra.ua.Rf();
            var results = new List<string>();
            try
            {
                // Shops are handled one after another, each awaited before the next begins. The
                // status shows the position as i+1 of the count, for example 2 of 3.
                for (int i = 0; i < dps.Count; i++)
                {
                    var dp = dps[i];
                    lblUp.Text = ra.ua.RG() + dp.dpname + ra.ua.dt()
                        + (i + 1).ToString() + ra.ua.EA() + dps.Count.ToString() + ra.ua.dU();

                    // LoginShop catches its own exceptions, so one failing shop adds a reason and
                    // the loop goes on to the next.
                    string error = await Task.Run(() => LoginShop(dp));
                    // A success entry ends with ra.ua.gj(), and the colour test below relies on
                    // that suffix.
                    results.Add(dp.dpname + ra.ua.GV() + (error.Length == 0 ? ra.ua.gj() : error));
                }
            }
            finally
            {
                SetBusy(false);
                btnLogin.Text = ra.ua.pZ();
            }

            lblUp.Text      = string.Join(ra.ua.Lj(), results);
            // The line stays DimGray only when every entry ends with ra.ua.gj(); any other entry
            // turns it DarkRed.
            lblUp.ForeColor = results.TrueForAll(h => h.EndsWith(ra.ua.gj())) ? Color.DimGray : Color.DarkRed;
        }

        // 逐家上传视频：确认登录 → 上传(进度) → 写回视频库并存盘。
        private async Task UpVideo()
        {
            // All checks run before SetBusy. No selection, no checked shop or a cancelled file
            // dialog returns with the form unchanged.
            if (busy) return;

            Video vc = SelectedVideo();
            if (vc == null) { MessageBox.Show(ra.ua.Rg(), ra.ua.px()); return; }
            var dps = CheckedDps();
            if (dps.Count == 0) { MessageBox.Show(ra.ua.RH(), ra.ua.px()); return; }

            string fn;
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title  = ra.ua.Rh() + vc.name + ra.ua.X();
                dlg.Filter = ra.ua.RI();
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                fn = dlg.FileName;
            }
            // The product name is captured once, so every shop's row uses the name that was
            // selected when the upload started.
            string name = vc.name, fileName = Path.GetFileName(fn);

            SetBusy(true);
            var ok = new List<string>();
            var fail = new List<string>();
            try
            {
                // Each shop goes through login, upload and save in turn. A failure at any step
                // records the reason and moves on to the next shop with continue.
                for (int i = 0; i < dps.Count; i++)
                {
                    var dp = dps[i];
                    lblUp.Text = ra.ua.Ri() + dp.dpname + ra.ua.RJ() + (i + 1).ToString()
                        + ra.ua.EA() + dps.Count.ToString() + ra.ua.dU();

                    // ① 这家店铺必须已登录
                    string error = await EnsureLogin(dp);
                    if (error.Length > 0) { fail.Add(dp.dpname + ra.ua.GV() + error); continue; }

                    // ② 按文件上传
                    string ck = DxmCookieStore.Load(dp.dpid);
                    string ua = DxmCookieStore.LoadUa(dp.dpid);
                    // Progress<int> is created on the UI thread, so its callback updates lblUp
                    // there while Upload runs on the thread pool.
                    var prog = new Progress<int>(pct =>
                        lblUp.Text = ra.ua.Rc() + dp.dpname + ra.ua.RD() + fileName + ra.ua.Rd() + pct.ToString()
                            + ra.ua.RE() + (i + 1).ToString() + ra.ua.EA() + dps.Count.ToString() + ra.ua.X());
                    // Every shop receives the same local file fn, and the upload is never
                    // cancelled.
                    var r = await Task.Run(() => DxmVideoUploader.Upload(fn, prog, CancellationToken.None, ck, ua));
                    if (!r.Ok) { fail.Add(dp.dpname + ra.ua.GV() + r.Error); continue; }

                    // ③ 写进 / 更新视频库（这个商品名 + 这个店铺的行）
                    var v = videos.FirstOrDefault(x => x.name == name && x.shopId == dp.dpid);
                    if (v == null) { v = new Video { name = name, shopId = dp.dpid }; videos.Add(v); }
                    v.vid = r.VideoId;
                    // vid is always replaced, but the link only when the result has a non-empty
                    // Url, so an older link survives an upload that returns none.
                    if (!string.IsNullOrEmpty(r.Url)) v.vurl = r.Url;
                    RefreshList();
                    dirty = true;
                    if (!SaveLibrary(false)) { fail.Add(dp.dpname + ra.ua.Rj()); continue; }   // 立即落盘视频库

                    // A shop is counted as a success only after the library has also been saved.
                    ok.Add(dp.dpname + ra.ua.GV() + r.VideoId);
                }
            }
            finally
            {
                SetBusy(false);
            }

            // The dialog lists every success and every failure. lblUp gets only the two counts and
            // turns DarkRed when any shop failed.
            string msg = ra.ua.RK() + ok.Count.ToString() + ra.ua.Rk();
            foreach (var s in ok) msg += ra.ua.aB() + s;
            if (fail.Count > 0) msg += ra.ua.RL() + fail.Count.ToString() + ra.ua.Rk();
            foreach (var s in fail) msg += ra.ua.aB() + s;

            lblUp.Text      = ra.ua.BY() + ok.Count.ToString() + ra.ua.Rl() + fail.Count.ToString() +ra.ua.Rk();
            lblUp.ForeColor = fail.Count == 0 ? Color.DimGray : Color.DarkRed;

            MessageBox.Show(msg, ra.ua.RM());
        }

        // ------ 关窗：有未保存修改时询问 ------

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a Yes answer saves. Cancel, or a failed save, keeps the form open.
            DialogResult ans = dirty ? MessageBox.Show(ra.ua.Qh(), ra.ua.QI(), MessageBoxButtons.YesNoCancel) : DialogResult.No;
            // With no unsaved changes, ans is No, so the form closes without any prompt.
            if (ans == DialogResult.Cancel || (ans == DialogResult.Yes && !SaveLibrary(false))) { e.Cancel = true; return; }
            base.OnFormClosing(e);
        }

        private void OnListDoubleClick(object sender, EventArgs e) { EditVideo(); }
        private void OnAdd(object sender, EventArgs e) { AddVideo(); }
        /// <summary>
        /// An event handler must return void, so it is async void here. UpVideo returns a Task so
        /// this handler can await it.
        /// </summary>
        private async void OnUpVideo(object sender, EventArgs e) { await UpVideo(); }
        private void OnEdit(object sender, EventArgs e) { EditVideo(); }
        private void OnDel(object sender, EventArgs e) { DeleteVideo(); }
        private void OnSave(object sender, EventArgs e) { SaveLibrary(true); }
        private void OnClose(object sender, EventArgs e) { Close(); }
        private void OnLogin(object sender, EventArgs e) { LoginAll(); }

        /// <summary>纯 WinForms 的「视频」增改框。成功则 res 带新值。</summary>
        private class VideoEditForm : Form
        {
            private TextBox txtName;
            public  Video res;

            /// <summary>
            /// With cur null the dialog adds, otherwise it edits cur. Only the name is editable;
            /// the other fields are copied from cur or set from ra.ua.G().
            /// </summary>
            public VideoEditForm(Video cur, List<Video> all)
            {
                Text            = cur == null ? ra.ua.RB() : ra.ua.pY();
                StartPosition   = FormStartPosition.CenterParent;
                ClientSize      = new Size(430, 150);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox     = false;
                MinimizeBox     = false;
                this.Font             = new Font(ra.ua.pU(), 9f);

                var l1 = new Label { Text = ra.ua.Rb(), Location = new Point(16, 22), AutoSize = true };

                txtName = new TextBox { Location = new Point(78, 18), Size = new Size(330, 24) };

                var l2 = new Label
                {
                    AutoSize  = false,
                    Location  = new Point(16, 54),
                    Size      = new Size(400, 34),
                    ForeColor = Color.DimGray,
                    Text      = ra.ua.RC(),
                };

                // btnOk carries DialogResult.OK, so the form closes after the click handler. The
                // handler sets DialogResult to None on a validation failure, which keeps the
                // dialog open.
                var btnOk = new Button { Text = ra.ua.Fa(), Location = new Point(246, 106), Size = new Size(78, 30), DialogResult = DialogResult.OK };
                btnOk.Click += (s, e) =>
                {
                    // 商品名非空 + 同一个店铺内不重复
                    string nm = txtName.Text.Trim();
                    if (nm.Length == 0) { MessageBox.Show(ra.ua.Rm()); DialogResult = DialogResult.None; return; }
                    // A new entry is checked against shop ra.ua.G() and an edited one against its
                    // own shopId. ReferenceEquals skips the entry being edited, so keeping its
                    // current name is allowed.
                    string shop = cur != null ? cur.shopId : ra.ua.G();
                    foreach (var k in all)
                        if (!ReferenceEquals(k, cur) && k.name == nm && k.shopId == shop)
                        { MessageBox.Show(ra.ua.RN() + k.name); DialogResult = DialogResult.None; return; }

                    // res is set only when validation passes, and the callers read it only after
                    // an OK result.
                    res = new Video();
                    res.name = nm;
                    if (cur != null)
                    {
                        res.vid      = cur.vid;
                        res.vurl     = cur.vurl;
                        res.shopId   = cur.shopId;
                    }
                    else
                    {
                        res.vid    = ra.ua.G();
                        res.vurl   = ra.ua.G();
                        res.shopId = ra.ua.G();
                    }
                };

                var btnCancel = new Button { Text = ra.ua.FB(), Location = new Point(334, 106), Size = new Size(78, 30), DialogResult = DialogResult.Cancel };

                // 预填当前值
                if (cur != null) txtName.Text = cur.name;

                Controls.AddRange(new Control[] { l1, txtName, l2, btnOk, btnCancel });
                // Enter and Escape trigger OK and Cancel, and Enter goes through the same
                // validation as a click.
                AcceptButton = btnOk; CancelButton = btnCancel;
            }
        }
    }
}
