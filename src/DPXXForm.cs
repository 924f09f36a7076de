/*
 * Windows Forms dialog for one shop (DPinfo `dp`, assigned before the form loads). It lets the
 * user pick a site, fetch that site's warehouses, shipping templates, brands and models over HTTP,
 * and save the chosen combination to a per-shop, per-site text file. On Load, site candidates come
 * from `dp.zdlist` or a dictionary file, one site is selected, and `readthiszddx` shows the saved
 * snapshot. A fetch runs `_getYFMjiekou` on a thread-pool thread: log in through DLXX, then call
 * `_getck`, `_getyfmb`, `_getPP` and `_getMT` in that order. The shared `isEarlyExit` flag stops
 * that sequence after a failed step. `button4_Click` writes the picked items plus `dpcsall` back
 * to the file that `readthiszddx` reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    public class DPXXForm : Form
    {
        /// <summary>
        /// Native imports from OCR.dll using stdcall and ANSI marshalling. `OCR` takes the image as
        /// a byte array plus its length and a pointer parameter; `INIT` takes a directory as a char
        /// array plus two integer options.
        /// </summary>
        [DllImport("OCR.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int OCR(byte[] 图片指针, int 图片长度, IntPtr 返回指针);
        [DllImport("OCR.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int INIT(Char[] 运行目录,int GPUID,int RPC);
        /// <summary>
        /// Must be set by the caller before the form is shown. `DPXXForm_Load` reads `dp.dpid`,
        /// `dp.dpname` and `dp.zdlist` without checking for null.
        /// </summary>
        public DPinfo dp = null;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Button button1;
        private Button button2;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader7;
        private ListView listView2;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ListView listView4;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Button button3;
        private ComboBox comboBox1;
        private Label label5;
        private ColumnHeader columnHeader24;
        private HttpHelper hh = new HttpHelper();
        /// <summary>
        /// Entry i here is shown as comboBox1 item i + 1, because item 0 is a placeholder. Inserts
        /// must keep both lists in step, or `GetSelectedZd` returns the wrong site.
        /// </summary>
        private List<ZD> zdCandidates = new List<ZD>();          //DPXXForm专用：本次可选的站点列表
        private string rootPath;
        /// <summary>
        /// Full lists and saved combo indexes for the current site. `readthiszddx` replaces it when
        /// the site changes and `_getYFMjiekouCore` replaces it on each fetch. `button4_Click`
        /// records the chosen indexes into it and saves it.
        /// </summary>
        private DPALLCS dpcsall = null;
        /// <summary>
        /// Set by the fetch methods when a response signals failure or an expired session.
        /// `_getYFMjiekouCore` checks it after each step to abort the remaining steps. It is
        /// cleared at the start of a fetch and again in the `finally` of `_getYFMjiekou`.
        /// </summary>
        private bool isEarlyExit = false;
        /// <summary>
        /// Upper bound on how much of a raw response `TrimAuthLog` keeps for the query log. For
        /// example, a 1200-character reply is cut to its first 800 characters.
        /// </summary>
        private const int MaxLogResponseLength = 800;
        private System.ComponentModel.IContainer components = null;
       
        private Label label19;
        private Label label20;
        private ComboBox comboBox2;
        private Label label6;
        private ComboBox comboBox4;
        private Label label7;
        private ComboBox comboBox3;
        private Label label8newline;
        private ComboBox comboBox5;
        private Label label9newline;
        private Label label10newline;
        private Button button4;
        /// <summary>
        /// Reason recorded by the last `_getPP` call when no brands were obtained.
        /// `_getYFMjiekouCore` shows it in label16 when the brand list comes back empty.
        /// </summary>
        private string lastPPQueryFailure = ra.ua.G();

        public DPXXForm()
        {
            ad.a.A();
            // Working directory for the helper process that `button1_Click` may start.
            rootPath = AppPaths.Root + A001.a002.A("001");
            InitializeComponent();
        }

        private void DPXXForm_Load(object sender, EventArgs e)
        {
            // Turning off the cross-thread check lets `_getYFMjiekouCore`, which runs on a
            // thread-pool thread, write labels and combo boxes directly without marshalling to the
            // UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            label10.Text = dp.dpid;
            label11.Text = dp.dpname;
            label13.Text = dp.dxmzh;
            // Kept so the default selection further down can distinguish a shop's own site list
            // from the dictionary fallback.
            bool hasPersistedZdCandidates = dp.zdlist != null && dp.zdlist.Count > 0;   //记录DP是否已有候选站点
            zdCandidates = new List<ZD>();
            if (hasPersistedZdCandidates)
            {
                zdCandidates.AddRange(dp.zdlist);                  //优先使用店铺已有的站点列表
            }
            if (zdCandidates.Count == 0)
            {
                zdCandidates.AddRange(readZdCandidates());         //回退：读取站点候选字典文件
            }
            // Index 0 is the placeholder entry, and each candidate site follows in the same order
            // as `zdCandidates`.
            comboBox1.Items.Add(ra.ua.BO());
            foreach (ZD zd in zdCandidates){
                comboBox1.Items.Add(ra.ua.Bo() + zd.siteName + ra.ua.BP());
            }
            bool autoSelected = false;                          //记录是否已通过运营类型匹配完成自动选择，避免被下方fallback覆盖
            if (dp != null && dp.yylx == ra.ua.Bp())
            {
                //该运营类型优先自动选中绑定的站点
                int siteIndex = zdCandidates.FindIndex(z => z != null && (z.siteName == ra.ua.BQ() || z.siteName == ra.ua.Ja()));
                // No matching site is among the candidates, so a site entry is inserted at
                // position 0 and a combo item at position 1. This keeps the index mapping intact,
                // and the new entry becomes the auto-selected one.
                if (siteIndex < 0)
                {
                    zdCandidates.Insert(0, new ZD { siteName = ra.ua.BQ(), siteIds = ra.ua.G() }); //绑定的站点可能不在本次取回的候选列表里，补上一个ZD
                    comboBox1.Items.Insert(1, ra.ua.Bq());
                    siteIndex = 0;
                }
                autoSelected = true;
                // Setting SelectedIndex raises `comboBox1_SelectedIndexChanged`, which already
                // loads the snapshot. For example, a match at candidate index 2 selects combo item
                // 3.
                comboBox1.SelectedIndex = siteIndex + 1;        //combobox首项是占位"请选择"，ZD从下标1起排
            }
            if (!autoSelected && comboBox1.Items.Count > 0)
            {
                // With a persisted list the first real site (item 1) is selected. With the
                // fallback list the placeholder (item 0) stays selected, so `GetSelectedZd`
                // returns null and nothing loads until the user picks a site.
                comboBox1.SelectedIndex = hasPersistedZdCandidates && comboBox1.Items.Count > 1 ? 1 : 0; //持久化候选站点优先默认选第一个；候选回退默认表现保持不变
            }
            //读取当前站点的档口参数快照（切站时由comboBox1_SelectedIndexChanged自动刷新展示）
            readthiszddx();
        }

        //切换站点时，刷新当前站点的档口参数快照展示框
        private void readthiszddx()
        {
            // When the placeholder is selected nothing is cleared, so the combo boxes keep
            // whatever the previous site showed.
            ZD zd = GetSelectedZd();
            if (zd == null) return;
            // `button3_Click` and `button4_Click` save to a path built the same way, from
            // `AppPaths.Root`, `ra.ua.BR()`, `dp.dpid` and `GetZdKey` of the selected site.
            string filePath = AppPaths.Root + ra.ua.BR() + dp.dpid + A001.a002.A("070") + GetZdKey(zd) + ".txt";
            if (File.Exists(filePath))
            {
                // The file is expected to hold the selected-items DPCS as JSON on its first line
                // and the DPALLCS as JSON on its second. A file with fewer than two lines throws
                // an IndexOutOfRangeException here.
                string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
                JsonConvert.DeserializeObject<DPCS>(lines[0]);
                dpcsall = JsonConvert.DeserializeObject<DPALLCS>(lines[1]);
                // Each of the four lists follows the same pattern. A non-empty list rebuilds its
                // combo with a placeholder first and restores the saved index. An empty list
                // clears the combo and shows a notice in its status label (label10newline,
                // label15, label16 or label17).
                if (dpcsall.cklist.Count > 0)
                {
                    comboBox2.Items.Clear();
                    comboBox2.Items.Add(A001.a002.A("080"));
                    foreach (XCK ck in dpcsall.cklist)
                    {
                        comboBox2.Items.Add(ck.name);
                    }
                    // The saved index is the combo index stored by `button4_Click`, so it already
                    // counts the placeholder. For example, a stored value of 2 re-selects
                    // `cklist[1]`.
                    comboBox2.SelectedIndex = dpcsall.ckindex;
                }
                else
                {
                    comboBox2.Items.Clear();
                    comboBox2.ResetText();
                    label10newline.Text = A001.a002.A("090");
                }
                if (dpcsall.yfmblist.Count > 0)
                {
                    comboBox4.Items.Clear();
                    comboBox4.Items.Add(A001.a002.A("100"));
                    foreach (YFMB yfmb in dpcsall.yfmblist)
                    {
                        comboBox4.Items.Add(yfmb.templateName);
                    }
                    comboBox4.SelectedIndex = dpcsall.yfmbindex;
                }
                else
                {
                    comboBox4.Items.Clear();
                    comboBox4.ResetText();
                    label15.Text = A001.a002.A("110");
                }
                if (dpcsall.pplist.Count > 0)
                {
                    comboBox3.Items.Clear();
                    comboBox3.Items.Add(A001.a002.A("120"));
                    foreach (PP pp in dpcsall.pplist)
                    {
                        comboBox3.Items.Add(pp.ppmc);
                    }
                    comboBox3.SelectedIndex = dpcsall.ppindex;
                }
                else
                {
                    comboBox3.Items.Clear();
                    comboBox3.ResetText();
                    label16.Text = A001.a002.A("130");
                }
                if (dpcsall.mtlist.Count > 0)
                {
                    comboBox5.Items.Clear();
                    comboBox5.Items.Add(A001.a002.A("140"));
                    foreach (MT mt in dpcsall.mtlist)
                    {
                        comboBox5.Items.Add(mt.ModelName);
                    }
                    comboBox5.SelectedIndex = dpcsall.mtindex;
                }
                else
                {
                    comboBox5.Items.Clear();
                    comboBox5.ResetText();
                    label17.Text = A001.a002.A("150");
                }
            }
            else
            {
                // No saved snapshot exists for this site. A fresh DPALLCS replaces the previous
                // site's data, and all four combos and status labels are cleared so nothing
                // carries over.
                dpcsall = new DPALLCS();
                comboBox2.Items.Clear();
                comboBox3.Items.Clear();
                comboBox4.Items.Clear();
                comboBox5.Items.Clear();
                label10newline.Text = ra.ua.G();
                label15.Text = ra.ua.G();
                label16.Text = ra.ua.G();
                label17.Text = ra.ua.G();
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Starts the helper executable from `rootPath` only when no process with that name is
            // already running, so repeated clicks do not launch duplicates.
            if (Process.GetProcessesByName(A001.a002.A("170")).Length == 0)
            {
                Process process = new Process();
                process.StartInfo.WorkingDirectory = rootPath;
                process.StartInfo.FileName = A001.a002.A("180"); ;
                process.Start();
            }
            // The button caption doubles as a busy flag. It is changed before queuing, and
            // `RestoreButtonTexts` resets it once the worker finishes, so a second click during a
            // fetch queues nothing.
            if (button1.Text == A001.a002.A("190"))
            {
                button1.Text = ra.ua.BI();
                ThreadPool.QueueUserWorkItem(_getYFMjiekou, ra.ua.G());
            }
        }





        /// <summary>
        /// Fills listView1 with one checkable row per shipping template. The row number is the
        /// 1-based position, taken from the count before the add. The YFMB is kept in Tag so
        /// `button3_Click` can read it back.
        /// </summary>
        private void _mbxianshi(List<YFMB> yFMBs)
        {
            listView1.Items.Clear();
            foreach (YFMB yfmb in yFMBs)
            {
                ListViewItem lvi = new ListViewItem();
                if (yfmb.sfgx)
                {
                    lvi.Checked = true;
                }
                lvi.SubItems[0].Text = (listView1.Items.Count + 1).ToString();
                lvi.SubItems.Add(yfmb.templateName);
                lvi.SubItems.Add(yfmb.ckid);
                lvi.SubItems.Add(yfmb.site ?? ra.ua.G());
                lvi.SubItems.Add(yfmb.freightTemplateId);
                lvi.Tag = yfmb;
                this.listView1.Items.Add(lvi);
            }
        }
        /// <summary>
        /// Same row layout as `_mbxianshi`, but for models in listView4, with the model id and
        /// `mt.GetCS()` as extra columns.
        /// </summary>
        private void _mtxianshi(List<MT> mTs)
        {
            listView4.Items.Clear();
            foreach (MT mt in mTs)
            {
                ListViewItem lvi = new ListViewItem();
                if (mt.sfgx)
                {
                    lvi.Checked = true;
                }
                lvi.SubItems[0].Text = (listView4.Items.Count + 1).ToString();
                lvi.SubItems.Add(mt.ModelName);
                lvi.SubItems.Add(mt.ModelId.ToString());
                lvi.SubItems.Add(mt.GetCS());
                lvi.Tag = mt;
                this.listView4.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Same row layout for brands in listView2. Tag carries the PP that `button3_Click`
        /// collects.
        /// </summary>
        private void _ppxianshi(List<PP> pPs)
        {
            listView2.Items.Clear();
            foreach (PP pp in pPs)
            {
                ListViewItem lvi = new ListViewItem();
                if (pp.sfgx)
                {
                    lvi.Checked = true;
                }
                lvi.SubItems[0].Text = (listView2.Items.Count + 1).ToString();
                lvi.SubItems.Add(pp.ppmc);
                lvi.SubItems.Add(pp.ppid);
                lvi.SubItems.Add(ra.ua.G());
                lvi.Tag = pp;
                this.listView2.Items.Add(lvi);
            }
        }
        /// <summary>
        /// Tries several requests until one yields at least one brand. First it makes a GET with
        /// the shop id and, when known, the site ids. After that come up to three POST variants. An
        /// expired session or a successful parse ends the search early. Every outcome is logged and
        /// leaves its reason in `lastPPQueryFailure`.
        /// </summary>
        private List<PP> _getPP(DPinfo dPinfo, DLXX d)
        {
            List<PP> pPs = new List<PP>();
            lastPPQueryFailure = ra.ua.G();
            string posturl = A001.a002.A("200");
            string data1 = A001.a002.A("210");
            string q = A001.a002.A("220") + dPinfo.dpid;
            ZD currentZd = GetSelectedZd();
            // The site is read from comboBox1 while running on the worker thread. With no site
            // selected, the site-id part is left off the query.
            string zdIds = currentZd == null ? ra.ua.G() : (currentZd.siteIds ?? ra.ua.G());
            string url = ra.ua.Br() + q;                                       //查询url里带上站点id
            if (!string.IsNullOrEmpty(zdIds))
            {
                url = url + ra.ua.BS() + zdIds;
            }
            string r = d.Http.DoGet(url, ra.ua.G(), 1, data1);
            string fail;
            pPs = ParsePpResponse(r, out fail);
            if (pPs.Count > 0)
            {
                WriteQueryLog(ra.ua.Bs() + dPinfo.dpid + ra.ua.BT() + zdIds + ra.ua.Bt() + pPs.Count.ToString());
                lastPPQueryFailure = ra.ua.G();
                return pPs;
            }
            //登录态失效时记录原因并提前结束
            if (IsSessionExpired(r))
            {
                lastPPQueryFailure = ra.ua.BU();
                WriteQueryLog(ra.ua.Bu() + dPinfo.dpid + ra.ua.BV() + lastPPQueryFailure + ra.ua.Bv() + TrimAuthLog(r, MaxLogResponseLength));
                isEarlyExit = true;
                return pPs;
            }

            // Each row holds a query string, a post body and a label used in the log. Rows 1 and 2
            // need site ids. For example, with site ids present all three run in order; without
            // them only row 0 runs, because the loop breaks at i = 1.
            string[][] candidates = new string[][]
            {
                new string[]{ q, data1, ra.ua.BW() },
                new string[]{ q + ra.ua.BS() + zdIds, data1, ra.ua.Bw() },
                new string[]{ q + ra.ua.BS() + zdIds, ra.ua.BX(), ra.ua.Bx() }
            };
            for (int i = 0; i < candidates.Length; i++)
            {
                string u = candidates[i][0];
                string data = candidates[i][1];
                string name = candidates[i][2];
                if (i > 0 && string.IsNullOrEmpty(zdIds))                          //无站点上下文则跳过带zdIds的兜底
                    break;
                string r2 = d.Http.DoPost(posturl, u, 1, data);
                // A reply equal to `ra.ua.G()` gets exactly one retry with the same request before
                // it is parsed.
                if (r2 == ra.ua.G())
                {
                    r2 = d.Http.DoPost(posturl, u, 1, data);
                }
                string fail2;
                pPs = ParsePpResponse(r2, out fail2);
                if (pPs.Count > 0)
                {
                    WriteQueryLog(ra.ua.BY() + name + ra.ua.By() + dPinfo.dpid + ra.ua.BT() + zdIds + ra.ua.Bt() + pPs.Count.ToString());
                    lastPPQueryFailure = ra.ua.G();
                    return pPs;
                }
                // The parser's own reason is preferred. The generic fallback is used only when the
                // parser gave none.
                lastPPQueryFailure = string.IsNullOrEmpty(fail2) ? ra.ua.BZ() : fail2;
                WriteQueryLog(ra.ua.Bz() + name + ra.ua.By() + dPinfo.dpid + ra.ua.BT() + zdIds + ra.ua.BV() + lastPPQueryFailure + ra.ua.Bv() + TrimAuthLog(r2, MaxLogResponseLength));
                // An expired session stops the remaining variants and flags the whole fetch to
                // abort.
                if (IsSessionExpired(r2))
                {
                    lastPPQueryFailure = ra.ua.BU();
                    isEarlyExit = true;
                    break;
                }
            }
            return pPs;
        }

        // 解析品牌查询返回的JSON
        private static List<PP> ParsePpResponse(string json, out string failReason)
        {
            // Accepts status code 0 or 200. "data" may be the array itself or an object holding
            // the array under one of three keys. A missing or non-numeric code stays -999 and
            // falls to the default branch. `failReason` starts from the response's message field
            // and is replaced by more specific reasons as parsing goes.
            failReason = ra.ua.G();
            List<PP> list = new List<PP>();
            if (string.IsNullOrWhiteSpace(json))
            {
                failReason = ra.ua.bA();
                return list;
            }
            try
            {
                JObject root = JObject.Parse(json);
                int code = -999;
                JToken codeToken = root[ra.ua.ba()];
                // TryParse leaves code at 0 when the text is not an integer, and 0 counts as
                // success below. A missing token keeps -999.
                if (codeToken != null) int.TryParse(codeToken.ToString(), out code);
                failReason = root.Value<string>(ra.ua.bB()) ?? ra.ua.G();

                switch (code)
                {
                    case 0:
                    case 200:
                        JToken data = root[ra.ua.bC()];
                        JArray results = data as JArray;
                        if (results == null && data is JObject dobj)
                        {
                            results = dobj[ra.ua.bc()] as JArray ?? dobj[ra.ua.bC()] as JArray ?? dobj[ra.ua.bD()] as JArray;
                            if (results == null) failReason = ra.ua.bd();
                        }
                        // A missing "data" token also leaves results null, so the list stays empty
                        // and this reason is the one reported.
                        if (data == null) failReason = ra.ua.bE();
                        if (results != null)
                        {
                            foreach (JToken item in results)
                            {
                                PPData p = item.ToObject<PPData>();
                                if (p != null) list.Add(new PP(p));
                            }
                            // An array that exists but converts to no brands is reported with its
                            // own reason, separate from a missing array.
                            if (list.Count == 0) failReason = ra.ua.be();
                        }
                        break;
                    default:
                        // The code-based reason is used only when the response had no message. For
                        // example, code 401 gives the prefix followed by "401".
                        if (failReason.Length == 0) failReason = ra.ua.bb() + code;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Covers invalid JSON and item conversion errors. Any brands already added before
                // the exception are still returned.
                failReason = ra.ua.bF() + ex.GetBaseException().Message;
            }
            return list;
        }

        //截断过长的日志内容
        private static string TrimAuthLog(string value, int maxLength)
        {
            // Null or empty input returns `ra.ua.G()`. Otherwise two substrings are replaced
            // before truncation, so the length check applies to the replaced text.
            if (string.IsNullOrEmpty(value))
                return ra.ua.G();
            value = value.Replace(ra.ua.bf(), ra.ua.aa()).Replace(ra.ua.bG(), ra.ua.aa());
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }

        private static void WriteQueryLog(string message)
        {
            try
            {
                // Creates the log directory on first use. Text is appended without a byte-order
                // mark, so later entries do not insert one mid-file.
                string dir = AppPaths.DbLogs;
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, ra.ua.bg()), ra.ua.bH() + DateTime.Now.ToString(ra.ua.Y()) + ra.ua.bh() + message + ra.ua.aB(), new UTF8Encoding(false));
            }
            catch
            {
            }
        }

        //判断返回内容是否表示登录态失效
        private static bool IsSessionExpired(string response)
        {
            // Null or empty responses never count as expired. The first marker is matched
            // case-sensitively and the second ignoring case.
            return !string.IsNullOrEmpty(response)
                && (response.IndexOf(ra.ua.bI(), StringComparison.Ordinal) >= 0
                    || response.IndexOf(ra.ua.bi(), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Issues a POST and falls back to a GET once if the reply equals `ra.ua.G()`. A reply with
        /// the success marker has three substrings rewritten and is then deserialized as RSMT. A
        /// reply with the failure marker shows its message, or the expired-session text, in label17
        /// and flags an early exit. Any other reply returns an empty list without flagging.
        /// </summary>
        private List<MT> _getMT(DLXX d)
        {
            List<MT> mTs = new List<MT>();
            string posturl = A001.a002.A("240");
            string data = A001.a002.A("250");
            string q = A001.a002.A("260") + d.dp.dpid + A001.a002.A("270");
            string r = d.Http.DoPost(posturl, q, 1, data);
            if (r == ra.ua.G())
            {
                r = d.Http.DoGet(posturl, ra.ua.G(), 1, data);
            }
            if (r.IndexOf(A001.a002.A("280")) != -1)
            {
                r = r.Replace(A001.a002.A("290"), A001.a002.A("300")).Replace(A001.a002.A("310"), A001.a002.A("320")).Replace(A001.a002.A("330"), A001.a002.A("340"));
                mTs = JsonConvert.DeserializeObject<RSMT>(r).data;
            }
            else if (r.IndexOf(A001.a002.A("350")) != -1)
            {
                string message = hh.JieQu(r, A001.a002.A("360"), A001.a002.A("370"));
                label17.Text = IsSessionExpired(r) ? ra.ua.bJ() : message;
                isEarlyExit = true;
            }
            return mTs;
        }

        /// <summary>
        /// Builds a map from warehouse name to warehouse id, the inverse of the response's
        /// id-to-name map. Two ids with the same name make Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> _getckdic(ZD siteZd, DLXX d)
        {
            Dictionary<string, string> ckDic = new Dictionary<string, string>();
            string posturl = A001.a002.A("380");
            string data = A001.a002.A("390");
            string q = A001.a002.A("400") + d.dp.dpid + A001.a002.A("410") + siteZd.siteIds;
            string r = d.Http.DoPost(posturl, q, 1, data);
            if (r == ra.ua.G())
            {
                r = d.Http.DoPost(posturl, q, 1, data);
            }
            if (r.IndexOf(A001.a002.A("420")) != -1)
            {
                RSCK rsCK = JsonConvert.DeserializeObject<RSCK>(r);
                if (rsCK.data.Count > 0)
                {
                    // The response is indexed by shop id and then by site id. A reply without
                    // either key throws KeyNotFoundException.
                    Dictionary<string, string> zdduiying = rsCK.data[d.dp.dpid].data[siteZd.siteIds];
                    if (zdduiying.Count > 0)
                    {
                        foreach (string ckid in zdduiying.Keys)
                        {
                            ckDic.Add(zdduiying[ckid], ckid);
                        }
                    }
                }
            }
            else if (r.IndexOf(A001.a002.A("430")) != -1 || IsSessionExpired(r))
            {
                isEarlyExit = true;
            }
            return ckDic;
        }
        /// <summary>
        /// Same request and retry pattern as `_getckdic`, but keeps each warehouse as an XCK with a
        /// trimmed name. Lookup errors for a missing shop or site key propagate to `_getYFMjiekou`,
        /// which reports them on the UI thread.
        /// </summary>
        private List<XCK> _getck(ZD siteZd, DLXX d)
        {
            List<XCK> cKs = new List<XCK>();
            string posturl = A001.a002.A("440");
            string data = A001.a002.A("450");
            string q = A001.a002.A("460") + d.dp.dpid + A001.a002.A("470") + siteZd.siteIds;
            string r = d.Http.DoPost(posturl, q, 1, data);
            if (r == ra.ua.G())
            {
                r = d.Http.DoPost(posturl, q, 1, data);
            }
            if (r.IndexOf(A001.a002.A("480")) != -1)
            {
                RSCK rsCK = JsonConvert.DeserializeObject<RSCK>(r);
                if (rsCK.data.Count > 0)
                {
                    Dictionary<string, string> zdduiying = rsCK.data[d.dp.dpid].data[siteZd.siteIds];
                    if (zdduiying.Count > 0)
                    {
                        foreach (string ckid in zdduiying.Keys)
                        {
                            XCK cK = new XCK();
                            cK.name = zdduiying[ckid].Trim();
                            cK.id = ckid;
                            cKs.Add(cK);
                        }
                    }
                }
            }
            else if (r.IndexOf(A001.a002.A("490")) != -1 || IsSessionExpired(r))
            {
                isEarlyExit = true;
            }
            return cKs;
        }
        private List<YFMB> _getyfmb(ZD siteZd, DLXX d)
        {
            List<YFMB> yFMBs = new List<YFMB>();
            string posturl = A001.a002.A("500");
            string data = A001.a002.A("510");
            // A previous step already failed, so no request is made and an empty list is returned.
            if (isEarlyExit)
            {
                return yFMBs;
            }
            string q = A001.a002.A("520") + d.dp.dpid + A001.a002.A("530") + siteZd.siteIds;
            string r = d.Http.DoPost(posturl, q, 1, data);
            if (r == ra.ua.G())
            {
                r = d.Http.DoPost(posturl, q, 1, data);
            }
            if (r.IndexOf(A001.a002.A("540")) != -1)
            {
                RSYFMB rsYFMB = JsonConvert.DeserializeObject<RSYFMB>(r);
                if (rsYFMB.data.Count > 0)
                {
                    foreach (YFMB yfmb in rsYFMB.data)
                    {
                        // Each template is tagged with the site it was fetched for.
                        yfmb.siteName = siteZd.siteName;
                        yFMBs.Add(yfmb);
                    }
                }
            }
            else if (IsSessionExpired(r))
            {
                isEarlyExit = true;
            }
            return yFMBs;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Queues the same worker as `button1_Click`. The changed caption blocks a second fetch
            // until `RestoreButtonTexts` runs.
            if (button2.Text == A001.a002.A("550"))
            {
                button2.Text = ra.ua.BI();
                ThreadPool.QueueUserWorkItem(_getYFMjiekou, ra.ua.G());
            }
        }

        //当前选中的站点，未选择时返回null
        private ZD GetSelectedZd()
        {
            // Maps the combo index back to `zdCandidates`. For example, index 0 returns null
            // (placeholder), and index 2 returns `zdCandidates[1]`. Index 3 with two candidates
            // returns null, because 3 - 1 = 2 is out of range.
            int index = comboBox1.SelectedIndex;
            if (dp == null || zdCandidates == null || index < 1 || index - 1 >= zdCandidates.Count)
            {
                return null;
            }
            return zdCandidates[index - 1];
        }

        //站点在配置文件名中使用的键
        private static string GetZdKey(ZD zd)
        {
            // Prefers the site ids, then the site name, then `ra.ua.BQ()`. Two sites with the same
            // ids therefore share one snapshot file.
            if (zd == null)
            {
                return ra.ua.BQ();
            }
            if (!string.IsNullOrEmpty(zd.siteIds))
            {
                return zd.siteIds;
            }
            if (!string.IsNullOrEmpty(zd.siteName))
            {
                return zd.siteName;
            }
            return ra.ua.BQ();
        }

        //从站点候选字典文件读取站点列表
        private List<ZD> readZdCandidates()
        {
            // The first source is a JSON array of rows, where element 0 is the site ids and
            // element 1 is the name; rows with fewer than two elements are skipped. The second
            // source is read only when the first yields nothing, and lines lacking either field
            // are dropped. Exceptions are swallowed and the sites gathered so far are returned.
            List<ZD> list = new List<ZD>();
            try
            {
                if (TFFADict.Exists(ra.ua.BN()))
                {
                    List<List<string>> rows = JsonConvert.DeserializeObject<List<List<string>>>(TFFADict.Text(ra.ua.BN()));
                    if (rows != null)
                    {
                        foreach (List<string> row in rows)
                        {
                            if (row != null && row.Count >= 2)
                            {
                                ZD zd = new ZD();
                                zd.siteIds = row[0];
                                zd.siteName = row[1];
                                list.Add(zd);
                            }
                        }
                    }
                }
                if (list.Count == 0 && TFFADict.Exists(ra.ua.bj()))
                {
                    foreach (string line in TFFADict.Lines(ra.ua.bj()))
                    {
                        ZD lineZd = new ZD();
                        lineZd.siteName = hh.JieQu(line, ra.ua.bK(), ra.ua.bk());
                        lineZd.siteIds = hh.JieQu(line, ra.ua.bL(), ra.ua.bk());
                        if (!string.IsNullOrEmpty(lineZd.siteName) && !string.IsNullOrEmpty(lineZd.siteIds))
                        {
                            list.Add(lineZd);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        }

        //确保店铺有站点列表和店铺ID
        private void readRLXX(ZD siteZd, HttpHelper http)
        {
            // Makes sure the shop has a site list and a shop id before the fetch requests use
            // them. When the id is missing, it fetches the remote shop list with the logged-in
            // session and lets `ShopIdSync.Apply` fill in this shop. Exceptions are only logged,
            // so the fetch continues either way.
            try
            {
                //若 this.dp.zdlist 为空，用当前站点填充
                if (this.dp.zdlist == null || this.dp.zdlist.Count == 0)
                {
                    if (siteZd != null)
                    {
                        this.dp.zdlist = new List<ZD>();
                        this.dp.zdlist.Add(siteZd);
                    }
                }

                // Without an HTTP session the id cannot be synced. The site-list fill above has
                // already happened.
                if (http == null)
                {
                    Log(ra.ua.bl());
                    label14.Text = ra.ua.bM();
                    return;
                }

                // 确保 dpid 已取到（没有才补 ShopIdSync）
                if (string.IsNullOrEmpty(this.dp.dpid))
                {
                    string syncError = ra.ua.G();
                    Log(ra.ua.bm() + this.dp.dpname + ra.ua.bN() + http.CookieNamesFor(ra.ua.bn()));
                    System.Collections.Generic.List<RemoteShop> remoteShops = ShopIdSync.Fetch(http, out syncError);
                    // A null result means the remote fetch failed. The error text goes to the log
                    // and label14, and `dp.dpid` stays as it was.
                    if (remoteShops == null)
                    {
                        Log(ra.ua.bO() + this.dp.dpname + ra.ua.BV() + syncError);
                        label14.Text = ra.ua.bo() + syncError + ra.ua.X();
                        return;
                    }
                    ShopIdSyncOutcome syncOutcome = ShopIdSync.Apply(new System.Collections.Generic.List<DPinfo> { this.dp }, remoteShops);
                    foreach (string syncEvent in syncOutcome.Log)
                    {
                        Log(syncEvent);
                    }
                    foreach (string syncEvent in syncOutcome.Errors)
                    {
                        Log(ra.ua.bP() + syncEvent);
                    }

                    // Apply can finish without assigning an id, for example when no remote shop
                    // matches. A warning is shown, but execution still reaches the label update.
                    if (string.IsNullOrEmpty(this.dp.dpid))
                    {
                        label14.Text = ra.ua.bp() + this.dp.dpname + ra.ua.bQ();
                    }

                    this.label10.Text = this.dp.dpid;
                }
            }
            catch (Exception ex)
            {
                Log(ra.ua.bq() + ex.Message);
            }
        }

        private static void Log(string message)
        {
            WriteQueryLog(message);
        }

        /// <summary>
        /// Thread-pool entry point. An exception is handed to the UI thread through
        /// `FetchErrorProxy`. The `finally` clears `isEarlyExit` and queues `RestoreButtonTexts`,
        /// so the buttons become usable again after success, an early return or an error.
        /// BeginInvoke failures, such as after the form is closed, are ignored.
        /// </summary>
        private void _getYFMjiekou(object state)
        {
            try
            {
                this._getYFMjiekouCore(state);
            }
            catch (Exception ex)
            {
                FetchErrorProxy proxy = new FetchErrorProxy();
                proxy.parent = this;
                proxy.ex = ex;
                try
                {
                    this.BeginInvoke(new Action(proxy.ShowError));
                }
                catch { }
            }
            finally
            {
                isEarlyExit = false;
                // 无条件恢复按钮文案，确保每次查询都能再次触发
                try
                {
                    this.BeginInvoke(new Action(RestoreButtonTexts));
                }
                catch { }
            }
        }

        private void _getYFMjiekouCore(object state)
        {
            // Clears any flag left by an earlier run, because each fetch method reads it.
            isEarlyExit = false;
            ZD currentZd = GetSelectedZd();
            if (currentZd == null)
            {
                label14.Text = ra.ua.bR();
                button2.Text = A001.a002.A("1790");
                return;
            }
            DLXX d = new DLXX();
            d.dp = dp;
            label14.Text = A001.a002.A("630");
            // Everything below runs only when the login result equals the expected success value.
            // Otherwise only the failure text is shown.
            if (d.Login() == A001.a002.A("640"))
            {
                this.readRLXX(currentZd, d.Http);
                // A fresh DPALLCS is created before the steps run. If a step aborts, `dpcsall`
                // holds only the lists fetched up to that point.
                dpcsall = new DPALLCS();
                // Warehouses and shipping templates are fetched only for this operation type.
                // Other types skip straight to brands and models with a notice in both labels.
                if (dp.yylx == A001.a002.A("675"))
                {
                    label14.Text = A001.a002.A("680");
                    dpcsall.cklist = this._getck(currentZd, d);
                    // After each step a set `isEarlyExit` shows a message and returns. The
                    // `finally` in `_getYFMjiekou` then restores the buttons.
                    if (isEarlyExit)
                    {
                        MessageBox.Show(A001.a002.A("690"));
                        return;
                    }
                    if (dpcsall.cklist.Count > 0)
                    {
                        comboBox2.Items.Clear();
                        comboBox2.Items.Add(A001.a002.A("700"));
                        foreach (XCK ck in dpcsall.cklist)
                        {
                            comboBox2.Items.Add(ck.name);
                        }
                        // Fresh lists start on the placeholder, so `button4_Click` refuses to save
                        // until the user picks an entry.
                        comboBox2.SelectedIndex = 0;
                        label10newline.Text = A001.a002.A("710") + dpcsall.cklist.Count.ToString() + A001.a002.A("720");
                    }
                    else
                    {
                        label10newline.Text = A001.a002.A("730");
                    }
                    label14.Text = A001.a002.A("740");
                    dpcsall.yfmblist = this._getyfmb(currentZd, d);
                    if (isEarlyExit)
                    {
                        MessageBox.Show(A001.a002.A("750"));
                        return;
                    }
                    if (dpcsall.yfmblist.Count > 0)
                    {
                        comboBox4.Items.Clear();
                        comboBox4.Items.Add(A001.a002.A("760"));
                        foreach (YFMB yfmb in dpcsall.yfmblist)
                        {
                            comboBox4.Items.Add(yfmb.templateName);
                        }
                        comboBox4.SelectedIndex = 0;
                        label15.Text = A001.a002.A("770") + dpcsall.yfmblist.Count.ToString() + A001.a002.A("780");
                    }
                    else
                    {
                        label15.Text = A001.a002.A("790");
                    }
                }
                else
                {
                    label10newline.Text = A001.a002.A("791");
                    label15.Text = A001.a002.A("792");
                }
                label14.Text = A001.a002.A("800");
                dpcsall.pplist = this._getPP(dp, d);
                if (isEarlyExit)
                {
                    MessageBox.Show(A001.a002.A("810"));
                    return;
                }
                if (dpcsall.pplist.Count > 0)
                {
                    comboBox3.Items.Clear();
                    comboBox3.Items.Add(A001.a002.A("820"));
                    foreach (PP pp in dpcsall.pplist)
                    {
                        comboBox3.Items.Add(pp.ppmc);
                    }
                    comboBox3.SelectedIndex = 0;
                    label16.Text = A001.a002.A("830") + dpcsall.pplist.Count.ToString() + A001.a002.A("840");
                }
                else
                {
                    // An empty brand list shows the recorded failure reason, or a generic notice
                    // when there is none.
                    label16.Text = string.IsNullOrEmpty(lastPPQueryFailure) ? ra.ua.bS() : ra.ua.br() + lastPPQueryFailure;
                }
                label14.Text = A001.a002.A("850");
                dpcsall.mtlist = this._getMT(d);
                if (isEarlyExit)
                {
                    MessageBox.Show(A001.a002.A("860"));
                    return;
                }
                if (dpcsall.mtlist.Count > 0)
                {
                    comboBox5.Items.Clear();
                    comboBox5.Items.Add(A001.a002.A("870"));
                    foreach (MT mt in dpcsall.mtlist)
                    {
                        comboBox5.Items.Add(mt.ModelName);
                    }
                    comboBox5.SelectedIndex = 0;
                    label17.Text = A001.a002.A("880") + dpcsall.mtlist.Count.ToString() + A001.a002.A("890");
                }
                else
                {
                    label17.Text = A001.a002.A("900");
                }
                label14.Text = A001.a002.A("910");
            }
            else
            {
                label14.Text = A001.a002.A("670");
            }
            button2.Text = A001.a002.A("1790");
        }

        /// <summary>
        /// Saves the checked rows of the three list views instead of the combo boxes. Each
        /// non-empty list must have exactly one checked row, or a message is shown and nothing is
        /// saved. An empty template or model list only shows a notice and saving continues. Checked
        /// items have `sfgx` set on the objects held in Tag.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ZD currentZd = GetSelectedZd();
            if (currentZd == null)
            {
                MessageBox.Show(ra.ua.bR());
                return;
            }
            DPCS dPCS = new DPCS();
            DPALLCS dPALLCS = new DPALLCS();
            string data;
            string cfgPath;
            if (listView1.Items.Count > 0)
            {
                int yfIndex = 0;
                foreach (ListViewItem li in listView1.Items)
                {
                    YFMB yfmb = li.Tag as YFMB;
                    if (li.Checked)
                    {
                        yfmb.sfgx = true;
                        dPCS.yfmb = yfmb;
                        yfIndex++;
                    }
                    dPALLCS.yfmblist.Add(yfmb);
                }
                if (yfIndex == 0)
                {
                    MessageBox.Show(A001.a002.A("920"));
                    return;
                }
                else
                {
                    if (yfIndex > 1)
                    {
                        MessageBox.Show(A001.a002.A("930"));
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(A001.a002.A("940"));
            }
            if (listView2.Items.Count > 0)
            {
                int ppIndex = 0;
                foreach (ListViewItem li in listView2.Items)
                {
                    PP pp = li.Tag as PP;
                    if (li.Checked)
                    {
                        pp.sfgx = true;
                        dPCS.pp = pp;
                        ppIndex++;
                    }
                    dPALLCS.pplist.Add(pp);
                }
                if (ppIndex == 0)
                {
                    MessageBox.Show(A001.a002.A("950"));
                    return;
                }
                else
                {
                    if (ppIndex > 1)
                    {
                        MessageBox.Show(A001.a002.A("960"));
                        return;
                    }
                }
            }
            if (listView4.Items.Count > 0)
            {
                int mtIndex = 0;
                foreach (ListViewItem li in listView4.Items)
                {
                    MT mt = li.Tag as MT;
                    if (li.Checked)
                    {
                        mt.sfgx = true;
                        dPCS.mt = mt;
                        mtIndex++;
                    }
                    dPALLCS.mtlist.Add(mt);
                }
                if (mtIndex == 0)
                {
                    MessageBox.Show(A001.a002.A("970"));
                    return;
                }
                else
                {
                    if (mtIndex > 1)
                    {
                        MessageBox.Show(A001.a002.A("980"));
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(A001.a002.A("990"));
            }
            // File layout: the selected-items DPCS as JSON, a separator, then the full DPALLCS.
            // `readthiszddx` reads these back as its two lines.
            data = JsonConvert.SerializeObject(dPCS) + A001.a002.A("1000") + JsonConvert.SerializeObject(dPALLCS);
            cfgPath = AppPaths.Root + ra.ua.BR() + dp.dpid + A001.a002.A("1010") + GetZdKey(currentZd) + A001.a002.A("1020");
            hh.SaveWB(cfgPath, data, false);
            MessageBox.Show(A001.a002.A("1030"));
        }

        private DPCS readthiswb()
        {
            return new DPCS();
        }

        /// <summary>
        /// Also fires during Load when SelectedIndex is set, so every site change reloads that
        /// site's snapshot.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            readthiszddx();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            ZD currentZd = GetSelectedZd();
            if (currentZd == null)
            {
                MessageBox.Show(ra.ua.bR());
                return;
            }
            // For this operation type, a non-empty warehouse or template combo left on the
            // placeholder blocks saving. For other types those two combos are not checked.
            if (dp.yylx == A001.a002.A("1040"))//判断是不是拼多多
            {
                if (comboBox2.Items.Count > 0 && comboBox2.SelectedIndex == 0)
                {
                    MessageBox.Show(A001.a002.A("1050"));
                    return;
                }
                if (comboBox4.Items.Count > 0 && comboBox4.SelectedIndex == 0)
                {
                    MessageBox.Show(A001.a002.A("1060"));
                    return;
                }
            }
            // Brand and model combos are checked for every type. An empty combo passes, because
            // its SelectedIndex is -1 rather than 0.
            if (comboBox3.Items.Count > 0 && comboBox3.SelectedIndex == 0)
            {
                MessageBox.Show(A001.a002.A("1070"));
                return;
            }
            if (comboBox5.Items.Count > 0 && comboBox5.SelectedIndex == 0)
            {
                MessageBox.Show(A001.a002.A("1080"));
                return;
            }
            DPCS dPCS = new DPCS();
            // Combo index minus one gives the list index, and the combo index itself is stored for
            // `readthiszddx` to restore. For example, comboBox3 index 2 selects `pplist[1]` and
            // stores `ppindex = 2`. The bounds check catches a combo that no longer matches
            // `dpcsall`.
            if (comboBox2.SelectedIndex > 0)
            {
                if (dpcsall == null || dpcsall.cklist == null || comboBox2.SelectedIndex - 1 >= dpcsall.cklist.Count)
                {
                    MessageBox.Show(ra.ua.bs());
                    return;
                }
                dPCS.ck = dpcsall.cklist[comboBox2.SelectedIndex - 1];
                dpcsall.ckindex = comboBox2.SelectedIndex;
            }
            if (comboBox4.SelectedIndex > 0)
            {
                if (dpcsall == null || dpcsall.yfmblist == null || comboBox4.SelectedIndex - 1 >= dpcsall.yfmblist.Count)
                {
                    MessageBox.Show(ra.ua.bT());
                    return;
                }
                dPCS.yfmb = dpcsall.yfmblist[comboBox4.SelectedIndex - 1];
                dpcsall.yfmbindex = comboBox4.SelectedIndex;
            }
            if (comboBox3.SelectedIndex > 0)
            {
                if (dpcsall == null || dpcsall.pplist == null || comboBox3.SelectedIndex - 1 >= dpcsall.pplist.Count)
                {
                    MessageBox.Show(ra.ua.bt());
                    return;
                }
                dPCS.pp = dpcsall.pplist[comboBox3.SelectedIndex - 1];
                dpcsall.ppindex = comboBox3.SelectedIndex;
            }
            if (comboBox5.SelectedIndex > 0)
            {
                if (dpcsall == null || dpcsall.mtlist == null || comboBox5.SelectedIndex - 1 >= dpcsall.mtlist.Count)
                {
                    MessageBox.Show(ra.ua.bU());
                    return;
                }
                dPCS.mt = dpcsall.mtlist[comboBox5.SelectedIndex - 1];
                dpcsall.mtindex = comboBox5.SelectedIndex;
            }
            string data = JsonConvert.SerializeObject(dPCS) + A001.a002.A("1090") + JsonConvert.SerializeObject(dpcsall);
            // Writes the same DPCS-then-DPALLCS layout as `button3_Click`, to the file for the
            // selected site.
            string cfgPath = AppPaths.Root + ra.ua.BR() + dp.dpid + A001.a002.A("1100") + GetZdKey(currentZd) + A001.a002.A("1110");
            hh.SaveWB(cfgPath, data, false);
            MessageBox.Show(A001.a002.A("1120"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. button1, button3 and the three list views are created hidden, so the
        /// visible workflow is comboBox1, button2 for fetching and button4 for saving. Only
        /// comboBox1 and the three buttons have event handlers attached.
        /// </summary>
        private void InitializeComponent()
        {
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            listView1 = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader24 = new System.Windows.Forms.ColumnHeader();
            listView2 = new System.Windows.Forms.ListView();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader13 = new System.Windows.Forms.ColumnHeader();
            columnHeader14 = new System.Windows.Forms.ColumnHeader();
            listView4 = new System.Windows.Forms.ListView();
            columnHeader17 = new System.Windows.Forms.ColumnHeader();
            columnHeader18 = new System.Windows.Forms.ColumnHeader();
            columnHeader19 = new System.Windows.Forms.ColumnHeader();
            columnHeader20 = new System.Windows.Forms.ColumnHeader();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            button3 = new System.Windows.Forms.Button();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            comboBox2 = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            comboBox4 = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            comboBox3 = new System.Windows.Forms.ComboBox();
            label8newline = new System.Windows.Forms.Label();
            comboBox5 = new System.Windows.Forms.ComboBox();
            label9newline = new System.Windows.Forms.Label();
            label10newline = new System.Windows.Forms.Label();
            button4 = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(47, 33);
            label8.Name = A001.a002.A("1130");
            label8.Size = new System.Drawing.Size(89, 12);
            label8.TabIndex = 0;
            label8.Text = A001.a002.A("1140");
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(71, 64);
            label9.Name = A001.a002.A("1150");
            label9.Size = new System.Drawing.Size(65, 12);
            label9.TabIndex = 0;
            label9.Text = A001.a002.A("1160");
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(142, 33);
            label10.Name = A001.a002.A("1170");
            label10.Size = new System.Drawing.Size(11, 12);
            label10.TabIndex = 0;
            label10.Text = A001.a002.A("1180");
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(142, 64);
            label11.Name = A001.a002.A("1190");
            label11.Size = new System.Drawing.Size(11, 12);
            label11.TabIndex = 0;
            label11.Text = A001.a002.A("1200");
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(59, 97);
            label12.Name = A001.a002.A("1210");
            label12.Size = new System.Drawing.Size(77, 12);
            label12.TabIndex = 0;
            label12.Text = A001.a002.A("1220");
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(142, 97);
            label13.Name = A001.a002.A("1230");
            label13.Size = new System.Drawing.Size(11, 12);
            label13.TabIndex = 0;
            label13.Text = A001.a002.A("1240");
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(605, 478);
            button1.Name = A001.a002.A("1250");
            button1.Size = new System.Drawing.Size(105, 23);
            button1.TabIndex = 1;
            button1.Text = ra.ua.BI();
            button1.UseVisualStyleBackColor = true;
            button1.Visible = false;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(285, 134);
            button2.Name = A001.a002.A("1260");
            button2.Size = new System.Drawing.Size(120, 32);
            button2.TabIndex = 2;
            button2.Text = A001.a002.A("1270");
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // listView1
            // 
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader7, columnHeader24 });
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HideSelection = false;
            listView1.Location = new System.Drawing.Point(79, 507);
            listView1.Name = A001.a002.A("1280");
            listView1.Size = new System.Drawing.Size(631, 79);
            listView1.TabIndex = 3;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = System.Windows.Forms.View.Details;
            listView1.Visible = false;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = A001.a002.A("1290");
            columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = A001.a002.A("1300");
            columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = A001.a002.A("1310");
            columnHeader3.Width = 160;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = A001.a002.A("1320");
            columnHeader7.Width = 80;
            // 
            // columnHeader24
            // 
            columnHeader24.Text = A001.a002.A("1330");
            columnHeader24.Width = 180;
            // 
            // listView2
            // 
            listView2.CheckBoxes = true;
            listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader4, columnHeader5, columnHeader13, columnHeader14 });
            listView2.FullRowSelect = true;
            listView2.GridLines = true;
            listView2.HideSelection = false;
            listView2.Location = new System.Drawing.Point(79, 592);
            listView2.Name = A001.a002.A("1340");
            listView2.Size = new System.Drawing.Size(631, 70);
            listView2.TabIndex = 3;
            listView2.UseCompatibleStateImageBehavior = false;
            listView2.View = System.Windows.Forms.View.Details;
            listView2.Visible = false;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = A001.a002.A("1350");
            columnHeader4.Width = 50;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = A001.a002.A("1360");
            columnHeader5.Width = 150;
            // 
            // columnHeader13
            // 
            columnHeader13.Text = A001.a002.A("1370");
            columnHeader13.Width = 160;
            // 
            // columnHeader14
            // 
            columnHeader14.Text = A001.a002.A("1380");
            columnHeader14.Width = 100;
            // 
            // listView4
            // 
            listView4.CheckBoxes = true;
            listView4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader17, columnHeader18, columnHeader19, columnHeader20 });
            listView4.FullRowSelect = true;
            listView4.GridLines = true;
            listView4.HideSelection = false;
            listView4.Location = new System.Drawing.Point(79, 668);
            listView4.Name = A001.a002.A("1390");
            listView4.Size = new System.Drawing.Size(631, 60);
            listView4.TabIndex = 3;
            listView4.UseCompatibleStateImageBehavior = false;
            listView4.View = System.Windows.Forms.View.Details;
            listView4.Visible = false;
            // 
            // columnHeader17
            // 
            columnHeader17.Text = A001.a002.A("1400");
            columnHeader17.Width = 50;
            // 
            // columnHeader18
            // 
            columnHeader18.Text = A001.a002.A("1410");
            columnHeader18.Width = 150;
            // 
            // columnHeader19
            // 
            columnHeader19.Text = A001.a002.A("1420");
            columnHeader19.Width = 160;
            // 
            // columnHeader20
            // 
            columnHeader20.Text = A001.a002.A("1430");
            columnHeader20.Width = 200;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(420, 144);
            label14.Name = A001.a002.A("1440");
            label14.Size = new System.Drawing.Size(11, 12);
            label14.TabIndex = 4;
            label14.Text = A001.a002.A("1450");
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(420, 208);
            label15.Name = A001.a002.A("1460");
            label15.Size = new System.Drawing.Size(11, 12);
            label15.TabIndex = 5;
            label15.Text = A001.a002.A("1470");
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(420, 234);
            label16.Name = A001.a002.A("1480");
            label16.Size = new System.Drawing.Size(11, 12);
            label16.TabIndex = 5;
            label16.Text = A001.a002.A("1490");
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(420, 260);
            label17.Name = A001.a002.A("1500");
            label17.Size = new System.Drawing.Size(11, 12);
            label17.TabIndex = 5;
            label17.Text = A001.a002.A("1510");
            // 
            // button3
            // 
            button3.Location = new System.Drawing.Point(285, 451);
            button3.Name = A001.a002.A("1520");
            button3.Size = new System.Drawing.Size(183, 50);
            button3.TabIndex = 6;
            button3.Text = A001.a002.A("1530");
            button3.UseVisualStyleBackColor = true;
            button3.Visible = false;
            button3.Click += button3_Click;
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(141, 141);
            comboBox1.Name = A001.a002.A("1540");
            comboBox1.Size = new System.Drawing.Size(138, 20);
            comboBox1.TabIndex = 47;
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(94, 144);
            label5.Name = A001.a002.A("1550");
            label5.Size = new System.Drawing.Size(41, 12);
            label5.TabIndex = 46;
            label5.Text = A001.a002.A("1560");
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(139, 384);
            label19.Name = A001.a002.A("1570");
            label19.Size = new System.Drawing.Size(287, 12);
            label19.TabIndex = 5;
            label19.Text = A001.a002.A("1580");
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(139, 351);
            label20.Name = A001.a002.A("1590");
            label20.Size = new System.Drawing.Size(125, 12);
            label20.TabIndex = 5;
            label20.Text = A001.a002.A("1600");
            // 
            // comboBox2
            // 
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(141, 179);
            comboBox2.Name = A001.a002.A("1610");
            comboBox2.Size = new System.Drawing.Size(264, 20);
            comboBox2.TabIndex = 48;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(59, 182);
            label6.Name = A001.a002.A("1620");
            label6.Size = new System.Drawing.Size(77, 12);
            label6.TabIndex = 49;
            label6.Text = A001.a002.A("1630");
            // 
            // comboBox4
            // 
            comboBox4.FormattingEnabled = true;
            comboBox4.Location = new System.Drawing.Point(141, 205);
            comboBox4.Name = A001.a002.A("1640");
            comboBox4.Size = new System.Drawing.Size(264, 20);
            comboBox4.TabIndex = 48;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(34, 208);
            label7.Name = A001.a002.A("1650");
            label7.Size = new System.Drawing.Size(101, 12);
            label7.TabIndex = 49;
            label7.Text = A001.a002.A("1660");
            // 
            // comboBox3
            // 
            comboBox3.FormattingEnabled = true;
            comboBox3.Location = new System.Drawing.Point(141, 231);
            comboBox3.Name = A001.a002.A("1670");
            comboBox3.Size = new System.Drawing.Size(264, 20);
            comboBox3.TabIndex = 48;
            // 
            // label8newline
            // 
            label8newline.AutoSize = true;
            label8newline.Location = new System.Drawing.Point(94, 234);
            label8newline.Name = A001.a002.A("1680");
            label8newline.Size = new System.Drawing.Size(41, 12);
            label8newline.TabIndex = 49;
            label8newline.Text = A001.a002.A("1690");
            // 
            // comboBox5
            // 
            comboBox5.FormattingEnabled = true;
            comboBox5.Location = new System.Drawing.Point(141, 257);
            comboBox5.Name = A001.a002.A("1700");
            comboBox5.Size = new System.Drawing.Size(264, 20);
            comboBox5.TabIndex = 48;
            // 
            // label9newline
            // 
            label9newline.AutoSize = true;
            label9newline.Location = new System.Drawing.Point(94, 260);
            label9newline.Name = A001.a002.A("1710");
            label9newline.Size = new System.Drawing.Size(41, 12);
            label9newline.TabIndex = 49;
            label9newline.Text = A001.a002.A("1720");
            // 
            // label10newline
            // 
            label10newline.AutoSize = true;
            label10newline.Location = new System.Drawing.Point(420, 182);
            label10newline.Name = A001.a002.A("1730");
            label10newline.Size = new System.Drawing.Size(11, 12);
            label10newline.TabIndex = 5;
            label10newline.Text = A001.a002.A("1740");
            // 
            // button4
            // 
            button4.Location = new System.Drawing.Point(141, 288);
            button4.Name = A001.a002.A("1750");
            button4.Size = new System.Drawing.Size(170, 45);
            button4.TabIndex = 50;
            button4.Text = A001.a002.A("1760");
            button4.UseVisualStyleBackColor = true;
            button4.Click += button4_Click;
            // 
            // DPXXForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(594, 448);
            Controls.Add(button4);
            Controls.Add(label9newline);
            Controls.Add(label8newline);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(comboBox5);
            Controls.Add(comboBox3);
            Controls.Add(comboBox4);
            Controls.Add(comboBox2);
            Controls.Add(comboBox1);
            Controls.Add(label5);
            Controls.Add(button3);
            Controls.Add(label17);
            Controls.Add(label16);
            Controls.Add(label20);
            Controls.Add(label19);
            Controls.Add(label10newline);
            Controls.Add(label15);
            Controls.Add(label14);
            Controls.Add(listView4);
            Controls.Add(listView2);
            Controls.Add(listView1);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(label13);
            Controls.Add(label11);
            Controls.Add(label10);
            Controls.Add(label12);
            Controls.Add(label9);
            Controls.Add(label8);
            Name = A001.a002.A("1770");
            StartPosition = FormStartPosition.CenterParent;
            Text = A001.a002.A("1780");
            Load += DPXXForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        //无条件恢复两个按钮原文案的助手方法
        private void RestoreButtonTexts()
        {
            // Each caption is reset in its own try block, so a failure on one does not skip the
            // other. This runs through BeginInvoke from `_getYFMjiekou`.
            try
            {
                button2.Text = A001.a002.A("1790");
            }
            catch { }
            try
            {
                button1.Text = ra.ua.BI();
            }
            catch { }
        }

        //异常分支的UI线程委托载体
        private sealed class FetchErrorProxy
        {
            /// <summary>
            /// Carries the exception and form from the worker thread so `ShowError` can run on the
            /// UI thread via BeginInvoke.
            /// </summary>
            public Exception ex;
            public DPXXForm parent;
            /// <summary>
            /// Shows the error message in the status label and in a warning box. Each step is
            /// guarded so a disposed form cannot raise another exception.
            /// </summary>
            public void ShowError()
            {
                try
                {
                    parent.label14.Text = ra.ua.Qn() + ex.Message;
                }
                catch { }
                try
                {
                    MessageBox.Show(ra.ua.QO() + ex.Message, ra.ua.Qo(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch { }
            }
        }
    }
}
