/*
 * Edits category templates for shop listings in a Windows Forms window: the user picks a shop from
 * a local JSON file, logs in on a pool thread, fetches a category's attributes, specs and size
 * charts over HTTP, edits the chosen values, and saves the result as a JSON template file under
 * AppPaths.Root. Fetch results land in ListView rows whose Tag holds the SXItem, GGXX or LMInfo
 * object, and later handlers read and change those same objects. Per-spec data sits in the BJCMSXD
 * dictionaries keyed by spec id, which btn_save_Click writes into webMeta and menu_edit_Click
 * reads back. BuildWebBridgeJson and ApplyWebBridgeJson move the same state to and from a web
 * editor window as JSON. LMForm_Load must run before ApplyCompactLayout because it creates
 * btn_openWebEditor, and a login must set CLIENT_DLXX before an attribute fetch.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>
    /// Holds all template editing state; the handlers below share these fields, so each handler
    /// depends on what earlier handlers left in them.
    /// </summary>
    public class LMForm : Form
    {
        /// <summary>
        /// Set to AppPaths.Root by the constructor; the methods below build their file paths from
        /// AppPaths.Root directly.
        /// </summary>
        string path = "";
        /// <summary>
        /// Base address that GetALLLLQCK and GetCKCookie put in front of their request paths; the
        /// constructor sets it from StringSource.
        /// </summary>
        string DPDaXue_URL = "";
        
        /// <summary>
        /// Shops deserialized by GetDPDict. LMForm_Load adds one cbx_W_DianPuCN item per entry in
        /// the same order, and RegisterThread takes DPLIST[SelectedIndex], so combo index and list
        /// index must stay aligned.
        /// </summary>
        List<DPinfo> DPLIST = new System.Collections.Generic.List<DPinfo>();
        /// <summary>
        /// Saved templates read from disk and numbered 1, 2, 3 in file order by GetALLTFFADict and
        /// ReloadTFFA; BindTableTFFA shows them in dg_TFFALIST.
        /// </summary>
        List<LMInfo> TFFALIST = new List<LMInfo>();
        /// <summary>
        /// Custom parent specs offered in cbx_PARENTPSC. That combo has a fixed leading item at
        /// index 0, so combo item i stands for entry i - 1.
        /// </summary>
        List<ZDYBZSX> ZDYBZSXLIST = new List<ZDYBZSX>();
        /// <summary>
        /// Title-prefix file name mapped to its cbx_btqz index. Numbers start at 1 because index 0
        /// is the leading item, which lets menu_edit_Click select a saved prefix by name.
        /// </summary>
        Dictionary<string, int> BTQZWBDIC = new Dictionary<string, int>();
        /// <summary>
        /// Title-prefix file name mapped to its non-empty lines; btn_save_Click stores the chosen
        /// list in the template and cbx_btqz_SelectedIndexChanged shows its count.
        /// </summary>
        Dictionary<string, List<string>> BTQZWBLIST = new Dictionary<string, List<string>>();
        /// <summary>
        /// Spec id mapped to an array of value and group name objects, built during the attribute
        /// fetch and exported by BuildWebBridgeJson. It is not part of webMeta, so opening a saved
        /// template does not restore it.
        /// </summary>
        Dictionary<string, JArray> BJCMSXD = new Dictionary<string, JArray>();
        /// <summary>
        /// Spec id mapped to that spec's parentSpecId; saved in webMeta and restored through
        /// TokenToInt when a template is opened.
        /// </summary>
        Dictionary<string, int> BJCMSXD_INDEX = new Dictionary<string, int>();
        /// <summary>
        /// Spec id mapped to the spec's controlType, saved and restored the same way as
        /// BJCMSXD_INDEX.
        /// </summary>
        Dictionary<string, int> BJCMSXD_CONTROLTYPE = new Dictionary<string, int>();
        /// <summary>
        /// Spec id mapped to a style object. The fetch clears it, ApplyWebBridgeJson fills it from
        /// the web editor, and btn_save_Click saves it in webMeta.
        /// </summary>
        Dictionary<string, JObject> BJCMSXD_STYLE = new Dictionary<string, JObject>();
        /// <summary>
        /// Attribute id mapped to three condition fields of the fetched TLM. BuildWebBridgeJson
        /// copies them onto each exported attribute and btn_save_Click saves the whole map in
        /// webMeta.
        /// </summary>
        Dictionary<string, JObject> BJCMSXD_COLORSYTLE = new Dictionary<string, JObject>();
        /// <summary>
        /// Feature attributes that the fetch keeps out of dg_AttrList; btn_save_Click appends each
        /// one whose id is not already in the saved attribute list.
        /// </summary>
        List<SXItem> BJCMCHECKEDSHUXING = new List<SXItem>();
        /// <summary>
        /// Two global settings shared with the web editor and saved in webMeta. menu_edit_Click and
        /// ApplyWebBridgeJson fall back to the same two defaults used here when a key is missing.
        /// </summary>
        JObject GLOBAL_PROPERTY = new JObject() { [ra.ua.ei()] = ra.ua.eJ(), [ra.ua.ej()] = ra.ua.G() };

        /// <summary>
        /// Used for the shop and cookie requests, for cutting text in TraverseCMB and for writing
        /// template files; the attribute fetch uses CLIENT_DLXX.Http instead.
        /// </summary>
        HttpHelper HttpHelperObj = new HttpHelper();
        /// <summary>
        /// Entries returned by GetALLLLQCK, in the order they are listed in cbx_W_DianPuCN.
        /// </summary>
        List<BTCK> BTCKList = new List<BTCK>();

        /// <summary>
        /// Passed as the second argument of DoGet in btn_shopList_Click; the constructor sets it
        /// from ra.ua.G().
        /// </summary>
        string LMURL = "";

        /// <summary>
        /// First shop in GetShopInfo whose platform matches, or null when none matched or the reply
        /// carried the error marker.
        /// </summary>
        Shop CLIENT_WWS_SHOP = null;
        /// <summary>
        /// Login session created by RegisterThread, which assigns it before Login runs, so a failed
        /// login still leaves it non-null. btn_classAttrList_Click reads its dp and Http members
        /// and refuses only when it is null.
        /// </summary>
        DLXX CLIENT_DLXX = null;

        /// <summary>
        /// Parsed reply of the last GetCKCookie call.
        /// </summary>
        CKBTRS CLIENT_WWS_CKCKBTRS = null;

        /// <summary>
        /// btn_save_Click consults its Count before insisting that a size row be marked necessary;
        /// menu_edit_Click and btn_clear_Click empty it together with pnl_sizegrp.
        /// </summary>
        List<CheckBox> sizegrplst = new System.Collections.Generic.List<CheckBox>();

        /// <summary>
        /// Size charts of the current category, from the fetch or from an opened template. cbx_cmb
        /// item i is CMBLIST[i], while cbx_cmb2 item i is CMBLIST[i - 1] because of its leading
        /// item.
        /// </summary>
        List<CMB> CMBLIST = new System.Collections.Generic.List<CMB>();
        /// <summary>
        /// classId text mapped to a display name, read from TFFADict in GetALLTFFADict; GetCmbName
        /// looks names up here.
        /// </summary>
        Dictionary<string, string> CMB_NAME_MAP = new Dictionary<string, string>();

        /// <summary>
        /// Working list that TraverseCMB clears, refills and returns. After a fetch CMBLIST is this
        /// same list object, so the next TraverseCMB call also empties whatever CMBLIST refers to.
        /// </summary>
        List<CMB> CMSXZJCMB_LIST = new List<CMB>();
        /// <summary>
        /// Attribute whose values are open in pnl_editValue. Its index field holds the dg_AttrList
        /// row it came from, which btn_saveValue_Click writes back to.
        /// </summary>
        SXItem SXINFOOBJ = null;

        /// <summary>
        /// Template opened by menu_edit_Click; it is the same object as its entry in TFFALIST, so
        /// fix-ups made while opening it change that entry in memory.
        /// </summary>
        LMInfo EDITLMOBJ = null;

        /// <summary>
        /// Registers the global handlers, sets the base address and empty collections, then builds
        /// the controls; the files are read later by LMForm_Load.
        /// </summary>
        public LMForm()
        {

            // AppGuard.InitializeGlobalHandlers runs before any control is created.
            AppGuard.InitializeGlobalHandlers();

            path =  AppPaths.Root;
            DPDaXue_URL = 客户端.StringSource.G(19474);
            
            // These assignments repeat the field initializers, leaving every collection empty and
            // every session object null before InitializeComponent runs.
            DPLIST = new List<DPinfo>();
            TFFALIST = new List<LMInfo>();
            ZDYBZSXLIST = new List<ZDYBZSX>();
            BTQZWBDIC = new Dictionary<string, int>();
            BTQZWBLIST = new Dictionary<string, List<string>>();
            HttpHelperObj = new HttpHelper();
            BTCKList = new List<BTCK>();
            LMURL = ra.ua.G();
            CLIENT_WWS_SHOP = null;
            CLIENT_DLXX = null;
            CLIENT_WWS_CKCKBTRS = null;
            sizegrplst = new System.Collections.Generic.List<CheckBox>();
            CMBLIST = new System.Collections.Generic.List<CMB>();
            CMB_NAME_MAP = new Dictionary<string, string>();
            CMSXZJCMB_LIST = new List<CMB>();
            SXINFOOBJ = null;
            EDITLMOBJ = null;
            // InitializeComponent assigns a new container to components right after this.
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the saved templates and shop list, adds btn_openWebEditor, then switches to the
        /// compact layout. An exception while reading the files skips every later step.
        /// </summary>
        private void LMForm_Load(object sender, EventArgs e)
        {
            // The property is static, so this turns off the cross-thread check for every control
            // in the process; RegisterThread relies on it to change lbl_LoginStatus and
            // btn_register from a pool thread.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Templates load first; this call also fills cbx_PARENTPSC, the classId name map and
            // cbx_btqz.
            GetALLTFFADict();
            GetDPDict();
            // With an empty shop file the combo stays empty and unselected, and btn_register_Click
            // then refuses to log in.
            if (DPLIST.Count > 0)
            {
                foreach (DPinfo dp in DPLIST)
                {
                    cbx_W_DianPuCN.Items.Add(dp.dpname);
                }
                cbx_W_DianPuCN.SelectedIndex = 0;
            }
            // Index 0 is the leading item that btn_save_Click refuses.
            cbx_PARENTTPSC.SelectedIndex = 0;
            // Created here rather than in InitializeComponent, after the designer controls exist;
            // OpenWebEditor handles its clicks.
            btn_openWebEditor = new Button();
            btn_openWebEditor.Name = ra.ua.eK();
            btn_openWebEditor.Text = ra.ua.ek();
            btn_openWebEditor.Location = new System.Drawing.Point(820, 12);
            btn_openWebEditor.Size = new System.Drawing.Size(130, 26);
            btn_openWebEditor.UseVisualStyleBackColor = true;
            btn_openWebEditor.Click += new System.EventHandler(this.OpenWebEditor);
            this.Controls.Add(btn_openWebEditor);
            btn_openWebEditor.BringToFront();
            // Must run after btn_openWebEditor exists, because the layout positions that button.
            ApplyCompactLayout();
        }

        //初始化店铺列表
        private void GetDPDict()
        {
            // A missing file throws out of LMForm_Load. If the file holds JSON null,
            // DeserializeObject returns null and the Count check in LMForm_Load throws.
            string strJsonText = System.IO.File.ReadAllText(AppPaths.Root + ra.ua.DE(), System.Text.Encoding.UTF8);
            DPLIST = JsonConvert.DeserializeObject<List<DPinfo>>(strJsonText);
        
        }

        //初始化已保存的类目模板
        private void GetALLTFFADict()
        {

            // Reads every matching file in the template folder; ids count 1, 2, 3 in the order
            // GetFiles returns the files, and one file that fails to parse stops the whole load.
            DirectoryInfo mfdir = new DirectoryInfo(AppPaths.Root + ra.ua.eL());
            string strJsonText;
            int xh = 1;
            foreach (FileInfo fileinfo in mfdir.GetFiles(客户端.StringSource.G(19638)))
            {

                strJsonText = System.IO.File.ReadAllText(fileinfo.FullName, Encoding.UTF8);
                LMInfo mf = JsonConvert.DeserializeObject<LMInfo>(strJsonText);
                mf.id = xh;
                TFFALIST.Add(mf);
                xh += 1;
            }

            BindTableTFFA();
            // TFFADict supplies the custom spec definitions as JSON text.
            string zdybzsxJson = 客户端.TFFADict.Text(ra.ua.el());
            ZDYBZSXLIST = JsonConvert.DeserializeObject<List<ZDYBZSX>>(zdybzsxJson);

            // Leading item first, so combo item i + 1 is ZDYBZSXLIST[i], the mapping
            // btn_addGG_Click relies on.
            cbx_PARENTPSC.Items.Add(客户端.StringSource.G(19686));
            foreach (ZDYBZSX bzsx in ZDYBZSXLIST)
            {
                cbx_PARENTPSC.Items.Add(bzsx.parentSpecName);
            }

            // Selecting the leading item keeps btn_addGG_Click inactive until the user picks a
            // spec.
            cbx_PARENTPSC.SelectedIndex = 0;

            // CMB 名称映射表，格式：classId - 名称（多行）
            foreach (string line in 客户端.TFFADict.Lines(ra.ua.eM()))
            {
                // Splits at the first '-': "123 - Shirt" gives key "123" and value "Shirt", and
                // "12-a-b" gives "12" and "a-b". A line that starts with '-' or has none is
                // skipped, and for a repeated key the first line wins.
                int idx = line.IndexOf('-');
                if (idx > 0)
                {
                    string key = line.Substring(0, idx).Trim();
                    string val = line.Substring(idx + 1).Trim();
                    if (key.Length > 0 && val.Length > 0 && !CMB_NAME_MAP.ContainsKey(key))
                    {
                        CMB_NAME_MAP.Add(key, val);
                    }
                }
            }

            // Loaded last, once the template list and spec combo are filled.
            LoadBTQZWBDICT();
        }

        //读取文本文件的非空行
        private List<string> ReadTextLines(string filePath)
        {
            // Keeps every line whose length is above zero, so lines made only of spaces stay in;
            // File.ReadAllLines has already removed the line breaks.
            List<string> results = new List<string>();
            foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                if (line.Length > 0)
                {
                    results.Add(line);
                }
            }
            return results;
        }

        //初始化标题前缀文本
        private void LoadBTQZWBDICT()
        {
            // Clears both maps and the combo first, so a second call, as after BtEditForm closes,
            // rebuilds them rather than adding duplicates.
            BTQZWBLIST.Clear();
            BTQZWBDIC.Clear();
            cbx_btqz.Items.Clear();
            cbx_btqz.Items.Add(客户端.StringSource.G(19712));
            // Each matching file in the prefix folder can become one entry named after the file.
            DirectoryInfo btqzdir = new DirectoryInfo(AppPaths.Root + ra.ua.em());
            int xh = 1;
            foreach (FileInfo fileinfo in btqzdir.GetFiles(客户端.StringSource.G(19726)))
            {
                List<string> lines = ReadTextLines(fileinfo.FullName);
                // The name is the file name with its extension text replaced; it is the key in
                // both maps and the combo text that btn_save_Click looks up.
                string wbmc = fileinfo.Name.Replace(fileinfo.Extension, ra.ua.G());
                // A file with no non-empty lines is skipped and uses no number, so xh stays equal
                // to the entry's position in cbx_btqz.
                if (lines.Count > 0)
                {
                    BTQZWBLIST.Add(wbmc, lines);
                    cbx_btqz.Items.Add(wbmc);
                    BTQZWBDIC.Add(wbmc, xh);
                    xh += 1;
                }
            }
            // Selecting index 0 fires cbx_btqz_SelectedIndexChanged, which ignores that index, so
            // the count label is reset here directly.
            cbx_btqz.SelectedIndex = 0;
            lbl_btqzCount.Text = ra.ua.G();
        }

        /// <summary>
        /// Turns the fixed-image text box into a list of items, splitting on any listed separator,
        /// ASCII or full-width, and on line breaks.
        /// </summary>
        private List<string> ParseBtqzwbTexts(string text)
        {
            List<string> results = new List<string>();
            // Null, empty or blank input gives an empty list rather than null, so btn_save_Click
            // always stores a list.
            if (string.IsNullOrWhiteSpace(text))
            {
                return results;
            }

            // Example: "a| b，c\n" splits into "a", " b" and "c", which the loop trims to "a", "b",
            // "c"; a part made only of spaces trims to nothing and is dropped.
            string[] parts = text.Split(new char[] { '|', ',', '，', ';', '；', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                string item = part.Trim();
                if (item.Length == 0)
                {
                    continue;
                }

                results.Add(item);
            }

            return results;
        }


        //初始化已保存的类目列表
        private void BindTableTFFA()
        {

            // Rebuilds the template list from TFFALIST. A template without a display name gets
            // lmname, a separator and lmid; this changes the in-memory object only, not its file.
            dg_TFFALIST.Items.Clear();
            foreach (LMInfo mf in TFFALIST)
            {
                if (mf.lmbcmc == ra.ua.G() || mf.lmbcmc == null)
                {
                    mf.lmbcmc = mf.lmname + 客户端.StringSource.G(19778) + mf.lmid;
                }

                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                // The first column counts rows from 1 as they are added.
                item.SubItems[0].Text = (dg_TFFALIST.Items.Count + 1).ToString();
                item.SubItems.Add(mf.lmbcmc);
                item.SubItems.Add(mf.Sxlist.Count.ToString());
                item.SubItems.Add(ra.ua.G());
                // The Tag keeps the LMInfo, so menu_edit_Click and menu_delete_Click work on the
                // object itself.
                item.Tag = mf;
                dg_TFFALIST.Items.Add(item);
            }
        }

        //获取当前路径下的所有后台 
        public void GetALLLLQCK()
        {
            // Posts to the base address plus a fixed path; when the reply contains the expected
            // marker, the shop combo is replaced by one "seq, separator, name" item per entry, and
            // otherwise the method returns with the combo untouched.
            string url = DPDaXue_URL + 客户端.StringSource.G(19784);
            string postData = 客户端.StringSource.G(19814);
            string strResult = HttpHelperObj.DoPostBT(url, postData, 1);

            if (strResult.IndexOf(客户端.StringSource.G(19872)) == -1)
            {
                return;
            }
            
            BTCKRS BTCKRSObj = JsonConvert.DeserializeObject<BTCKRS>(strResult);

            BTCKList = BTCKRSObj.data.list;

            // From here on the combo items come from BTCKList rather than DPLIST, while
            // RegisterThread still indexes DPLIST by the combo's SelectedIndex.
            cbx_W_DianPuCN.Items.Clear();

            foreach (BTCK BTCKObj in BTCKList)
            {
                cbx_W_DianPuCN.Items.Add(BTCKObj.seq.ToString() + 客户端.StringSource.G(19906) + BTCKObj.name);
            }

            if (BTCKList.Count > 0)
            {
                cbx_W_DianPuCN.SelectedIndex = 0;
            }

        }

        //登录店铺
        private void btn_register_Click(object sender, EventArgs e)
        {
            // Refuses when the shop file gave no shops.
            if (DPLIST.Count == 0)
            {
                MessageBox.Show(客户端.StringSource.G(19912));
                return;
            }
            // The button text doubles as login state: only the idle text starts a login, and
            // changing it at once means a second click during the login does nothing.
            if (btn_register.Text == 客户端.StringSource.G(19948))
            {
                btn_register.Text = 客户端.StringSource.G(19958);
                // RegisterThread does not read the state argument.
                ThreadPool.QueueUserWorkItem(new WaitCallback(RegisterThread), ra.ua.G());
            }
        }

        /// <summary>
        /// Runs on a pool thread and writes the label and button directly, which works only because
        /// LMForm_Load turned off the cross-thread check.
        /// </summary>
        private void RegisterThread(object state)
        {
            try
            {
                CLIENT_DLXX = new DLXX();
                // The combo selection is read from the pool thread; with no selection the index is
                // -1, the list access throws, and the catch below reports it.
                CLIENT_DLXX.dp = DPLIST[cbx_W_DianPuCN.SelectedIndex];
                lbl_LoginStatus.Text = 客户端.StringSource.G(19968);
                string loginResult = CLIENT_DLXX.Login();
                // Login's return value is compared with one success text; any other text is shown
                // as the failure reason.
                if (loginResult == 客户端.StringSource.G(19986))
                {
                    lbl_LoginStatus.Text = 客户端.StringSource.G(19994);
                    // This text marks the logged-in state, and the finally block leaves only this
                    // text in place.
                    btn_register.Text = 客户端.StringSource.G(20006);
                }
                else
                {
                    btn_register.Text = 客户端.StringSource.G(20018);
                    lbl_LoginStatus.Text = loginResult;
                }
            }
            catch (Exception ex)
            {
                // The message box is posted to the UI thread with BeginInvoke and only once the
                // window handle exists; the empty inner catch keeps a failure while posting from
                // escaping the pool thread.
                AppGuard.Log(ra.ua.eN(), ex);
                try
                {
                    if (this.IsHandleCreated)
                    {
                        string errMsg = ex.Message;
                        this.BeginInvoke(new Action(() =>
                        {
                            MessageBox.Show(this, ra.ua.du() + errMsg + ra.ua.qc(), ra.ua.qD(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }));
                    }
                }
                catch { }
            }
            finally
            {
                // Unless the button shows the success text, it is set back to the idle text,
                // replacing the failure text set above, so btn_register_Click can start a new
                // login.
                if (btn_register.Text != 客户端.StringSource.G(20006))
                {
                    btn_register.Text = 客户端.StringSource.G(19948);
                }
            }
        }

        /// <summary>
        /// 主要获取shop的相关信息
        /// </summary>
        /// <param name="authData"></param>
        private void GetShopInfo(string authData)
        {
            // Cleared first so that an error reply or no matching platform leaves it null.
            CLIENT_WWS_SHOP = null;

            string URL = 客户端.StringSource.G(20028);
            string _Authorization = 客户端.StringSource.G(20120);
            // GET with the given auth data and a fixed Authorization value.
            string resultMsg = HttpHelperObj.DoGetBT(URL, authData, 1, _Authorization);

            // A reply containing the error marker ends with a message and no shop.
            if (resultMsg.IndexOf(客户端.StringSource.G(20234)) != -1)
            {
                MessageBox.Show(客户端.StringSource.G(20248));
                return;
            }

            RSUXX ShopRSUXXObj = JsonConvert.DeserializeObject<RSUXX>(resultMsg);
            // Takes the first shop, in dictionary enumeration order, whose platform equals one
            // fixed text.
            foreach (String key in ShopRSUXXObj.data.shopMap.Keys)
            {
                Shop shop = ShopRSUXXObj.data.shopMap[key];

                if (shop.platform == 客户端.StringSource.G(20278))
                {
                    CLIENT_WWS_SHOP = shop;
                    break;
                }
            }
            if (CLIENT_WWS_SHOP != null)
            {
                lbl_LoginStatus.Text = CLIENT_WWS_SHOP.idStr + 客户端.StringSource.G(20292) + CLIENT_WWS_SHOP.name;
            }

        }

        //设置COOKIE
        public string GetCKCookie(BTCK ck)
        {
            // Builds cookie text from the backend's reply: starting from ra.ua.G(), each entry
            // adds its name, StringSource.G(20384), its value and StringSource.G(20390). Entries
            // n1/v1 and n2/v2 give the start text, then n1, G(20384), v1, G(20390), n2, G(20384),
            // v2, G(20390).
            string cookieStr = ra.ua.G();
            string url = DPDaXue_URL + 客户端.StringSource.G(20298);
            // The post body puts the entry's id between two fixed texts.
            string postData = 客户端.StringSource.G(20342) + ck.id + 客户端.StringSource.G(20376);

            string strResult = HttpHelperObj.DoPostBT(url, postData, 1);
            // The parsed reply is also kept in CLIENT_WWS_CKCKBTRS; a reply whose data is null
            // makes the loop throw.
            CLIENT_WWS_CKCKBTRS = JsonConvert.DeserializeObject<CKBTRS>(strResult);
            foreach (CKData CKDataObj in CLIENT_WWS_CKCKBTRS.data)
            {
                cookieStr += CKDataObj.name + 客户端.StringSource.G(20384) + CKDataObj.value + 客户端.StringSource.G(20390);
            }
            return cookieStr;
        }

        /// <summary>
        ///  把搜索到的类目填入界面
        /// </summary>
        private void BindTableDetailInfo(
            DataSSLM category)
        {

            // Fills only the category id, type, name and model flag; dg_AttrList and the spec grid
            // keep their old rows until btn_classAttrList_Click runs for the new id.
            txt_cat_id.Text = category.catId;
            txt_cat_type.Text = category.catType;
            txt_cat_name.Text = category.catName;
            chk_LM_isShowModel.Checked = category.enabledModel;
        }

        /// <summary>
        /// 搜素类目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_search_Click(object sender, EventArgs e)
        {
            // Search is allowed only while btn_register shows one particular text; CLIENT_DLXX
            // goes to the search window, whose DataUpdated event reaches BindTableDetailInfo
            // through slmfrm_DataUpdated.
            if (this.btn_register.Text != 客户端.StringSource.G(20398))
            {
                MessageBox.Show(客户端.StringSource.G(20410));
                return;
            }
            SearchLMForm slmfrm = new SearchLMForm();
            slmfrm.dlxx = CLIENT_DLXX;
            slmfrm.DataUpdated += slmfrm_DataUpdated;
            slmfrm.ShowDialog();
        }

        private void btn_categoryList_Click(object sender, EventArgs e)
        {
        }

        private void btn_shopList_Click(object sender, EventArgs e)
        {
            // btn_shopList is created hidden in InitializeComponent. This GET passes LMURL with a
            // fixed Authorization value and parses the reply as RSUXX.
            string URL = 客户端.StringSource.G(20576);
            string _Authorization = 客户端.StringSource.G(20668);
            String strResult = HttpHelperObj.DoGet(URL, LMURL, 1, _Authorization);
            RSUXX ShopRSUXXObj = JsonConvert.DeserializeObject<RSUXX>(strResult);
        }

        //检查类型淘床
        internal static bool Check淘床类目(string name) => name == ra.ua.en() || name == ra.ua.eO();

        //清理非淘床类型的特殊配置值
        internal static void 清理淘床配置值(GGXX GGXXObj)
        {
            // Sets a spec's type and Zdmc from its name: names accepted by Check淘床类目 get the
            // ra.ua.eo() type and keep a non-empty Zdmc, otherwise take ColorPrefix or the
            // ra.ua.Dd() default; every other name gets the ra.ua.eP() type. With ColorPrefix
            // unchanged, a second call gives the same result, which is why fetch, dialog, open,
            // import and save all apply it.
            if (GGXXObj == null)
            {
                return;
            }

            if (Check淘床类目(GGXXObj.name))
            {
                GGXXObj.type = ra.ua.eo();
                if (string.IsNullOrEmpty(GGXXObj.Zdmc))
                {
                    GGXXObj.Zdmc = string.IsNullOrEmpty(GGXXObj.ColorPrefix)
                        ? ra.ua.Dd()
                        : GGXXObj.ColorPrefix;
                }

                return;
            }

            // Any Zdmc on other specs is reset here, including one typed in EditSizeGrpItem.
            GGXXObj.type = ra.ua.eP();
            GGXXObj.Zdmc = ra.ua.G();
        }

        //获取类目后采集相关属性
        private void btn_classAttrList_Click(object sender, EventArgs e)
        {
            // Fetches the category's attributes, then its size charts. The first request fills
            // dg_AttrList with ordinary attributes and dg_AttrSizeGrpList with feature attributes
            // as specs; the second fills CMBLIST, cbx_cmb and the size rows. Both run on the UI
            // thread, so the window does not respond until each returns; the two counters feed the
            // status line.
            int TJSXCUNLIANG = 0;
            int UNTJSXCUNLIANG = 0;
            string TRLMID = txt_cat_id.Text;
            // Ids shorter than three characters are refused before any request.
            if (TRLMID.Length < 3)
            {
                MessageBox.Show(客户端.StringSource.G(20770));
                return;
            }
            string _Authorization = 客户端.StringSource.G(20792);
            string URL = ra.ua.G();
            // The attribute endpoint depends on the shop's yylx. CLIENT_DLXX and its dp must
            // already be set, which RegisterThread does; before a login the click is refused.
            if (CLIENT_DLXX == null)
            {
                MessageBox.Show(客户端.StringSource.G(20410));
                return;
            }
            // The shop's yylx picks between two attribute endpoints.
            URL = CLIENT_DLXX.dp.yylx == 客户端.StringSource.G(20890) ? 客户端.StringSource.G(20904) : 客户端.StringSource.G(21034);
            // Body: fixed prefix, shop dpid, separator, category id.
            string postdata = 客户端.StringSource.G(21168) + CLIENT_DLXX.dp.dpid + 客户端.StringSource.G(21186) + TRLMID;

            if (lbl_fetchStatus != null)
            {
                lbl_fetchStatus.ForeColor = System.Drawing.SystemColors.GrayText;
                lbl_fetchStatus.Text = ra.ua.ep();
                lbl_fetchStatus.Refresh();
                // DoEvents lets the status label paint before the blocking request; it also
                // processes any clicks queued at that moment.
                Application.DoEvents();
            }
            // This request sits before the try below, so an exception it throws is not handled in
            // this method.
            string ZNResult = CLIENT_DLXX.Http.DoPost(URL, postdata, 1, _Authorization);

            try
            {
                // 1-based position of the feature named by StringSource.G(21226) within tlmlst, or
                // 0 when there is none.
                int namedFeaturePos = 0;
                XRS ZNRSXXOBj = JsonConvert.DeserializeObject<XRS>(ZNResult);
                List<SXItem> sxlst = new System.Collections.Generic.List<SXItem>();
                List<TLM> tlmlst = new System.Collections.Generic.List<TLM>();
                // Cleared per fetch so hidden features from an earlier category are not saved with
                // this one.
                BJCMCHECKEDSHUXING.Clear();
                foreach (TLM spitem in ZNRSXXOBj.data)
                {
                    // GetVL builds Vllist; each value then records its position, so the first gets
                    // ColorLibIndex 0 and the third gets 2, which BuildWebBridgeJson exports.
                    spitem.GetVL();
                    for (int vlIndex = 0; vlIndex < spitem.Vllist.Count; vlIndex++) { spitem.Vllist[vlIndex].ColorLibIndex = vlIndex; }

                    SXItem sxitem = new SXItem(spitem);

                    // Keyed by attribute id, with ra.ua.G() used for a null id, so attributes
                    // without id share one entry and the last wins. This method does not clear the
                    // dictionary, so ids from an earlier fetch stay in it and are saved in
                    // webMeta.
                    BJCMSXD_COLORSYTLE[sxitem.arrtNameId ?? ra.ua.G()] = new JObject()
                    {
                        [ra.ua.eQ()] = spitem.parentTemplatePid.ToString(),
                        [ra.ua.eq()] = spitem.showCondition ?? ra.ua.G(),
                        [ra.ua.eR()] = spitem.templatePropertyValueParent ?? ra.ua.G()
                    };

                    //判断是否为特征属性
                    string cnValueCN = spitem.name ?? ra.ua.G();
                    // An attribute is a feature when its name is one of four fixed texts or when
                    // feature or parentSpecId is positive; features become spec rows, all others
                    // become attribute rows.
                    bool isFeature = cnValueCN == ra.ua.en()
                        || cnValueCN == ra.ua.er()
                        || cnValueCN == ra.ua.eO()
                        || cnValueCN == ra.ua.eS()
                        || spitem.feature > 0
                        || spitem.parentSpecId > 0;

                    if (isFeature)
                    {
                        // Two ids are kept out of BJCMCHECKEDSHUXING, although they still become
                        // specs.
                        sxitem.sfbz = true;
                        string bzsxarrayCK = sxitem.arrtNameId ?? ra.ua.G();
                        if (bzsxarrayCK != ra.ua.es()
                            && bzsxarrayCK != ra.ua.eT())
                        {
                            BJCMCHECKEDSHUXING.Add(sxitem);
                        }
                        tlmlst.Add(spitem);
                        if (spitem.name == 客户端.StringSource.G(21226))
                        {
                            // A later feature with the same name overwrites the recorded position.
                            namedFeaturePos = tlmlst.Count;
                        }
                    }
                    if (isFeature == false)
                    {
                        sxlst.Add(sxitem);
                    }
                }
                //显示属性
                dg_AttrList.Items.Clear();
                foreach (SXItem item in sxlst)
                {                       
                    System.Windows.Forms.ListViewItem row = new System.Windows.Forms.ListViewItem();
                    // Row columns: number, id, required mark plus name, inputType, value count,
                    // chosen-value summary, spare. Column 5 later receives gxzs and is read by
                    // CheckShuXing, CheckRequiredAttr and the edit handlers.
                    row.Checked = item.Sfxz;
                    row.SubItems[0].Text = (dg_AttrList.Items.Count + 1).ToString();

                    string requiredMark = ra.ua.G();
                    //如果必选(显示)
                    if(item.sfbx)
                    {
                        // Required attributes get a prefix in the name column, so column 2 text
                        // differs from nameZh.
                        requiredMark = 客户端.StringSource.G(21234);
                    }
                    row.SubItems.Add(item.arrtNameId.ToString());
                    row.SubItems.Add(requiredMark +item.nameZh);

                    row.SubItems.Add(item.inputType.ToString());
                    row.SubItems.Add(item.Vllist.Count.ToString());
                    row.SubItems.Add(ra.ua.G());
                    row.SubItems.Add(ra.ua.G());
                    // The Tag is the SXItem itself; editing and saving change this object.
                    row.Tag = item;
                    dg_AttrList.Items.Add(row);
                }

                // The spec grid and three spec dictionaries start empty for the new category;
                // BJCMSXD_COLORSYTLE was filled above instead.
                dg_AttrSizeGrpList.Items.Clear();
                BJCMSXD.Clear();
                BJCMSXD_INDEX.Clear();
                BJCMSXD_CONTROLTYPE.Clear();
                BJCMSXD_STYLE.Clear();
                // namedFeaturePos is the 1-based position that named feature took in tlmlst. When it
                // was second, the whole list is reversed: [A, B] becomes [B, A], and [A, B, C]
                // becomes [C, B, A].
                if (namedFeaturePos == 2)
                {
                    tlmlst.Reverse();
                }

                foreach (TLM spec in tlmlst)
                {
                    // Each feature becomes a GGXX whose sxid is the TLM's templatePid as text.
                    GGXX ggxxitem = new GGXX();
                    ggxxitem.name = spec.name;
                    ggxxitem.sxid = spec.templatePid.ToString();

                    // Values are stored as objects holding the value text and group name, with
                    // ra.ua.G() where either is null.
                    JArray jarr = new JArray();
                    foreach (VL vlitem in spec.Vllist)
                    {
                        JObject jo = new JObject();
                        jo[ra.ua.et()] = vlitem.value ?? ra.ua.G();
                        jo[ra.ua.eU()] = vlitem.group == null || vlitem.group.name == null ? ra.ua.G() : vlitem.group.name;
                        jarr.Add(jo);
                    }
                    // Keyed by sxid, so two features with the same templatePid keep only the later
                    // one's values, index and control type.
                    BJCMSXD[ggxxitem.sxid] = jarr;

                    BJCMSXD_INDEX[ggxxitem.sxid] = spec.parentSpecId;
                    BJCMSXD_CONTROLTYPE[ggxxitem.sxid] = spec.controlType;

                    // Normalised before display, so the grid shows the type and Zdmc the save will
                    // use.
                    清理淘床配置值(ggxxitem);

                    System.Windows.Forms.ListViewItem row = new System.Windows.Forms.ListViewItem();
                    // Spec row columns: number, sxid, name, type, Zdmc, two spares;
                    // EditSizeGrpItem rewrites columns 2 to 4.
                    row.SubItems[0].Text = (dg_AttrSizeGrpList.Items.Count + 1).ToString();
                    row.SubItems.Add(ggxxitem.sxid);
                    row.SubItems.Add(ggxxitem.name);
                    row.SubItems.Add(ggxxitem.type);
                    row.SubItems.Add(ggxxitem.Zdmc);
                    row.SubItems.Add(ra.ua.G());
                    row.SubItems.Add(ra.ua.G());
                    row.Tag = ggxxitem;
                    dg_AttrSizeGrpList.Items.Add(row);
                }

                // Counts for the status line: attribute rows and spec rows.
                TJSXCUNLIANG = sxlst.Count;
                UNTJSXCUNLIANG = tlmlst.Count;

                if (lbl_fetchStatus != null)
                {
                    lbl_fetchStatus.Text = ra.ua.eu() + TJSXCUNLIANG.ToString() + ra.ua.eV() + UNTJSXCUNLIANG.ToString() + ra.ua.ev();
                    lbl_fetchStatus.Refresh();
                }
            } catch (Exception ex)
            {
                // A parse failure shows the error in red and in a message box and returns before
                // the size chart request; rows already added stay in the grids.
                if (lbl_fetchStatus != null)
                {
                    lbl_fetchStatus.ForeColor = System.Drawing.Color.Firebrick;
                    lbl_fetchStatus.Text = ra.ua.eW() + ex.Message;
                }
                MessageBox.Show(客户端.StringSource.G(21316) + ex.Message);
                return;
            }

            //尺码表信息
            try
            {
                // The size chart endpoint also depends on yylx; its address is embedded with the
                // category id in a larger request address and fetched with GET.
                string YPTMPURLURL = CLIENT_DLXX.dp.yylx == 客户端.StringSource.G(21340) ? 客户端.StringSource.G(21354) : 客户端.StringSource.G(21384);

                string YPTMPURLdata = 客户端.StringSource.G(21418) + YPTMPURLURL + 客户端.StringSource.G(21484) + TRLMID;
                string tlmymjsonresult = CLIENT_DLXX.Http.DoGet(YPTMPURLdata, ra.ua.G(), 1, _Authorization);

                CMB YpCurrentObj = null;
                cbx_cmb.Items.Clear();
                // This marker means the category has no size chart, so the method stops with the
                // attribute results shown. CMBLIST and lbl_cmbInfo.Tag are not reset on this path
                // and keep what an earlier fetch or open left.
                if (tlmymjsonresult.IndexOf(客户端.StringSource.G(21554)) != -1)
                {
                    lbl_cmbInfo.Text = 客户端.StringSource.G(21580);
                    if (lbl_fetchStatus != null)
                    {
                        lbl_fetchStatus.ForeColor = System.Drawing.SystemColors.ControlText;
                        lbl_fetchStatus.Text = ra.ua.ew() + TJSXCUNLIANG.ToString() + ra.ua.eV() + UNTJSXCUNLIANG.ToString() + ra.ua.eX();
                    }

                    return;
                }


                // TraverseCMB returns CMSXZJCMB_LIST itself, so CMBLIST and that field become one
                // list.
                this.CMBLIST = this.TraverseCMB(tlmymjsonresult);

                // cbx_cmb2 is rebuilt from the new list before cbx_cmb selects anything.
                CMB_GlobalRefresh();
                if (this.CMBLIST.Count > 0)
                {
                    // Setting SelectedIndex after the clear fires cbx_cmb_SelectedIndexChanged,
                    // which already shows the first chart; the code below then fills the same
                    // label and rows again.
                    foreach (CMB cmbitem in this.CMBLIST) { cbx_cmb.Items.Add(this.GetCmbName(cmbitem)); }

                    YpCurrentObj = this.CMBLIST[0];
                    cbx_cmb.SelectedIndex = 0;
                }
                // A category with no size chart keeps its attribute results, as with the marker above.
                if (YpCurrentObj == null)
                {
                    lbl_cmbInfo.Text = 客户端.StringSource.G(21580);
                    return;
                }

                // The enable box is only switched on here, so an earlier tick survives a chart
                // whose hascmb is false.
                if (YpCurrentObj.hascmb)
                {
                    cbx_cmb_enable.Checked = true;
                }

                lbl_cmbInfo.Text = ra.ua.G();
                // The Tag is the chart btn_save_Click will update and save.
                lbl_cmbInfo.Tag = YpCurrentObj;
                foreach (CMSX cmgrpitem in YpCurrentObj.Cmgrplist)
                {
                    // Each group adds its id, a separator and its name, with nothing between
                    // groups.
                    lbl_cmbInfo.Text += cmgrpitem.id.ToString() + 客户端.StringSource.G(21602) + cmgrpitem.name;
                }


                dg_AttrSizeInfoList.Items.Clear();
                int cmsxindex = 1;
                // Rows are numbered from 1 and ticked when the size row is necessary;
                // btn_save_Click writes the ticks back to Cmsxlist by position.
                foreach (CMSX cmsxitem in YpCurrentObj.Cmsxlist)
                {
                    System.Windows.Forms.ListViewItem liitem = new System.Windows.Forms.ListViewItem();
                    liitem.SubItems[0].Text = (cmsxindex).ToString();
                    liitem.SubItems.Add(cmsxitem.name);
                    //判断是否必填
                    if (cmsxitem.necessary == true)
                    {
                        liitem.Checked = true;
                    }
                    dg_AttrSizeInfoList.Items.Add(liitem);
                    cmsxindex += 1;
                }

                if (lbl_fetchStatus != null)
                {
                    lbl_fetchStatus.ForeColor = System.Drawing.SystemColors.ControlText;
                    lbl_fetchStatus.Text = ra.ua.ew() + TJSXCUNLIANG.ToString() + ra.ua.eV() + UNTJSXCUNLIANG.ToString() + ra.ua.ex() + this.CMBLIST.Count.ToString() + ra.ua.dR();
                }


            }
            catch (Exception ex)
            {
                if (lbl_fetchStatus != null)
                {
                    lbl_fetchStatus.ForeColor = System.Drawing.Color.Firebrick;
                    // Size chart failures keep the attribute results and show the error in red.
                    lbl_fetchStatus.Text = ra.ua.eY() + ex.Message;
                }
                MessageBox.Show(客户端.StringSource.G(21608) + ex.Message);
            }
        }

        //编辑选中的尺寸详情行
        private void EditSizeGrpItem()
        {
            // Edits the one selected spec row in a small dialog; with no row, several rows, or a
            // row without a GGXX Tag, nothing opens.
            if (dg_AttrSizeGrpList.SelectedItems.Count != 1)
            {
                return;
            }
            GGXX ggObj = dg_AttrSizeGrpList.SelectedItems[0].Tag as GGXX;
            if (ggObj == null)
            {
                return;
            }
            // 构造 UI
            Form dialog = new Form();
            dialog.Text = ra.ua.ey();
            dialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Size = new System.Drawing.Size(330, 190);
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;

            Label lblName = new Label(); lblName.Text = ra.ua.eZ(); lblName.Location = new System.Drawing.Point(12, 14); lblName.AutoSize = true;
            TextBox txtName = new TextBox(); txtName.Location = new System.Drawing.Point(100, 11); txtName.Width = 200; txtName.Text = ggObj.name;
            Label lblType = new Label(); lblType.Text = ra.ua.ez(); lblType.Location = new System.Drawing.Point(12, 44); lblType.AutoSize = true;
            // The type box is read-only because 清理淘床配置值 decides the type from the name.
            TextBox txtType = new TextBox(); txtType.Location = new System.Drawing.Point(100, 41); txtType.Width = 200; txtType.Text = ggObj.type; txtType.ReadOnly = true;
            Label lblZdmc = new Label(); lblZdmc.Text = ra.ua.FA(); lblZdmc.Location = new System.Drawing.Point(12, 74); lblZdmc.AutoSize = true;
            TextBox txtZdmc = new TextBox(); txtZdmc.Location = new System.Drawing.Point(100, 71); txtZdmc.Width = 200; txtZdmc.Text = ggObj.Zdmc;

            Button okBtn = new Button(); okBtn.Text = ra.ua.Fa(); okBtn.Location = new System.Drawing.Point(120, 118);
            Button cancelBtn = new Button(); cancelBtn.Text = ra.ua.FB(); cancelBtn.Location = new System.Drawing.Point(210, 118);
            // OK writes the boxes back and then normalises, so the grid shows the normalised
            // values, which can differ from what was typed; renaming a spec into or out of the
            // names Check淘床类目 accepts changes its type.
            okBtn.Click += delegate
            {
                ggObj.name = txtName.Text;
                ggObj.type = txtType.Text;
                ggObj.Zdmc = txtZdmc.Text;
                清理淘床配置值(ggObj);
                // The dialog is modal, so SelectedItems[0] is still the row that was opened.
                dg_AttrSizeGrpList.SelectedItems[0].SubItems[2].Text = ggObj.name;
                dg_AttrSizeGrpList.SelectedItems[0].SubItems[3].Text = ggObj.type;
                dg_AttrSizeGrpList.SelectedItems[0].SubItems[4].Text = ggObj.Zdmc;
                dialog.Close();
            };
            cancelBtn.Click += delegate { dialog.Close(); };
            dialog.Controls.Add(lblName); dialog.Controls.Add(txtName);
            dialog.Controls.Add(lblType); dialog.Controls.Add(txtType);
            dialog.Controls.Add(lblZdmc); dialog.Controls.Add(txtZdmc);
            dialog.Controls.Add(okBtn); dialog.Controls.Add(cancelBtn);
            dialog.ShowDialog(this);
        }

        // 根据 classId 查名称映射表得到名称
        private string GetCmbName(CMB cmb)
        {
            // Looks up the chart's classId text; a null chart, a null map or an unknown classId
            // gives the ra.ua.Fb() fallback.
            string name; if (cmb != null && CMB_NAME_MAP != null && CMB_NAME_MAP.TryGetValue(cmb.classId.ToString(), out name)) return name;
            return ra.ua.Fb();
        }

        //解析尺码表模板
        private List<CMB> TraverseCMB(string jsonText)
        {
            // Parses the size chart reply into CMB objects: the root holds an object whose array
            // lists the charts, and each chart's content text carries its group list and size rows
            // between fixed markers.
            JObject root = JObject.Parse(jsonText);
            CMSXZJCMB_LIST.Clear();
            foreach (JObject item in ((JObject)root[客户端.StringSource.G(21636)])[客户端.StringSource.G(21648)])
            {
                CMB cmbObj = new CMB();
                // These lookups have no fallback, so a chart missing one of these keys throws and
                // the caller's size chart catch reports it; only SizeGroupName falls back.
                cmbObj.catId = item[客户端.StringSource.G(21668)].ToString();
                cmbObj.classId = item[客户端.StringSource.G(21682)].ToString();
                try
                {
                    cmbObj.SizeGroupName = item[ra.ua.FC()].ToString();
                }
                catch
                {
                    cmbObj.SizeGroupName = ra.ua.G();
                }
                string content = item[客户端.StringSource.G(21700)].ToString();
                // The text between two markers in content is wrapped by two fixed strings into
                // JSON for a CMSX list; the size row list on the next line is cut and wrapped the
                // same way with other markers.
                string grpJson = 客户端.StringSource.G(21732) + HttpHelperObj.JieQu(content, 客户端.StringSource.G(21738), 客户端.StringSource.G(21768)) + 客户端.StringSource.G(21776);
                string sxJson = 客户端.StringSource.G(21782) + HttpHelperObj.JieQu(content, 客户端.StringSource.G(21788), 客户端.StringSource.G(21822)) + 客户端.StringSource.G(21828);
                string indexJson = item[客户端.StringSource.G(21834)].ToString();
                cmbObj.Cmgrplist = JsonConvert.DeserializeObject<List<CMSX>>(grpJson);
                cmbObj.Cmsxlist = JsonConvert.DeserializeObject<List<CMSX>>(sxJson);
                int cmindex = 0;
                // The index names become CMSX entries numbered from 0 in order, so ["S", "M"]
                // gives ids 0 and 1.
                if (indexJson != null && indexJson != ra.ua.G())
                {
                    foreach (string indexName in JsonConvert.DeserializeObject<List<string>>(indexJson))
                    {
                        CMSX cmsxObj = new CMSX();
                        cmsxObj.id = cmindex;
                        cmsxObj.name = indexName;
                        cmbObj.Cmindexlist.Add(cmsxObj);
                        cmindex += 1;
                    }
                }
                // Appended to the list cleared at the start, which is also the list returned.
                CMSXZJCMB_LIST.Add(cmbObj);
            }
            return CMSXZJCMB_LIST;
        }

        //切换属性值编辑区的显示模式
        private void SwitchEditPanel(string mode)
        {
            // lbl_editMode.Text, set here, is the state that btn_addValue_Click and
            // btn_saveValue_Click branch on. cbx_sxz is the value picker (the shop combo
            // cbx_W_DianPuCN keeps its shops), so every call empties it.
            dg_ValueList.Items.Clear();
            cbx_values.Items.Clear();
            cbx_values.Text = ra.ua.G();
            cbx_sxz.Items.Clear();
            cbx_sxz.Text = ra.ua.G();
            // Five recognised modes set lbl_editMode and choose which input boxes show; any other
            // mode only empties the lists and leaves lbl_editMode unchanged.
            if (mode == 客户端.StringSource.G(21854))
            {
                lbl_editMode.Text = 客户端.StringSource.G(21862);
                cbx_sxz.Visible = true;
                txt_inputValue.Visible = false;
                lbl_inputSplit.Visible = false;
                lbl_attrNameTitle.Visible = false;
                txt_customValue.Visible = false;
                txt_unit.Visible = false;
                lbl_unit.Visible = false;
                return;
            }
            if (mode == 客户端.StringSource.G(21870))
            {
                lbl_editMode.Text = 客户端.StringSource.G(21884);
                cbx_sxz.Visible = true;
                // This mode shows the extra input box beside the picker and empties it.
                txt_inputValue.Text = ra.ua.G();
                txt_inputValue.Visible = true;
                lbl_inputSplit.Visible = true;
                lbl_attrNameTitle.Visible = true;
                txt_customValue.Visible = false;
                txt_unit.Visible = false;
                lbl_unit.Visible = false;
                return;
            }
            if (mode == 客户端.StringSource.G(21898))
            {
                lbl_editMode.Text = 客户端.StringSource.G(21906);
                cbx_sxz.Visible = true;
                txt_inputValue.Visible = false;
                lbl_inputSplit.Visible = false;
                lbl_attrNameTitle.Visible = false;
                txt_customValue.Text = ra.ua.G();
                txt_customValue.Visible = true;
                txt_unit.Visible = false;
                lbl_unit.Visible = false;
                return;
            }
            if (mode == 客户端.StringSource.G(21914))
            {
                lbl_editMode.Text = 客户端.StringSource.G(21928);
                cbx_sxz.Visible = true;
                txt_inputValue.Visible = false;
                lbl_inputSplit.Visible = false;
                lbl_attrNameTitle.Visible = false;
                txt_customValue.Text = ra.ua.G();
                txt_inputValue.Text = ra.ua.G();
                txt_customValue.Visible = true;
                // This mode shows the unit box next to the custom value box.
                txt_unit.Visible = true;
                lbl_unit.Visible = true;
                return;
            }
            // The last mode hides every input control, leaving only the value list.
            if (mode == 客户端.StringSource.G(21942))
            {
                lbl_editMode.Text = 客户端.StringSource.G(21950);
                cbx_sxz.Visible = false;
                txt_inputValue.Visible = false;
                lbl_inputSplit.Visible = false;
                lbl_attrNameTitle.Visible = false;
                txt_customValue.Visible = false;
                txt_unit.Visible = false;
                lbl_unit.Visible = false;
            }
        }

        //双击属性，按输入类型打开值编辑
        private void dg_AttrList_DoubleClick(object sender, EventArgs e)
        {
            // Opens the value editor for the double-clicked attribute, choosing the panel mode
            // from its inputType; an inputType matching none of the three texts only updates the
            // id and name labels.
            if (dg_AttrList.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem selItem = dg_AttrList.SelectedItems[0];
            // A row without an SXItem Tag makes the next line throw.
            SXINFOOBJ = selItem.Tag as SXItem;
            lbl_attrId.Text = SXINFOOBJ.arrtNameId.ToString();
            lbl_attrName.Text = SXINFOOBJ.nameZh;
            if (SXINFOOBJ.inputType == 客户端.StringSource.G(21956))
            {
                SwitchEditPanel(客户端.StringSource.G(21962));
                // Rows are numbered from 1, so row text "3" gives index 2, which
                // btn_saveValue_Click uses to find the row again.
                SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
                cbx_sxz.Items.Clear();
                cbx_values.Items.Clear();
                cbx_values.Text = ra.ua.G();
                cbx_values.Visible = false;
                SXINFOOBJ.gxzs = ra.ua.G();
                if (SXINFOOBJ.Vllist.Count > 0)
                {
                    // For the attribute with this name, values are sorted by group name, then vid;
                    // a value whose group is null makes the sort throw.
                    if (SXINFOOBJ.nameZh == 客户端.StringSource.G(21970))
                    {
                        SXINFOOBJ.Vllist = SXINFOOBJ.Vllist.OrderBy(v => v.group.name).ThenBy(v => v.vid).ToList();
                    }
                    dg_ValueList.Items.Clear();
                    foreach (VL vl in SXINFOOBJ.Vllist)
                    {
                        ListViewItem li = new ListViewItem();
                        // Every value is listed, ticked when its Sfgx flag is set.
                        li.Checked = vl.Sfgx;
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    return;
                }
                cbx_sxz.Text = ra.ua.G();
                return;
            }
            // For this input type an attribute without values gets one with vid 0 first, so the
            // Count check below cannot stop it.
            if (SXINFOOBJ.inputType == 客户端.StringSource.G(21982))
            {
                SwitchEditPanel(客户端.StringSource.G(21990));
                SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
                cbx_sxz.Items.Clear();
                cbx_values.Items.Clear();
                cbx_values.Text = ra.ua.G();
                cbx_values.Visible = true;
                SXINFOOBJ.gxzs = ra.ua.G();
                if (SXINFOOBJ.Vllist.Count == 0)
                {
                    VL newVl = new VL();
                    newVl.Sfgx = false;
                    newVl.value = 客户端.StringSource.G(22004);
                    newVl.vid = 0;
                    newVl.NumberInputValue = ra.ua.G();
                    newVl.specId = SXINFOOBJ.ValueUnit;
                    SXINFOOBJ.Vllist.Add(newVl);
                }
                if (SXINFOOBJ.Vllist.Count <= 0)
                {
                    return;
                }
                cbx_values.Text = ra.ua.G();
                // Leading item first, so cbx_values item i + 1 is Vllist[i]; btn_addValue_Click
                // refuses index 0.
                cbx_values.Items.Add(客户端.StringSource.G(22016));
                dg_ValueList.Items.Clear();
                foreach (VL vl in SXINFOOBJ.Vllist)
                {
                    // Only chosen values are listed, but every value goes into the picker.
                    if (vl.Sfgx)
                    {
                        ListViewItem li = new ListViewItem();
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    cbx_values.Items.Add(vl.vid.ToString() + 客户端.StringSource.G(22030) + vl.value);
                }
                cbx_values.SelectedIndex = 0;
                return;
            }
            // The third recognised type is numeric; any other type stops here.
            if (SXINFOOBJ.inputType != 客户端.StringSource.G(22036))
            {
                return;
            }
            SwitchEditPanel(客户端.StringSource.G(22042));
            SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
            cbx_sxz.Items.Clear();
            cbx_values.Items.Clear();
            cbx_values.Text = ra.ua.G();
            cbx_values.Visible = false;
            SXINFOOBJ.gxzs = ra.ua.G();
            // A numeric attribute without values gets one named after the attribute, with vid 0
            // and its unit as specId.
            if (SXINFOOBJ.Vllist.Count == 0)
            {
                VL numVl = new VL();
                numVl.Sfgx = false;
                numVl.value = SXINFOOBJ.nameZh;
                numVl.vid = 0;
                numVl.NumberInputValue = ra.ua.G();
                numVl.specId = SXINFOOBJ.ValueUnit;
                SXINFOOBJ.Vllist.Add(numVl);
            }
            if (SXINFOOBJ.Vllist.Count > 0)
            {
                foreach (VL vl in SXINFOOBJ.Vllist)
                {
                    if (vl.Sfgx)
                    {
                        ListViewItem li = new ListViewItem();
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    // There is no placeholder here: cbx_sxz item i maps to Vllist[i].
                    cbx_sxz.Items.Add(vl.vid.ToString() + 客户端.StringSource.G(22056) + vl.value);
                }
            }
            cbx_sxz.SelectedIndex = 0;
            // Shows the unit carried by the attribute.
            txt_unit.Text = SXINFOOBJ.ValueUnit.ToString();
        }

        //添加属性值到待选列表
        private void btn_addValue_Click(object sender, EventArgs e)
        {
            // Adds one row to dg_ValueList according to lbl_editMode. The row's Tag is the VL
            // inside SXINFOOBJ.Vllist, not a copy, and nothing stops the same value being added
            // twice.
            if (lbl_editMode.Text == 客户端.StringSource.G(22062))
            {
                // Index 0 is the leading item, so picker item 3 maps to Vllist[2].
                if (cbx_sxz.SelectedIndex == 0)
                {
                    MessageBox.Show(客户端.StringSource.G(22070));
                    return;
                }
                VL vlObj = SXINFOOBJ.Vllist[cbx_sxz.SelectedIndex - 1];
                ListViewItem li = new ListViewItem();
                string inputValue = ra.ua.G();
                // The extra input is taken only while its box is visible; otherwise the fourth
                // column gets ra.ua.G().
                if (txt_inputValue.Visible)
                {
                    inputValue = txt_inputValue.Text;
                }
                li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                li.SubItems.Add(vlObj.vid.ToString());
                li.SubItems.Add(vlObj.value);
                li.SubItems.Add(inputValue);
                li.SubItems.Add(ra.ua.G());
                li.Tag = vlObj;
                dg_ValueList.Items.Add(li);
                return;
            }
            if (lbl_editMode.Text == 客户端.StringSource.G(22092))
            {
                // Selecting nothing or the leading item is refused, and so is an empty input box.
                if (cbx_values.SelectedIndex <= 0)
                {
                    MessageBox.Show(客户端.StringSource.G(22106));
                    return;
                }
                if (txt_inputValue.Text.Length == 0)
                {
                    MessageBox.Show(客户端.StringSource.G(22128));
                    return;
                }
                VL vlObj = SXINFOOBJ.Vllist[cbx_values.SelectedIndex - 1];
                ListViewItem li = new ListViewItem();
                string inputValue = ra.ua.G();
                if (txt_inputValue.Visible)
                {
                    inputValue = txt_inputValue.Text;
                }
                li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                li.SubItems.Add(vlObj.vid.ToString());
                li.SubItems.Add(vlObj.value);
                li.SubItems.Add(inputValue);
                li.SubItems.Add(ra.ua.G());
                li.Tag = vlObj;
                dg_ValueList.Items.Add(li);
                return;
            }
            if (lbl_editMode.Text == 客户端.StringSource.G(22142))
            {
                if (txt_customValue.Text.Length == 0)
                {
                    MessageBox.Show(客户端.StringSource.G(22150));
                    return;
                }
                // No offset here: in this mode the picker has one entry per value, so index 0 is
                // Vllist[0]. That VL is overwritten in place with vid 0 and the typed text as its
                // value.
                VL vlObj = SXINFOOBJ.Vllist[cbx_sxz.SelectedIndex];
                ListViewItem li = new ListViewItem();
                vlObj.vid = 0;
                vlObj.value = txt_customValue.Text;
                li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                li.SubItems.Add(vlObj.vid.ToString());
                li.SubItems.Add(vlObj.value);
                li.SubItems.Add(vlObj.NumberInputValue);
                li.SubItems.Add(ra.ua.G());
                li.Tag = vlObj;
                dg_ValueList.Items.Add(li);
                return;
            }
            if (lbl_editMode.Text == 客户端.StringSource.G(22168))
            {
                if (txt_customValue.Text.Length == 0)
                {
                    MessageBox.Show(客户端.StringSource.G(22182));
                    return;
                }
                // Numeric entry: the picked VL is marked chosen, given vid 0 and the typed number.
                VL vlObj = SXINFOOBJ.Vllist[cbx_sxz.SelectedIndex];
                ListViewItem li = new ListViewItem();
                vlObj.Sfgx = true;
                vlObj.vid = 0;
                vlObj.NumberInputValue = txt_customValue.Text;
                li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                li.SubItems.Add(vlObj.vid.ToString());
                li.SubItems.Add(vlObj.value);
                li.SubItems.Add(vlObj.NumberInputValue);
                li.SubItems.Add(ra.ua.G());
                li.Tag = vlObj;
                dg_ValueList.Items.Add(li);
            }
        }

        //保存属性值到属性列表
        private void btn_saveValue_Click(object sender, EventArgs e)
        {
            // Commits dg_ValueList to SXINFOOBJ: builds the summary gxzs, writes it to column 5 of
            // the attribute's row and resets the editor; an empty list only shows a message.
            if (dg_ValueList.Items.Count > 0)
            {
                string gxzs = ra.ua.G();
                // In this mode only ticked rows count and unticked rows lose their flag; in every
                // other mode each listed row counts as chosen.
                if (lbl_editMode.Text == 客户端.StringSource.G(22200))
                {
                    foreach (ListViewItem li in dg_ValueList.Items)
                    {
                        VL vlObj = li.Tag as VL;
                        if (li.Checked)
                        {
                            vlObj.Sfgx = true;
                            // Column 3 holds the extra input, so an edited cell becomes
                            // NumberInputValue.
                            vlObj.NumberInputValue = li.SubItems[3].Text;
                            if (gxzs == ra.ua.G())
                            {
                                // The first chosen value adds its text, or its text, a separator
                                // and its number when NumberInputValue differs from ra.ua.G();
                                // each later value appends its own prefix in the same pattern. A
                                // with number ra.ua.G(), then B with 5, give A, then G(22220), B,
                                // G(22226), 5.
                                gxzs = vlObj.value;
                                if (vlObj.NumberInputValue != ra.ua.G())
                                {
                                    gxzs = vlObj.value + 客户端.StringSource.G(22208) + vlObj.NumberInputValue;
                                }
                            }
                            else
                            {
                                string part = 客户端.StringSource.G(22214) + vlObj.value;
                                if (vlObj.NumberInputValue != ra.ua.G())
                                {
                                    part = 客户端.StringSource.G(22220) + vlObj.value + 客户端.StringSource.G(22226) + vlObj.NumberInputValue;
                                }
                                gxzs += part;
                            }
                        }
                        else
                        {
                            vlObj.Sfgx = false;
                        }
                    }
                }
                else
                {
                    // Same summary rule with the other separator texts; ApplyWebBridgeJson builds
                    // its summaries with these same texts.
                    foreach (ListViewItem li in dg_ValueList.Items)
                    {
                        VL vlObj = li.Tag as VL;
                        vlObj.Sfgx = true;
                        vlObj.NumberInputValue = li.SubItems[3].Text;
                        if (gxzs == ra.ua.G())
                        {
                            gxzs = vlObj.value;
                            if (vlObj.NumberInputValue != ra.ua.G())
                            {
                                gxzs = vlObj.value + 客户端.StringSource.G(22232) + vlObj.NumberInputValue;
                            }
                        }
                        else
                        {
                            string part = 客户端.StringSource.G(22238) + vlObj.value;
                            if (vlObj.NumberInputValue != ra.ua.G())
                            {
                                part = 客户端.StringSource.G(22244) + vlObj.value + 客户端.StringSource.G(22250) + vlObj.NumberInputValue;
                            }
                            gxzs += part;
                        }
                    }
                }
                SXINFOOBJ.gxzs = gxzs;
                // SXINFOOBJ.index is the row number taken when the editor opened.
                dg_AttrList.Items[SXINFOOBJ.index].SubItems[5].Text = SXINFOOBJ.gxzs;
                dg_AttrList.Items[SXINFOOBJ.index].Tag = SXINFOOBJ;
                // Clears the two labels where the menu handlers showed index and name.
                lbl_bzlx.Text = ra.ua.G();
                lbl_bztpurl.Text = ra.ua.G();
                dg_ValueList.Items.Clear();
                // Switches the panel to a fixed mode with the lists emptied, ready for the next
                // attribute.
                SwitchEditPanel(客户端.StringSource.G(22256));
                cbx_sxz.Text = ra.ua.G();
                cbx_sxz.Items.Clear();
                txt_inputValue.Text = ra.ua.G();
                return;
            }
            MessageBox.Show(客户端.StringSource.G(22264));
        }

        //按单选方式编辑属性值
        private void menu_single_Click(object sender, EventArgs e)
        {
            // Opens the attribute in single-choice mode from the context menu; unlike the double
            // click it ignores inputType.
            if (dg_AttrList.SelectedItems.Count != 1)
            {
                return;
            }
            SwitchEditPanel(客户端.StringSource.G(22284));
            ListViewItem selItem = dg_AttrList.SelectedItems[0];
            SXINFOOBJ = selItem.Tag as SXItem;
            SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
            cbx_sxz.Items.Clear();
            SXINFOOBJ.gxzs = ra.ua.G();
            if (SXINFOOBJ.Vllist.Count > 0)
            {
                cbx_sxz.Text = ra.ua.G();
                // Leading item first, so cbx_sxz item i + 1 is Vllist[i], matching the offset in
                // btn_addValue_Click's first branch.
                cbx_sxz.Items.Add(客户端.StringSource.G(22292));
                dg_ValueList.Items.Clear();
                foreach (VL vl in SXINFOOBJ.Vllist)
                {
                    if (vl.Sfgx)
                    {
                        ListViewItem li = new ListViewItem();
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    cbx_sxz.Items.Add(vl.vid.ToString() + 客户端.StringSource.G(22306) + vl.value);
                }
                cbx_sxz.SelectedIndex = 0;
            }
            else
            {
                cbx_sxz.Text = ra.ua.G();
            }
            // The index and name also appear in lbl_bzlx and lbl_bztpurl until btn_saveValue_Click
            // clears them.
            lbl_bzlx.Text = SXINFOOBJ.index.ToString();
            lbl_bztpurl.Text = SXINFOOBJ.nameZh;
        }

        //按选择+输入方式编辑属性值
        private void menu_inputSelect_Click(object sender, EventArgs e)
        {
            // Opens the attribute in select-and-input mode, adding a value with vid 0 when it has
            // none.
            if (dg_AttrList.SelectedItems.Count != 1)
            {
                return;
            }
            SwitchEditPanel(客户端.StringSource.G(22312));
            ListViewItem selItem = dg_AttrList.SelectedItems[0];
            SXINFOOBJ = selItem.Tag as SXItem;
            SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
            cbx_sxz.Items.Clear();
            SXINFOOBJ.gxzs = ra.ua.G();
            if (SXINFOOBJ.Vllist.Count == 0)
            {
                VL newVl = new VL();
                newVl.Sfgx = false;
                newVl.value = 客户端.StringSource.G(22326);
                newVl.vid = 0;
                newVl.NumberInputValue = ra.ua.G();
                newVl.specId = SXINFOOBJ.ValueUnit;
                SXINFOOBJ.Vllist.Add(newVl);
            }
            if (SXINFOOBJ.Vllist.Count > 0)
            {
                cbx_values.Text = ra.ua.G();
                // Leading item first; no item is selected afterwards, so SelectedIndex stays -1
                // until the user picks one.
                cbx_values.Items.Add(客户端.StringSource.G(22338));
                dg_ValueList.Items.Clear();
                foreach (VL vl in SXINFOOBJ.Vllist)
                {
                    if (vl.Sfgx)
                    {
                        ListViewItem li = new ListViewItem();
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    cbx_values.Items.Add(vl.vid.ToString() + 客户端.StringSource.G(22352) + vl.value);
                }
            }
            lbl_bzlx.Text = SXINFOOBJ.index.ToString();
            lbl_bztpurl.Text = SXINFOOBJ.nameZh;
        }

        //按自定义输入方式编辑属性值
        private void menu_custom_Click(object sender, EventArgs e)
        {
            // Opens custom text mode; an attribute without values gets one with vid 0 and no
            // specId.
            if (dg_AttrList.SelectedItems.Count != 1)
            {
                return;
            }
            SwitchEditPanel(客户端.StringSource.G(22358));
            ListViewItem selItem = dg_AttrList.SelectedItems[0];
            SXINFOOBJ = selItem.Tag as SXItem;
            SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
            cbx_sxz.Items.Clear();
            SXINFOOBJ.gxzs = ra.ua.G();
            if (SXINFOOBJ.Vllist.Count == 0)
            {
                VL newVl = new VL();
                newVl.Sfgx = false;
                newVl.value = ra.ua.G();
                newVl.vid = 0;
                newVl.NumberInputValue = ra.ua.G();
                SXINFOOBJ.Vllist.Add(newVl);
            }
            if (SXINFOOBJ.Vllist.Count > 0)
            {
                foreach (VL vl in SXINFOOBJ.Vllist)
                {
                    if (vl.Sfgx)
                    {
                        ListViewItem li = new ListViewItem();
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    // One identical entry per value keeps picker index i mapped to Vllist[i], as
                    // btn_addValue_Click's custom branches expect.
                    cbx_sxz.Items.Add(客户端.StringSource.G(22366));
                }
                cbx_sxz.SelectedIndex = 0;
            }
            lbl_bzlx.Text = SXINFOOBJ.index.ToString();
            lbl_bztpurl.Text = SXINFOOBJ.nameZh;
        }

        //按数值输入方式编辑属性值
        private void menu_number_Click(object sender, EventArgs e)
        {
            // Opens numeric mode, creating a value named after the attribute when it has none.
            if (dg_AttrList.SelectedItems.Count != 1)
            {
                return;
            }
            SwitchEditPanel(客户端.StringSource.G(22386));
            ListViewItem selItem = dg_AttrList.SelectedItems[0];
            SXINFOOBJ = selItem.Tag as SXItem;
            SXINFOOBJ.index = Convert.ToInt32(selItem.SubItems[0].Text) - 1;
            cbx_sxz.Items.Clear();
            SXINFOOBJ.gxzs = ra.ua.G();
            if (SXINFOOBJ.Vllist.Count == 0)
            {
                VL newVl = new VL();
                newVl.Sfgx = false;
                newVl.value = SXINFOOBJ.nameZh;
                newVl.vid = 0;
                newVl.NumberInputValue = ra.ua.G();
                newVl.specId = SXINFOOBJ.ValueUnit;
                SXINFOOBJ.Vllist.Add(newVl);
            }
            if (SXINFOOBJ.Vllist.Count > 0)
            {
                foreach (VL vl in SXINFOOBJ.Vllist)
                {
                    if (vl.Sfgx)
                    {
                        ListViewItem li = new ListViewItem();
                        li.SubItems[0].Text = (dg_ValueList.Items.Count + 1).ToString();
                        li.SubItems.Add(vl.vid.ToString());
                        li.SubItems.Add(vl.value);
                        li.SubItems.Add(vl.NumberInputValue);
                        li.SubItems.Add(ra.ua.G());
                        li.Tag = vl;
                        dg_ValueList.Items.Add(li);
                    }
                    cbx_sxz.Items.Add(vl.vid.ToString() + 客户端.StringSource.G(22400) + vl.value);
                }
            }
            // Vllist holds at least one value here, so index 0 exists.
            cbx_sxz.SelectedIndex = 0;
            txt_unit.Text = SXINFOOBJ.ValueUnit.ToString();
            lbl_bzlx.Text = SXINFOOBJ.index.ToString();
            lbl_bztpurl.Text = SXINFOOBJ.nameZh;
        }

        //打开输入类型编辑窗口
        private void menu_editInputType_Click(object sender, EventArgs e)
        {
            // Gathers the SXItem objects in row order and lets SXLRLXForm edit them. The callback
            // copies tick, summary and Tag back by position, so row i receives sxItems[i]; a row
            // without an SXItem Tag would shift the later positions.
            List<SXItem> sxItems = new List<SXItem>();
            foreach (ListViewItem li in dg_AttrList.Items)
            {
                SXItem sxObj = li.Tag as SXItem;
                if (sxObj != null)
                {
                    sxItems.Add(sxObj);
                }
            }
            if (sxItems.Count == 0)
            {
                MessageBox.Show(ra.ua.Fc());
                return;
            }
            SXLRLXForm sxlrlxForm = new SXLRLXForm(sxItems, () =>
            {
                for (int i = 0; i < dg_AttrList.Items.Count && i < sxItems.Count; i++)
                {
                    dg_AttrList.Items[i].Checked = sxItems[i].Sfxz;
                    dg_AttrList.Items[i].SubItems[5].Text = sxItems[i].gxzs;
                    dg_AttrList.Items[i].Tag = sxItems[i];
                }
            });
            sxlrlxForm.ShowDialog(this);
        }

        //保存类目模板
        private void btn_save_Click(object sender, EventArgs e)
        {
            // Validates the form, asks about attribute warnings, updates the active size chart,
            // builds an LMInfo from the controls and writes it as JSON; the checks run in order
            // and the first failure shows its message and stops.
            if (txt_cat_id.Text.Length < 3)
            {
                MessageBox.Show(客户端.StringSource.G(22406));
                return;
            }
            if (txt_cat_name.Text.Length < 2)
            {
                MessageBox.Show(客户端.StringSource.G(22428));
                return;
            }
            if (txt_cat_type.Text == ra.ua.G())
            {
                MessageBox.Show(客户端.StringSource.G(22450));
                return;
            }
            if (dg_AttrList.Items.Count == 0)
            {
                MessageBox.Show(客户端.StringSource.G(22474));
                return;
            }
            // Index 0 of cbx_values is refused, while -1, nothing selected, passes.
            if (cbx_values.SelectedIndex == 0)
            {
                MessageBox.Show(客户端.StringSource.G(22492));
                return;
            }
            // Index 0 and no selection are both refused for the two packaging combos.
            if (cbx_bzlx.SelectedIndex <= 0)
            {
                MessageBox.Show(客户端.StringSource.G(22512));
                return;
            }
            if (cbx_bzxz.SelectedIndex <= 0)
            {
                MessageBox.Show(客户端.StringSource.G(22536));
                return;
            }
            if (txt_bztpurl.Text == ra.ua.G())
            {
                MessageBox.Show(客户端.StringSource.G(22560));
                return;
            }
            // Index 0 is refused; the chosen index sets tpbl below.
            if (cbx_PARENTTPSC.SelectedIndex == 0)
            {
                MessageBox.Show(客户端.StringSource.G(22588));
                return;
            }

            // CheckShuXing and CheckRequiredAttr only warn: a non-empty message asks Yes/No, and
            // Yes continues the save.
            string CheckShuXingMsg = CheckShuXing();
            if (CheckShuXingMsg.Length > 0 && MessageBox.Show(CheckShuXingMsg, 客户端.StringSource.G(22608), MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            string missingAttrMsg = CheckRequiredAttr();
            if (missingAttrMsg.Length > 0 && MessageBox.Show(missingAttrMsg, ra.ua.FD(), MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // The active chart is whatever lbl_cmbInfo.Tag holds; after btn_clear_Click the Tag is
            // text, which as CMB turns into null, so no chart is updated.
            CMB cmbObj = lbl_cmbInfo.Tag as CMB;
            if (cmbObj != null)
            {
                bool hasNecessary = false;
                int cmsxIndex = 0;
                // Ticks are written to Cmsxlist by position; the rows were built from this chart's
                // Cmsxlist, so row i is Cmsxlist[i].
                foreach (ListViewItem li in dg_AttrSizeInfoList.Items)
                {
                    cmbObj.Cmsxlist[cmsxIndex].necessary = li.Checked;
                    if (li.Checked)
                    {
                        hasNecessary = true;
                    }
                    cmsxIndex += 1;
                }
                // When sizegrplst has entries, at least one size row must be ticked.
                if (!hasNecessary && sizegrplst.Count > 0)
                {
                    MessageBox.Show(客户端.StringSource.G(22630));
                    return;
                }
                // The flags are written onto the chart object itself, which after a fetch is also
                // an entry of CMBLIST.
                cmbObj.hascmb = cbx_cmb_enable.Checked;
                cmbObj.dcmb = chk_dcmb_enable.Checked;
            }

            LMInfo lmObj = new LMInfo();
            lmObj.pt = 客户端.StringSource.G(22658);
            lmObj.bzxx = new BZXX(cbx_bzxz.Text, cbx_bzlx.Text, txt_bztpurl.Text);
            lmObj.lmid = txt_cat_id.Text;
            lmObj.lmname = txt_cat_name.Text;
            lmObj.needCMB = cbx_cmb_enable.Checked;
            lmObj.cmbxx = cmbObj;
            lmObj.cmindex = cbx_cmb.SelectedIndex;
            lmObj.cmblist = CMBLIST;
            // cbx_cmb2 index 0 means no second chart; index k maps to CMBLIST[k - 1], so 2 gives
            // CMBLIST[1].
            lmObj.cmbxx2 = cbx_cmb2.SelectedIndex > 0 && cbx_cmb2.SelectedIndex <= CMBLIST.Count ? CMBLIST[cbx_cmb2.SelectedIndex - 1] : null;
            lmObj.Categorytype = txt_cat_type.Text;
            lmObj.enabledModel = chk_LM_isShowModel.Checked;
            lmObj.gdtplist = ParseBtqzwbTexts(txt_gdtplist.Text);
            // The display name also names the file, so saving the same name and id again
            // overwrites that template.
            lmObj.lmbcmc = lmObj.lmname + 客户端.StringSource.G(22670) + lmObj.lmid;
            // A title prefix is stored only when a real entry is picked; its line list is assigned
            // by reference from BTQZWBLIST.
            if (cbx_btqz.SelectedIndex > 0)
            {
                lmObj.btqzwbmc = cbx_btqz.Text;
                lmObj.btqzlist = BTQZWBLIST[lmObj.btqzwbmc];
            }
            // Index 1 stores one tpbl text and index 2 another; menu_edit_Click selects index 1 or
            // 2 from the stored text.
            if (cbx_PARENTTPSC.SelectedIndex == 1)
            {
                lmObj.tpbl = 客户端.StringSource.G(22676);
            }
            else
            {
                lmObj.tpbl = 客户端.StringSource.G(22684);
            }

            lmObj.gg = new GGInfo();
            // Specs are saved in grid order, so btn_reverseGG_Click changes the saved order; each
            // is normalised once more.
            foreach (ListViewItem li in dg_AttrSizeGrpList.Items)
            {
                GGXX ggObj = li.Tag as GGXX;
                清理淘床配置值(ggObj);
                lmObj.gg.Xgglist.Add(ggObj);
            }
            GGXX colorGG = null;
            // Only the first spec accepted by Check淘床类目 gets the color prefix box's text, or the
            // ra.ua.Dd() default when the box is empty.
            foreach (GGXX ggObj in lmObj.gg.Xgglist)
            {
                if (Check淘床类目(ggObj.name))
                {
                    colorGG = ggObj;
                    break;
                }
            }
            if (colorGG != null)
            {
                colorGG.ColorPrefix = string.IsNullOrEmpty(txt_colorPrefix.Text) ? ra.ua.Dd() : txt_colorPrefix.Text;
            }

            // Attributes are saved in row order with Sfxz taken from the tick.
            foreach (ListViewItem li in dg_AttrList.Items)
            {
                SXItem sxObj = li.Tag as SXItem;
                sxObj.Sfxz = li.Checked;
                lmObj.Sxlist.Add(sxObj);
            }
            //补充未显示的特征属性
            foreach (SXItem hiddenSx in BJCMCHECKEDSHUXING)
            {
                if (hiddenSx == null)
                {
                    continue;
                }
                string hiddenId = hiddenSx.arrtNameId ?? ra.ua.G();
                if (string.IsNullOrEmpty(hiddenId))
                {
                    continue;
                }
                bool exists = false;
                foreach (SXItem sxObj in lmObj.Sxlist)
                {
                    if ((sxObj.arrtNameId ?? ra.ua.G()) == hiddenId)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    lmObj.Sxlist.Add(hiddenSx);
                }
            }

            // webMeta holds five parts, conditions, global settings, control types, indexes and
            // styles; menu_edit_Click reads the same five keys back.
            JObject webMeta = new JObject();
            JObject conditionObj = new JObject();
            foreach (KeyValuePair<string, JObject> kv in BJCMSXD_COLORSYTLE)
            {
                conditionObj[kv.Key] = kv.Value;
            }
            webMeta[ra.ua.Fd()] = conditionObj;
            webMeta[ra.ua.FE()] = GLOBAL_PROPERTY;
            JObject controlTypeObj = new JObject();
            foreach (KeyValuePair<string, int> kv in BJCMSXD_CONTROLTYPE)
            {
                controlTypeObj[kv.Key] = kv.Value;
            }
            webMeta[ra.ua.Fe()] = controlTypeObj;
            JObject indexObj = new JObject();
            foreach (KeyValuePair<string, int> kv in BJCMSXD_INDEX)
            {
                indexObj[kv.Key] = kv.Value;
            }
            webMeta[ra.ua.FF()] = indexObj;
            JObject styleObj = new JObject();
            foreach (KeyValuePair<string, JObject> kv in BJCMSXD_STYLE)
            {
                styleObj[kv.Key] = kv.Value;
            }
            webMeta[ra.ua.Ff()] = styleObj;
            lmObj.webMeta = webMeta;

            // Path: root, template folder text, display name, extension; menu_delete_Click builds
            // the same path.
            string savePath = AppPaths.Root + ra.ua.FG() + lmObj.lmbcmc + 客户端.StringSource.G(22722);
            string saveJson = JsonConvert.SerializeObject(lmObj);
            HttpHelperObj.SaveWB(savePath, saveJson, false);
            MessageBox.Show(客户端.StringSource.G(22734));
            // Re-reads every template file so the list shows the saved one.
            ReloadTFFA();
        }

        //重新加载类目模板列表
        private void ReloadTFFA()
        {
            // Empties TFFALIST and reads every matching template file again, numbering from 1 as
            // GetALLTFFADict does, then redraws the list.
            TFFALIST.Clear();
            DirectoryInfo mfdir = new DirectoryInfo(AppPaths.Root + ra.ua.eL());
            int xh = 1;
            foreach (FileInfo fileinfo in mfdir.GetFiles(客户端.StringSource.G(22762)))
            {
                LMInfo mf = JsonConvert.DeserializeObject<LMInfo>(File.ReadAllText(fileinfo.FullName, Encoding.UTF8));
                mf.id = xh;
                TFFALIST.Add(mf);
                xh += 1;
            }
            BindTableTFFA();
        }

        //判断属性的值是否完成
        private string CheckShuXing()
        {
            // Returns all warnings joined, or the start text when there are none. A row can add
            // two kinds: ticked with an empty summary in column 5, and a summary present while
            // unticked; the name comes from column 2, required mark included.
            string result = ra.ua.G();

            foreach (ListViewItem DGSXItemObj in dg_AttrList.Items)
            {
                // 必填未填
                if (DGSXItemObj.Checked && DGSXItemObj.SubItems[5].Text.Length == 0)
                {
                    result += 客户端.StringSource.G(22776) + DGSXItemObj.SubItems[2].Text + 客户端.StringSource.G(22784);
                }
                // 有值未勾选
                if (DGSXItemObj.SubItems[5].Text.Length > 0 && !DGSXItemObj.Checked)
                {
                    result += 客户端.StringSource.G(22810) + DGSXItemObj.SubItems[2].Text + 客户端.StringSource.G(22818);
                }
            }

            return result;
        }

        //检查必选属性是否勾选并填写
        private string CheckRequiredAttr()
        {
            // Builds a warning for required attributes that are unticked or have no summary: the
            // header is set once at the first problem, each problem adds a line naming its case,
            // with unticked taking precedence, and the footer is added only when something was
            // found.
            string text = ra.ua.G();
            bool hasMissingAttr = false;

            foreach (System.Windows.Forms.ListViewItem item in dg_AttrList.Items)
            {
                SXItem attrItem = item.Tag as SXItem;
                if (attrItem == null || !attrItem.sfbx)
                {
                    continue;
                }

                bool isChecked = item.Checked;
                // Rows with fewer than six columns count as having no summary.
                string values = item.SubItems.Count > 5 ? item.SubItems[5].Text : ra.ua.G();
                if (!isChecked || values.Length == 0)
                {
                    if (!hasMissingAttr)
                    {
                        text = ra.ua.Fg();
                        hasMissingAttr = true;
                    }

                    string tipType = !isChecked ? ra.ua.Fh() : ra.ua.FH();
                    text += ra.ua.ES() + attrItem.nameZh + ra.ua.dt() + tipType + ra.ua.FI();
                }
            }

            if (hasMissingAttr)
            {
                text += ra.ua.Fi();
            }

            return text;
        }

        //编辑已保存的类目模板
        private void menu_edit_Click(object sender, EventArgs e)
        {
            // menu_tffa serves dg_TFFALIST, dg_AttrSizeGrpList and dg_AttrSizeInfoList. From the
            // spec grid it edits the spec; from either other list it opens the template selected
            // in dg_TFFALIST.
            if (menu_tffa.SourceControl == dg_AttrSizeGrpList)
            {
                EditSizeGrpItem();
                return;
            }
            if (dg_TFFALIST.SelectedItems.Count != 1)
            {
                return;
            }
            // Opens the selected template: restores the webMeta dictionaries and global settings,
            // then refills every control from the LMInfo.
            EDITLMOBJ = dg_TFFALIST.SelectedItems[0].Tag as LMInfo;
            // Four dictionaries are cleared and refilled from webMeta; BJCMSXD is not stored there
            // and keeps values from the last fetch.
            BJCMSXD_COLORSYTLE.Clear();
            BJCMSXD_CONTROLTYPE.Clear();
            BJCMSXD_INDEX.Clear();
            BJCMSXD_STYLE.Clear();
            if (EDITLMOBJ.webMeta != null)
            {
                JObject webMeta = EDITLMOBJ.webMeta;
                JObject conditionObj = webMeta[ra.ua.Fd()] as JObject;
                if (conditionObj != null)
                {
                    foreach (JProperty item in conditionObj.Properties())
                    {
                        BJCMSXD_COLORSYTLE[item.Name] = item.Value as JObject;
                    }
                }
                JObject globalObj = webMeta[ra.ua.FE()] as JObject;
                if (globalObj != null)
                {
                    // Missing keys fall back to the same defaults as the field initializer.
                    GLOBAL_PROPERTY[ra.ua.ei()] = globalObj[ra.ua.ei()] == null ? ra.ua.eJ() : (string)globalObj[ra.ua.ei()];
                    GLOBAL_PROPERTY[ra.ua.ej()] = globalObj[ra.ua.ej()] == null ? ra.ua.G() : (string)globalObj[ra.ua.ej()];
                }
                JObject controlTypeObj = webMeta[ra.ua.Fe()] as JObject;
                if (controlTypeObj != null)
                {
                    foreach (JProperty item in controlTypeObj.Properties())
                    {
                        // TokenToInt turns a missing or non-integer value into 0.
                        BJCMSXD_CONTROLTYPE[item.Name] = TokenToInt(item.Value, 0);
                    }
                }
                JObject indexObj = webMeta[ra.ua.FF()] as JObject;
                if (indexObj != null)
                {
                    foreach (JProperty item in indexObj.Properties())
                    {
                        BJCMSXD_INDEX[item.Name] = TokenToInt(item.Value, 0);
                    }
                }
                JObject styleObj = webMeta[ra.ua.Ff()] as JObject;
                if (styleObj != null)
                {
                    foreach (JProperty item in styleObj.Properties())
                    {
                        BJCMSXD_STYLE[item.Name] = item.Value as JObject;
                    }
                }
            }
            else
            {
                // A template without webMeta resets the global settings to their defaults.
                GLOBAL_PROPERTY[ra.ua.ei()] = ra.ua.eJ();
                GLOBAL_PROPERTY[ra.ua.ej()] = ra.ua.G();
            }

            txt_cat_id.Text = EDITLMOBJ.lmid;
            txt_cat_name.Text = EDITLMOBJ.lmname;
            txt_cat_type.Text = EDITLMOBJ.Categorytype;
            // The list is joined with one separator, which ParseBtqzwbTexts splits on again at
            // save.
            txt_gdtplist.Text = EDITLMOBJ.gdtplist == null || EDITLMOBJ.gdtplist.Count == 0 ? ra.ua.G() : string.Join(ra.ua.ac(), EDITLMOBJ.gdtplist.ToArray());
            // A template saved without specs opens with an empty spec list.
            if (EDITLMOBJ.gg == null)
            {
                EDITLMOBJ.gg = new GGInfo();
            }

            dg_AttrList.Items.Clear();
            // Attribute rows are rebuilt from the saved list; GetSXZ runs before the row reads the
            // object, and column 3 shows attributeShowTypeValue here where a fetch shows
            // inputType.
            foreach (SXItem sxObj in EDITLMOBJ.Sxlist)
            {
                ListViewItem li = new ListViewItem();
                li.Checked = sxObj.Sfxz;
                li.SubItems[0].Text = (dg_AttrList.Items.Count + 1).ToString();
                string requiredMark = ra.ua.G();
                if (sxObj.sfbx)
                {
                    requiredMark = 客户端.StringSource.G(22846);
                }
                sxObj.GetSXZ();
                li.SubItems.Add(sxObj.arrtNameId);
                li.SubItems.Add(requiredMark + sxObj.nameZh);
                li.SubItems.Add(sxObj.attributeShowTypeValue);
                li.SubItems.Add(sxObj.Vllist.Count.ToString());
                li.SubItems.Add(sxObj.gxzs);
                li.SubItems.Add(ra.ua.G());
                li.Tag = sxObj;
                dg_AttrList.Items.Add(li);
            }

            // sizegrplst and pnl_sizegrp are emptied for every template.
            sizegrplst.Clear();
            pnl_sizegrp.Controls.Clear();
            lbl_cmbInfo.Tag = null;
            // A template without a chart shows the no-chart text and clears both boxes; CMBLIST
            // and cbx_cmb keep their current content, and cbx_cmb2 is rebuilt from that CMBLIST.
            if (EDITLMOBJ.cmbxx == null)
            {
                lbl_cmbInfo.Text = 客户端.StringSource.G(22866);
                cbx_cmb_enable.Checked = false;
                chk_dcmb_enable.Checked = false;
                CMB_GlobalRefresh();
            }
            else
            {
                // A template with a chart but no chart list gets a one-item list at index 0.
                if (EDITLMOBJ.cmblist == null || EDITLMOBJ.cmblist.Count == 0)
                {
                    EDITLMOBJ.cmblist = new List<CMB>();
                    EDITLMOBJ.cmblist.Add(EDITLMOBJ.cmbxx);
                    EDITLMOBJ.cmindex = 0;
                }
                lbl_cmbInfo.Text = ra.ua.G();
                lbl_cmbInfo.Tag = EDITLMOBJ.cmbxx;
                // CMBLIST now refers to the template's own list.
                CMBLIST = EDITLMOBJ.cmblist;
                cbx_cmb.Items.Clear();
                foreach (CMB cmbitem in CMBLIST)
                {
                    cbx_cmb.Items.Add(GetCmbName(cmbitem));
                }
                // When the index changes, cbx_cmb_SelectedIndexChanged runs, sets lbl_cmbInfo.Tag
                // to CMBLIST[cmindex] and fills the size rows from it; the lines below then
                // rebuild the label and rows from cmbxx, while the Tag stays as the handler set
                // it.
                cbx_cmb.SelectedIndex = EDITLMOBJ.cmindex;
                lbl_cmbInfo.Text = ra.ua.G();
                foreach (CMSX cmgrpitem in EDITLMOBJ.cmbxx.Cmgrplist)
                {
                    lbl_cmbInfo.Text += cmgrpitem.id.ToString() + 客户端.StringSource.G(22888) + cmgrpitem.name;
                }
                cbx_cmb_enable.Checked = EDITLMOBJ.cmbxx.hascmb;
                chk_dcmb_enable.Checked = EDITLMOBJ.cmbxx.dcmb;
                CMB_GlobalRefresh();
                int cmb2Index = 0;
                // The second chart is found by classId; position k becomes combo index k + 1, and
                // no match leaves index 0.
                if (EDITLMOBJ.cmbxx2 != null)
                {
                    for (int i = 0; i < CMBLIST.Count; i++)
                    {
                        if (CMBLIST[i].classId == EDITLMOBJ.cmbxx2.classId)
                        {
                            cmb2Index = i + 1;
                            break;
                        }
                    }
                }
                cbx_cmb2.SelectedIndex = cmb2Index;
                dg_AttrSizeInfoList.Items.Clear();
                int cmsxindex = 1;
                foreach (CMSX cmsxitem in EDITLMOBJ.cmbxx.Cmsxlist)
                {
                    ListViewItem li = new ListViewItem();
                    li.SubItems[0].Text = cmsxindex.ToString();
                    li.SubItems.Add(cmsxitem.name);
                    if (cmsxitem.necessary)
                    {
                        li.Checked = true;
                    }
                    dg_AttrSizeInfoList.Items.Add(li);
                    cmsxindex += 1;
                }
            }

            // The packaging combos get text built from id, separator and name; btn_save_Click
            // validates their SelectedIndex, not this text.
            cbx_bzxz.Text = EDITLMOBJ.bzxx.bzxzid.ToString() + 客户端.StringSource.G(22894) + EDITLMOBJ.bzxx.bzxzmc;
            cbx_bzlx.Text = EDITLMOBJ.bzxx.bzlxid.ToString() + 客户端.StringSource.G(22900) + EDITLMOBJ.bzxx.bzlxmc;
            txt_bztpurl.Text = EDITLMOBJ.bzxx.bztpurl;
            // Two known tpbl texts select index 1 or 2; any other value leaves the combo's
            // selection unchanged.
            if (EDITLMOBJ.tpbl == 客户端.StringSource.G(22906))
            {
                cbx_PARENTTPSC.SelectedIndex = 1;
            }
            else if (EDITLMOBJ.tpbl == 客户端.StringSource.G(22914))
            {
                cbx_PARENTTPSC.SelectedIndex = 2;
            }

            dg_AttrSizeGrpList.Items.Clear();
            // The template's own GGXX objects are normalised and listed.
            foreach (GGXX ggObj in EDITLMOBJ.gg.Xgglist)
            {
                清理淘床配置值(ggObj);
                ListViewItem li = new ListViewItem();
                li.SubItems[0].Text = (dg_AttrSizeGrpList.Items.Count + 1).ToString();
                li.SubItems.Add(ggObj.sxid);
                li.SubItems.Add(ggObj.name);
                li.SubItems.Add(ggObj.type);
                li.SubItems.Add(ggObj.Zdmc);
                li.SubItems.Add(ra.ua.G());
                li.SubItems.Add(ra.ua.G());
                li.Tag = ggObj;
                dg_AttrSizeGrpList.Items.Add(li);
            }
            GGXX colorGG = null;
            if (EDITLMOBJ.gg != null)
            {
                foreach (GGXX ggObj in EDITLMOBJ.gg.Xgglist)
                {
                    if (Check淘床类目(ggObj.name))
                    {
                        colorGG = ggObj;
                        break;
                    }
                }
            }
            // The color prefix box changes only when a spec accepted by Check淘床类目 exists;
            // otherwise it keeps its earlier text.
            if (colorGG != null)
            {
                txt_colorPrefix.Text = string.IsNullOrEmpty(colorGG.ColorPrefix) ? ra.ua.Dd() : colorGG.ColorPrefix;
            }
            chk_LM_isShowModel.Checked = EDITLMOBJ.enabledModel;
            if (EDITLMOBJ.btqzwbmc != null && EDITLMOBJ.btqzwbmc.Length > 0)
            {
                try
                {
                    // A prefix name no longer on disk is missing from BTQZWBDIC; the lookup throws
                    // and the catch selects index 0.
                    cbx_btqz.SelectedIndex = BTQZWBDIC[EDITLMOBJ.btqzwbmc];
                }
                catch (Exception)
                {
                    cbx_btqz.SelectedIndex = 0;
                }
            }
            else
            {
                cbx_btqz.SelectedIndex = 0;
            }
        }

        //添加自定义规格
        private void btn_addGG_Click(object sender, EventArgs e)
        {
            // Adds the custom spec picked in cbx_PARENTPSC; the leading item at index 0 does
            // nothing.
            if (cbx_PARENTPSC.SelectedIndex <= 0)
            {
                return;
            }
            // Combo index i maps to ZDYBZSXLIST[i - 1].
            ZDYBZSX bzsx = ZDYBZSXLIST[cbx_PARENTPSC.SelectedIndex - 1];
            // The new spec has no BJCMSXD entries, so BuildWebBridgeJson exports defaults for it.
            GGXX ggObj = new GGXX();
            ggObj.name = bzsx.parentSpecName;
            ggObj.sxid = bzsx.parentSpecId;
            清理淘床配置值(ggObj);
            ListViewItem li = new ListViewItem();
            li.SubItems[0].Text = (dg_AttrSizeGrpList.Items.Count + 1).ToString();
            li.SubItems.Add(ggObj.sxid);
            li.SubItems.Add(ggObj.name);
            li.SubItems.Add(ggObj.type);
            li.SubItems.Add(ggObj.Zdmc);
            li.SubItems.Add(ra.ua.G());
            li.SubItems.Add(ra.ua.G());
            li.Tag = ggObj;
            dg_AttrSizeGrpList.Items.Add(li);
        }

        //全选/取消全选属性值
        private void btn_selectAll_Click(object sender, EventArgs e)
        {
            // The button text is the toggle state: one text ticks every value row and switches the
            // label, any other text unticks them.
            bool isChecked = false;
            if (btn_selectAll.Text == 客户端.StringSource.G(22980))
            {
                btn_selectAll.Text = 客户端.StringSource.G(22988);
                isChecked = true;
            }
            else
            {
                btn_selectAll.Text = 客户端.StringSource.G(22996);
                isChecked = false;
            }
            foreach (ListViewItem li in dg_ValueList.Items)
            {
                li.Checked = isChecked;
            }
        }

        //规格顺序反转
        private void btn_reverseGG_Click(object sender, EventArgs e)
        {
            // Reverses the spec rows by cloning, clearing and re-adding them. The number column is
            // copied as it was, so rows 1, 2, 3 read 3, 2, 1 afterwards, and btn_save_Click saves
            // them in this new order.
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ListViewItem li in dg_AttrSizeGrpList.Items)
            {
                items.Add((ListViewItem)li.Clone());
            }
            dg_AttrSizeGrpList.Items.Clear();
            items.Reverse();
            foreach (ListViewItem li in items)
            {
                dg_AttrSizeGrpList.Items.Add(li);
            }
        }

        //清空界面
        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Empties the category fields and grids; CMBLIST, the spec dictionaries and SXINFOOBJ
            // are left as they are.
            txt_cat_id.Text = ra.ua.G();
            txt_cat_name.Text = ra.ua.G();
            txt_cat_type.Text = ra.ua.G();
            dg_AttrList.Items.Clear();
            dg_ValueList.Items.Clear();
            dg_AttrSizeGrpList.Items.Clear();
            cbx_values.Items.Clear();
            lbl_cmbInfo.Text = ra.ua.G();
            // The Tag becomes text rather than a chart, which btn_save_Click's as CMB treats as no
            // chart.
            lbl_cmbInfo.Tag = ra.ua.G();
            cbx_cmb.Items.Clear();
            cbx_cmb.Text = ra.ua.G();
            dg_AttrSizeInfoList.Items.Clear();
            pnl_sizegrp.Controls.Clear();
            sizegrplst.Clear();
            // Both packaging combos go back to index 0, which btn_save_Click refuses.
            cbx_bzlx.SelectedIndex = 0;
            cbx_bzxz.SelectedIndex = 0;
            txt_bztpurl.Text = ra.ua.G();
            cbx_cmb_enable.Checked = false;
            chk_LM_isShowModel.Checked = false;
            dg_ValueList.Items.Clear();
        }

        //删除类目模板（确认）
        private void menu_delete_Click(object sender, EventArgs e)
        {
            // Acts only on a single selection; the confirmation shows the template's display name.
            if (dg_TFFALIST.SelectedItems.Count == 1)
            {
                LMInfo lmObj = dg_TFFALIST.SelectedItems[0].Tag as LMInfo;
                if (MessageBox.Show(客户端.StringSource.G(23004) + lmObj.lmbcmc, 客户端.StringSource.G(23032), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The file btn_save_Click wrote for this template.
                    File.Delete(AppPaths.Root + ra.ua.FG() + lmObj.lmbcmc + 客户端.StringSource.G(22722));
                    // ReloadTFFA reads the folder again, so the list matches the files left.
                    ReloadTFFA();
                }
            }
        }

        //显示标题前缀条数
        private void cbx_btqz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the line count of the picked prefix file; index 0 leaves the label as it is.
            if (cbx_btqz.SelectedIndex > 0)
            {
                string wbmc = cbx_btqz.Text;
                lbl_btqzCount.Text = BTQZWBLIST[wbmc].Count.ToString() + 客户端.StringSource.G(23048);
            }
        }

        //切换尺码表
        private void cbx_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the picked chart: its groups in lbl_cmbInfo, its size rows ticked when
            // necessary, and the chart itself as lbl_cmbInfo.Tag for btn_save_Click. The combo
            // index is used directly on CMBLIST, so items and list must keep the same order.
            CMB cmbObj = CMBLIST[cbx_cmb.SelectedIndex];
            // As in the fetch, hascmb can only switch the enable box on.
            if (cmbObj.hascmb)
            {
                cbx_cmb_enable.Checked = true;
            }
            lbl_cmbInfo.Text = ra.ua.G();
            lbl_cmbInfo.Tag = cmbObj;
            foreach (CMSX cmgrpitem in cmbObj.Cmgrplist)
            {
                lbl_cmbInfo.Text += cmgrpitem.id.ToString() + 客户端.StringSource.G(23054) + cmgrpitem.name;
            }
            dg_AttrSizeInfoList.Items.Clear();
            int cmsxindex = 1;
            foreach (CMSX cmsxitem in cmbObj.Cmsxlist)
            {
                ListViewItem li = new ListViewItem();
                li.SubItems[0].Text = cmsxindex.ToString();
                li.SubItems.Add(cmsxitem.name);
                if (cmsxitem.necessary)
                {
                    li.Checked = true;
                }
                dg_AttrSizeInfoList.Items.Add(li);
                cmsxindex += 1;
            }
        }

        //刷新第二尺码表下拉
        private void CMB_GlobalRefresh()
        {
            // Rebuilds cbx_cmb2 as a leading item followed by one name per CMBLIST chart and
            // selects index 0, so any earlier second chart choice is dropped.
            cbx_cmb2.Items.Clear();
            cbx_cmb2.Items.Add(ra.ua.FJ());
            foreach (CMB cmbitem in CMBLIST)
            {
                cbx_cmb2.Items.Add(GetCmbName(cmbitem));
            }
            cbx_cmb2.SelectedIndex = 0;
        }

        /// <summary>
        /// Disposes the component container that owns the context menus, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every designer control and wires the click, double-click, selection
        /// and load handlers; cbx_sxz, cbx_sxlx, btn_categoryList, btn_shopList and several panels
        /// and labels start hidden, and SwitchEditPanel is what shows cbx_sxz.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_dp = new System.Windows.Forms.Label();
            this.cbx_W_DianPuCN = new System.Windows.Forms.ComboBox();
            this.btn_register = new System.Windows.Forms.Button();
            this.txt_cat_name = new System.Windows.Forms.TextBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.lbl_cat_name = new System.Windows.Forms.Label();
            this.txt_cat_type = new System.Windows.Forms.TextBox();
            this.lbl_cat_type = new System.Windows.Forms.Label();
            this.txt_cat_id = new System.Windows.Forms.TextBox();
            this.lbl_cat_id = new System.Windows.Forms.Label();
            this.btn_categoryList = new System.Windows.Forms.Button();
            this.btn_shopList = new System.Windows.Forms.Button();
            this.lbl_LoginStatus = new System.Windows.Forms.Label();
            this.btn_classAttrList = new System.Windows.Forms.Button();
            this.cbx_sxlx = new System.Windows.Forms.ComboBox();
            this.cbx_sxz = new System.Windows.Forms.ComboBox();
            this.lbl_sxlx = new System.Windows.Forms.Label();
            this.grp_gg = new System.Windows.Forms.GroupBox();
            this.lbl_ggTip3 = new System.Windows.Forms.Label();
            this.btn_reverseGG = new System.Windows.Forms.Button();
            this.lbl_ggTitle = new System.Windows.Forms.Label();
            this.btn_addGG = new System.Windows.Forms.Button();
            this.lbl_ggTip2 = new System.Windows.Forms.Label();
            this.lbl_ggTip1 = new System.Windows.Forms.Label();
            this.dg_AttrSizeGrpList = new System.Windows.Forms.ListView();
            this.col_gg_xh = new System.Windows.Forms.ColumnHeader();
            this.col_gg_id = new System.Windows.Forms.ColumnHeader();
            this.col_gg_name = new System.Windows.Forms.ColumnHeader();
            this.col_gg_type = new System.Windows.Forms.ColumnHeader();
            this.col_gg_zdmc = new System.Windows.Forms.ColumnHeader();
            this.menu_tffa = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.cbx_PARENTPSC = new System.Windows.Forms.ComboBox();
            this.grp_cmb = new System.Windows.Forms.GroupBox();
            this.lbl_cmsx = new System.Windows.Forms.Label();
            this.lbl_cmb = new System.Windows.Forms.Label();
            this.chk_dcmb_enable = new System.Windows.Forms.CheckBox();
            this.dg_AttrSizeInfoList = new System.Windows.Forms.ListView();
            this.col_cmsx_xh = new System.Windows.Forms.ColumnHeader();
            this.col_cmsx_name = new System.Windows.Forms.ColumnHeader();
            this.cbx_cmb = new System.Windows.Forms.ComboBox();
            this.cbx_cmb2 = new System.Windows.Forms.ComboBox();
            this.txt_colorPrefix = new System.Windows.Forms.TextBox();
            this.lbl_cmb2 = new System.Windows.Forms.Label();
            this.lbl_colorPrefix = new System.Windows.Forms.Label();
            this.chk_LM_isShowModel = new System.Windows.Forms.CheckBox();
            this.cbx_cmb_enable = new System.Windows.Forms.CheckBox();
            this.lbl_cmbInfo = new System.Windows.Forms.Label();
            this.lbl_cmbTip = new System.Windows.Forms.Label();
            this.pnl_sizegrp = new System.Windows.Forms.Panel();
            this.lbl_sizegrp = new System.Windows.Forms.Label();
            this.grp_bz = new System.Windows.Forms.GroupBox();
            this.txt_bztpurl = new System.Windows.Forms.TextBox();
            this.lbl_bztpurl = new System.Windows.Forms.Label();
            this.cbx_bzlx = new System.Windows.Forms.ComboBox();
            this.lbl_bzlx = new System.Windows.Forms.Label();
            this.cbx_bzxz = new System.Windows.Forms.ComboBox();
            this.lbl_bzxz = new System.Windows.Forms.Label();
            this.dg_AttrList = new System.Windows.Forms.ListView();
            this.col_attr_xh = new System.Windows.Forms.ColumnHeader();
            this.col_attr_id = new System.Windows.Forms.ColumnHeader();
            this.col_attr_name = new System.Windows.Forms.ColumnHeader();
            this.col_attr_type = new System.Windows.Forms.ColumnHeader();
            this.col_attr_count = new System.Windows.Forms.ColumnHeader();
            this.col_attr_value = new System.Windows.Forms.ColumnHeader();
            this.menu_attr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_single = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_inputSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_custom = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_number = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_editInputType = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_editValue = new System.Windows.Forms.Panel();
            this.btn_saveValue = new System.Windows.Forms.Button();
            this.btn_selectAll = new System.Windows.Forms.Button();
            this.btn_addValue = new System.Windows.Forms.Button();
            this.lbl_unit = new System.Windows.Forms.Label();
            this.btn_clearValue = new System.Windows.Forms.Button();
            this.txt_customValue = new System.Windows.Forms.TextBox();
            this.txt_unit = new System.Windows.Forms.TextBox();
            this.lbl_inputSplit = new System.Windows.Forms.Label();
            this.pnl_valueExtra = new System.Windows.Forms.Panel();
            this.lbl_editMode = new System.Windows.Forms.Label();
            this.lbl_attrName = new System.Windows.Forms.Label();
            this.btn_valueExtra = new System.Windows.Forms.Button();
            this.cbx_values = new System.Windows.Forms.ComboBox();
            this.lbl_attrId = new System.Windows.Forms.Label();
            this.txt_inputValue = new System.Windows.Forms.TextBox();
            this.lbl_attrIdTitle = new System.Windows.Forms.Label();
            this.lbl_attrNameTitle = new System.Windows.Forms.Label();
            this.dg_ValueList = new System.Windows.Forms.ListView();
            this.col_val_xh = new System.Windows.Forms.ColumnHeader();
            this.col_val_id = new System.Windows.Forms.ColumnHeader();
            this.col_val_name = new System.Windows.Forms.ColumnHeader();
            this.col_val_input = new System.Windows.Forms.ColumnHeader();
            this.lbl_inputValueTip = new System.Windows.Forms.Label();
            this.lbl_valuesTitle = new System.Windows.Forms.Label();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_apply = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.dg_TFFALIST = new System.Windows.Forms.ListView();
            this.lbl_gdtp = new System.Windows.Forms.Label();
            this.txt_gdtplist = new System.Windows.Forms.TextBox();
            this.lbl_gdtpTip = new System.Windows.Forms.Label();
            this.col_tffa_xh = new System.Windows.Forms.ColumnHeader();
            this.col_tffa_id = new System.Windows.Forms.ColumnHeader();
            this.col_tffa_name = new System.Windows.Forms.ColumnHeader();
            this.col_tffa_count = new System.Windows.Forms.ColumnHeader();
            this.col_tffa_status = new System.Windows.Forms.ColumnHeader();
            this.col_tffa_remark = new System.Windows.Forms.ColumnHeader();
            this.lbl_attrTip = new System.Windows.Forms.Label();
            this.lbl_blank = new System.Windows.Forms.Label();
            this.lbl_btqz = new System.Windows.Forms.Label();
            this.cbx_btqz = new System.Windows.Forms.ComboBox();
            this.lbl_btqzCount = new System.Windows.Forms.Label();
            this.lbl_tpbl = new System.Windows.Forms.Label();
            this.cbx_PARENTTPSC = new System.Windows.Forms.ComboBox();
            this.lbl_tpblTip = new System.Windows.Forms.Label();
            this.grp_gg.SuspendLayout();
            this.menu_tffa.SuspendLayout();
            this.grp_cmb.SuspendLayout();
            this.grp_bz.SuspendLayout();
            this.menu_attr.SuspendLayout();
            this.pnl_editValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_dp
            // 
            this.lbl_dp.AutoSize = true;
            this.lbl_dp.Location = new System.Drawing.Point(64, 18);
            this.lbl_dp.Name = 客户端.StringSource.G(23060);
            this.lbl_dp.Size = new System.Drawing.Size(41, 12);
            this.lbl_dp.TabIndex = 10;
            this.lbl_dp.Text = 客户端.StringSource.G(23076);
            // 
            // cbx_W_DianPuCN
            // 
            this.cbx_W_DianPuCN.FormattingEnabled = true;
            this.cbx_W_DianPuCN.Location = new System.Drawing.Point(111, 15);
            this.cbx_W_DianPuCN.Name = 客户端.StringSource.G(23086);
            this.cbx_W_DianPuCN.Size = new System.Drawing.Size(349, 20);
            this.cbx_W_DianPuCN.TabIndex = 8;
            // 
            // btn_register
            // 
            this.btn_register.Location = new System.Drawing.Point(476, 12);
            this.btn_register.Name = 客户端.StringSource.G(23108);
            this.btn_register.Size = new System.Drawing.Size(100, 23);
            this.btn_register.TabIndex = 11;
            this.btn_register.Text = 客户端.StringSource.G(23126);
            this.btn_register.UseVisualStyleBackColor = true;
            this.btn_register.Click += new System.EventHandler(this.btn_register_Click);
            // 
            // txt_cat_name
            // 
            this.txt_cat_name.Location = new System.Drawing.Point(110, 71);
            this.txt_cat_name.Name = 客户端.StringSource.G(23136);
            this.txt_cat_name.Size = new System.Drawing.Size(350, 21);
            this.txt_cat_name.TabIndex = 36;
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(476, 42);
            this.btn_search.Name = 客户端.StringSource.G(23158);
            this.btn_search.Size = new System.Drawing.Size(100, 23);
            this.btn_search.TabIndex = 38;
            this.btn_search.Text = 客户端.StringSource.G(23176);
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // lbl_cat_name
            // 
            this.lbl_cat_name.AutoSize = true;
            this.lbl_cat_name.Location = new System.Drawing.Point(40, 74);
            this.lbl_cat_name.Name = 客户端.StringSource.G(23190);
            this.lbl_cat_name.Size = new System.Drawing.Size(65, 12);
            this.lbl_cat_name.TabIndex = 43;
            this.lbl_cat_name.Text = 客户端.StringSource.G(23206);
            // 
            // txt_cat_type
            // 
            this.txt_cat_type.Location = new System.Drawing.Point(353, 42);
            this.txt_cat_type.Name = 客户端.StringSource.G(23220);
            this.txt_cat_type.Size = new System.Drawing.Size(107, 21);
            this.txt_cat_type.TabIndex = 39;
            // 
            // lbl_cat_type
            // 
            this.lbl_cat_type.AutoSize = true;
            this.lbl_cat_type.Location = new System.Drawing.Point(282, 45);
            this.lbl_cat_type.Name = 客户端.StringSource.G(23242);
            this.lbl_cat_type.Size = new System.Drawing.Size(65, 12);
            this.lbl_cat_type.TabIndex = 41;
            this.lbl_cat_type.Text = 客户端.StringSource.G(23260);
            // 
            // txt_cat_id
            // 
            this.txt_cat_id.Location = new System.Drawing.Point(111, 42);
            this.txt_cat_id.Name = 客户端.StringSource.G(23278);
            this.txt_cat_id.Size = new System.Drawing.Size(148, 21);
            this.txt_cat_id.TabIndex = 40;
            // 
            // lbl_cat_id
            // 
            this.lbl_cat_id.AutoSize = true;
            this.lbl_cat_id.Location = new System.Drawing.Point(52, 45);
            this.lbl_cat_id.Name = 客户端.StringSource.G(23296);
            this.lbl_cat_id.Size = new System.Drawing.Size(53, 12);
            this.lbl_cat_id.TabIndex = 42;
            this.lbl_cat_id.Text = 客户端.StringSource.G(23312);
            // 
            // btn_categoryList
            // 
            this.btn_categoryList.Location = new System.Drawing.Point(470, 8);
            this.btn_categoryList.Name = 客户端.StringSource.G(23326);
            this.btn_categoryList.Size = new System.Drawing.Size(75, 23);
            this.btn_categoryList.TabIndex = 45;
            this.btn_categoryList.Text = 客户端.StringSource.G(23344);
            this.btn_categoryList.UseVisualStyleBackColor = true;
            this.btn_categoryList.Visible = false;
            this.btn_categoryList.Click += new System.EventHandler(this.btn_categoryList_Click);
            // 
            // btn_shopList
            // 
            this.btn_shopList.Location = new System.Drawing.Point(551, 8);
            this.btn_shopList.Name = 客户端.StringSource.G(23362);
            this.btn_shopList.Size = new System.Drawing.Size(75, 23);
            this.btn_shopList.TabIndex = 46;
            this.btn_shopList.Text = 客户端.StringSource.G(23380);
            this.btn_shopList.UseVisualStyleBackColor = true;
            this.btn_shopList.Visible = false;
            this.btn_shopList.Click += new System.EventHandler(this.btn_shopList_Click);
            // 
            // lbl_LoginStatus
            // 
            this.lbl_LoginStatus.AutoSize = true;
            this.lbl_LoginStatus.Location = new System.Drawing.Point(584, 17);
            this.lbl_LoginStatus.Name = 客户端.StringSource.G(23398);
            this.lbl_LoginStatus.Size = new System.Drawing.Size(11, 12);
            this.lbl_LoginStatus.TabIndex = 47;
            this.lbl_LoginStatus.Text = 客户端.StringSource.G(23414);
            // 
            // btn_classAttrList
            // 
            this.btn_classAttrList.Location = new System.Drawing.Point(476, 69);
            this.btn_classAttrList.Name = 客户端.StringSource.G(23420);
            this.btn_classAttrList.Size = new System.Drawing.Size(100, 23);
            this.btn_classAttrList.TabIndex = 48;
            this.btn_classAttrList.Text = 客户端.StringSource.G(23438);
            this.btn_classAttrList.UseVisualStyleBackColor = true;
            this.btn_classAttrList.Click += new System.EventHandler(this.btn_classAttrList_Click);
            // 
            // cbx_sxlx
            // 
            this.cbx_sxlx.FormattingEnabled = true;
            this.cbx_sxlx.Items.AddRange(new object[] { 客户端.StringSource.G(23456) });
            this.cbx_sxlx.Location = new System.Drawing.Point(331, 290);
            this.cbx_sxlx.Name = 客户端.StringSource.G(23470);
            this.cbx_sxlx.Size = new System.Drawing.Size(133, 20);
            this.cbx_sxlx.TabIndex = 49;
            this.cbx_sxlx.Visible = false;
            // 
            // cbx_sxz
            // 
            this.cbx_sxz.FormattingEnabled = true;
            this.cbx_sxz.Location = new System.Drawing.Point(470, 290);
            this.cbx_sxz.Name = 客户端.StringSource.G(23492);
            this.cbx_sxz.Size = new System.Drawing.Size(133, 20);
            this.cbx_sxz.TabIndex = 49;
            this.cbx_sxz.Visible = false;
            // 
            // lbl_sxlx
            // 
            this.lbl_sxlx.AutoSize = true;
            this.lbl_sxlx.Location = new System.Drawing.Point(284, 293);
            this.lbl_sxlx.Name = 客户端.StringSource.G(23514);
            this.lbl_sxlx.Size = new System.Drawing.Size(41, 12);
            this.lbl_sxlx.TabIndex = 43;
            this.lbl_sxlx.Text = 客户端.StringSource.G(23530);
            this.lbl_sxlx.Visible = false;
            // 
            // grp_gg
            // 
            this.grp_gg.Controls.Add(this.lbl_ggTip3);
            this.grp_gg.Controls.Add(this.btn_reverseGG);
            this.grp_gg.Controls.Add(this.lbl_ggTitle);
            this.grp_gg.Controls.Add(this.btn_addGG);
            this.grp_gg.Controls.Add(this.lbl_ggTip2);
            this.grp_gg.Controls.Add(this.lbl_ggTip1);
            this.grp_gg.Controls.Add(this.dg_AttrSizeGrpList);
            this.grp_gg.Controls.Add(this.cbx_PARENTPSC);
            this.grp_gg.Location = new System.Drawing.Point(27, 387);
            this.grp_gg.Name = 客户端.StringSource.G(23540);
            this.grp_gg.Size = new System.Drawing.Size(595, 160);
            this.grp_gg.TabIndex = 50;
            this.grp_gg.TabStop = false;
            this.grp_gg.Text = 客户端.StringSource.G(23562);
            // 
            // lbl_ggTip3
            // 
            this.lbl_ggTip3.AutoSize = true;
            this.lbl_ggTip3.Location = new System.Drawing.Point(329, 26);
            this.lbl_ggTip3.Name = 客户端.StringSource.G(23574);
            this.lbl_ggTip3.Size = new System.Drawing.Size(149, 12);
            this.lbl_ggTip3.TabIndex = 66;
            this.lbl_ggTip3.Text = 客户端.StringSource.G(23592);
            // 
            // btn_reverseGG
            // 
            this.btn_reverseGG.Location = new System.Drawing.Point(483, 20);
            this.btn_reverseGG.Name = 客户端.StringSource.G(23620);
            this.btn_reverseGG.Size = new System.Drawing.Size(75, 23);
            this.btn_reverseGG.TabIndex = 65;
            this.btn_reverseGG.Text = 客户端.StringSource.G(23640);
            this.btn_reverseGG.UseVisualStyleBackColor = true;
            this.btn_reverseGG.Click += new System.EventHandler(this.btn_reverseGG_Click);
            // 
            // lbl_ggTitle
            // 
            this.lbl_ggTitle.AutoSize = true;
            this.lbl_ggTitle.Location = new System.Drawing.Point(18, 23);
            this.lbl_ggTitle.Name = 客户端.StringSource.G(23652);
            this.lbl_ggTitle.Size = new System.Drawing.Size(101, 12);
            this.lbl_ggTitle.TabIndex = 64;
            this.lbl_ggTitle.Text = 客户端.StringSource.G(23670);
            // 
            // btn_addGG
            // 
            this.btn_addGG.Location = new System.Drawing.Point(248, 18);
            this.btn_addGG.Name = 客户端.StringSource.G(23690);
            this.btn_addGG.Size = new System.Drawing.Size(75, 23);
            this.btn_addGG.TabIndex = 63;
            this.btn_addGG.Text = 客户端.StringSource.G(23710);
            this.btn_addGG.UseVisualStyleBackColor = true;
            this.btn_addGG.Click += new System.EventHandler(this.btn_addGG_Click);
            // 
            // lbl_ggTip2
            // 
            this.lbl_ggTip2.AutoSize = true;
            this.lbl_ggTip2.Location = new System.Drawing.Point(260, 136);
            this.lbl_ggTip2.Name = 客户端.StringSource.G(23718);
            this.lbl_ggTip2.Size = new System.Drawing.Size(173, 12);
            this.lbl_ggTip2.TabIndex = 62;
            this.lbl_ggTip2.Text = 客户端.StringSource.G(23736);
            // 
            // lbl_ggTip1
            // 
            this.lbl_ggTip1.AutoSize = true;
            this.lbl_ggTip1.Location = new System.Drawing.Point(18, 136);
            this.lbl_ggTip1.Name = 客户端.StringSource.G(23768);
            this.lbl_ggTip1.Size = new System.Drawing.Size(233, 12);
            this.lbl_ggTip1.TabIndex = 62;
            this.lbl_ggTip1.Text = 客户端.StringSource.G(23786);
            // 
            // dg_AttrSizeGrpList
            // 
            this.dg_AttrSizeGrpList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_gg_xh,
            this.col_gg_id,
            this.col_gg_name,
            this.col_gg_type,
            this.col_gg_zdmc});
            this.dg_AttrSizeGrpList.ContextMenuStrip = this.menu_tffa;
            this.dg_AttrSizeGrpList.FullRowSelect = true;
            this.dg_AttrSizeGrpList.GridLines = true;
            this.dg_AttrSizeGrpList.HideSelection = false;
            this.dg_AttrSizeGrpList.Location = new System.Drawing.Point(25, 49);
            this.dg_AttrSizeGrpList.Name = 客户端.StringSource.G(23828);
            this.dg_AttrSizeGrpList.Size = new System.Drawing.Size(543, 84);
            this.dg_AttrSizeGrpList.TabIndex = 61;
            this.dg_AttrSizeGrpList.UseCompatibleStateImageBehavior = false;
            this.dg_AttrSizeGrpList.View = System.Windows.Forms.View.Details;
            // 
            // col_gg_xh
            // 
            this.col_gg_xh.Text = 客户端.StringSource.G(23850);
            this.col_gg_xh.Width = 45;
            // 
            // col_gg_id
            // 
            this.col_gg_id.Text = 客户端.StringSource.G(23858);
            this.col_gg_id.Width = 90;
            // 
            // col_gg_name
            // 
            this.col_gg_name.Text = 客户端.StringSource.G(23870);
            this.col_gg_name.Width = 100;
            // 
            // col_gg_type
            // 
            this.col_gg_type.Text = 客户端.StringSource.G(23882);
            // 
            // col_gg_zdmc
            // 
            this.col_gg_zdmc.Text = ra.ua.G();
            this.col_gg_zdmc.Width = 150;
            // 
            // menu_tffa
            // 
            this.menu_tffa.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_edit,
            this.menu_delete});
            this.menu_tffa.Name = 客户端.StringSource.G(23890);
            this.menu_tffa.Size = new System.Drawing.Size(125, 48);
            // 
            // menu_edit
            // 
            this.menu_edit.Name = 客户端.StringSource.G(23928);
            this.menu_edit.Size = new System.Drawing.Size(124, 22);
            this.menu_edit.Text = 客户端.StringSource.G(23974);
            this.menu_edit.Click += new System.EventHandler(this.menu_edit_Click);
            // 
            // menu_delete
            // 
            this.menu_delete.Name = 客户端.StringSource.G(23986);
            this.menu_delete.Size = new System.Drawing.Size(124, 22);
            this.menu_delete.Text = 客户端.StringSource.G(24032);
            this.menu_delete.Click += new System.EventHandler(this.menu_delete_Click);
            // 
            // cbx_PARENTPSC
            // 
            this.cbx_PARENTPSC.FormattingEnabled = true;
            this.cbx_PARENTPSC.Location = new System.Drawing.Point(125, 20);
            this.cbx_PARENTPSC.Name = 客户端.StringSource.G(24044);
            this.cbx_PARENTPSC.Size = new System.Drawing.Size(117, 20);
            this.cbx_PARENTPSC.TabIndex = 1;
            // 
            // grp_cmb
            // 
            this.grp_cmb.Controls.Add(this.lbl_cmsx);
            this.grp_cmb.Controls.Add(this.lbl_cmb);
            this.grp_cmb.Controls.Add(this.lbl_cmb2);
            this.grp_cmb.Controls.Add(this.cbx_cmb2);
            this.grp_cmb.Controls.Add(this.chk_dcmb_enable);
            this.grp_cmb.Controls.Add(this.dg_AttrSizeInfoList);
            this.grp_cmb.Controls.Add(this.cbx_cmb);
            this.grp_cmb.Controls.Add(this.chk_LM_isShowModel);
            this.grp_cmb.Controls.Add(this.cbx_cmb_enable);
            this.grp_cmb.Controls.Add(this.lbl_cmbInfo);
            this.grp_cmb.Controls.Add(this.lbl_cmbTip);
            this.grp_cmb.Location = new System.Drawing.Point(628, 365);
            this.grp_cmb.Name = 客户端.StringSource.G(24066);
            this.grp_cmb.Size = new System.Drawing.Size(652, 176);
            this.grp_cmb.TabIndex = 51;
            this.grp_cmb.TabStop = false;
            this.grp_cmb.Text = 客户端.StringSource.G(24088);
            // 
            // lbl_cmsx
            // 
            this.lbl_cmsx.AutoSize = true;
            this.lbl_cmsx.Location = new System.Drawing.Point(20, 51);
            this.lbl_cmsx.Name = 客户端.StringSource.G(24100);
            this.lbl_cmsx.Size = new System.Drawing.Size(65, 12);
            this.lbl_cmsx.TabIndex = 64;
            this.lbl_cmsx.Text = 客户端.StringSource.G(24118);
            // 
            // lbl_cmb
            // 
            this.lbl_cmb.AutoSize = true;
            this.lbl_cmb.Location = new System.Drawing.Point(20, 26);
            this.lbl_cmb.Name = 客户端.StringSource.G(24132);
            this.lbl_cmb.Size = new System.Drawing.Size(65, 12);
            this.lbl_cmb.TabIndex = 64;
            this.lbl_cmb.Text = 客户端.StringSource.G(24150);
            // 
            // chk_dcmb_enable
            // 
            this.chk_dcmb_enable.AutoSize = true;
            this.chk_dcmb_enable.Location = new System.Drawing.Point(392, 77);
            this.chk_dcmb_enable.Name = 客户端.StringSource.G(24164);
            this.chk_dcmb_enable.Size = new System.Drawing.Size(84, 16);
            this.chk_dcmb_enable.TabIndex = 63;
            this.chk_dcmb_enable.Text = 客户端.StringSource.G(24186);
            this.chk_dcmb_enable.UseVisualStyleBackColor = true;
            // 
            // dg_AttrSizeInfoList
            // 
            this.dg_AttrSizeInfoList.CheckBoxes = true;
            this.dg_AttrSizeInfoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_cmsx_xh,
            this.col_cmsx_name});
            this.dg_AttrSizeInfoList.ContextMenuStrip = this.menu_tffa;
            this.dg_AttrSizeInfoList.FullRowSelect = true;
            this.dg_AttrSizeInfoList.GridLines = true;
            this.dg_AttrSizeInfoList.HideSelection = false;
            this.dg_AttrSizeInfoList.Location = new System.Drawing.Point(91, 46);
            this.dg_AttrSizeInfoList.Name = 客户端.StringSource.G(24200);
            this.dg_AttrSizeInfoList.Size = new System.Drawing.Size(284, 124);
            this.dg_AttrSizeInfoList.TabIndex = 62;
            this.dg_AttrSizeInfoList.UseCompatibleStateImageBehavior = false;
            this.dg_AttrSizeInfoList.View = System.Windows.Forms.View.Details;
            // 
            // col_cmsx_xh
            // 
            this.col_cmsx_xh.Text = 客户端.StringSource.G(24222);
            this.col_cmsx_xh.Width = 100;
            // 
            // col_cmsx_name
            // 
            this.col_cmsx_name.Text = 客户端.StringSource.G(24234);
            this.col_cmsx_name.Width = 90;
            // 
            // cbx_cmb
            // 
            this.cbx_cmb.FormattingEnabled = true;
            this.cbx_cmb.Location = new System.Drawing.Point(91, 23);
            this.cbx_cmb.Name = 客户端.StringSource.G(24246);
            this.cbx_cmb.Size = new System.Drawing.Size(166, 20);
            this.cbx_cmb.TabIndex = 4;
            this.cbx_cmb.SelectedIndexChanged += new System.EventHandler(this.cbx_cmb_SelectedIndexChanged);
            // 
            // lbl_cmb2
            // 
            this.lbl_cmb2.AutoSize = true;
            this.lbl_cmb2.Location = new System.Drawing.Point(310, 27);
            this.lbl_cmb2.Size = new System.Drawing.Size(56, 12);
            this.lbl_cmb2.TabIndex = 70;
            this.lbl_cmb2.Text = ra.ua.Fj();
            // 
            // cbx_cmb2
            // 
            this.cbx_cmb2.FormattingEnabled = true;
            this.cbx_cmb2.Location = new System.Drawing.Point(368, 23);
            this.cbx_cmb2.Size = new System.Drawing.Size(160, 20);
            this.cbx_cmb2.TabIndex = 71;
            // 
            // chk_LM_isShowModel
            // 
            this.chk_LM_isShowModel.AutoSize = true;
            this.chk_LM_isShowModel.Location = new System.Drawing.Point(392, 108);
            this.chk_LM_isShowModel.Name = 客户端.StringSource.G(24268);
            this.chk_LM_isShowModel.Size = new System.Drawing.Size(72, 16);
            this.chk_LM_isShowModel.TabIndex = 3;
            this.chk_LM_isShowModel.Text = 客户端.StringSource.G(24290);
            this.chk_LM_isShowModel.UseVisualStyleBackColor = true;
            // 
            // cbx_cmb_enable
            // 
            this.cbx_cmb_enable.AutoSize = true;
            this.cbx_cmb_enable.Location = new System.Drawing.Point(392, 50);
            this.cbx_cmb_enable.Name = 客户端.StringSource.G(24302);
            this.cbx_cmb_enable.Size = new System.Drawing.Size(72, 16);
            this.cbx_cmb_enable.TabIndex = 2;
            this.cbx_cmb_enable.Text = 客户端.StringSource.G(24324);
            this.cbx_cmb_enable.UseVisualStyleBackColor = true;
            // 
            // lbl_cmbInfo
            // 
            this.lbl_cmbInfo.AutoSize = true;
            this.lbl_cmbInfo.Location = new System.Drawing.Point(266, 28);
            this.lbl_cmbInfo.Name = 客户端.StringSource.G(24336);
            this.lbl_cmbInfo.Size = new System.Drawing.Size(11, 12);
            this.lbl_cmbInfo.TabIndex = 0;
            this.lbl_cmbInfo.Text = 客户端.StringSource.G(24354);
            // 
            // lbl_cmbTip
            // 
            this.lbl_cmbTip.AutoSize = true;
            this.lbl_cmbTip.Location = new System.Drawing.Point(538, 133);
            this.lbl_cmbTip.Name = 客户端.StringSource.G(24360);
            this.lbl_cmbTip.Size = new System.Drawing.Size(65, 12);
            this.lbl_cmbTip.TabIndex = 0;
            this.lbl_cmbTip.Text = 客户端.StringSource.G(24378);
            this.lbl_cmbTip.Visible = false;
            // 
            // pnl_sizegrp
            // 
            this.pnl_sizegrp.Location = new System.Drawing.Point(570, 25);
            this.pnl_sizegrp.Name = 客户端.StringSource.G(24392);
            this.pnl_sizegrp.Size = new System.Drawing.Size(71, 56);
            this.pnl_sizegrp.TabIndex = 1;
            this.pnl_sizegrp.Visible = false;
            // 
            // lbl_sizegrp
            // 
            this.lbl_sizegrp.AutoSize = true;
            this.lbl_sizegrp.Location = new System.Drawing.Point(502, 34);
            this.lbl_sizegrp.Name = 客户端.StringSource.G(24408);
            this.lbl_sizegrp.Size = new System.Drawing.Size(65, 12);
            this.lbl_sizegrp.TabIndex = 0;
            this.lbl_sizegrp.Text = 客户端.StringSource.G(24426);
            this.lbl_sizegrp.Visible = false;
            // 
            // grp_bz
            // 
            this.grp_bz.Controls.Add(this.txt_bztpurl);
            this.grp_bz.Controls.Add(this.lbl_bztpurl);
            this.grp_bz.Controls.Add(this.cbx_bzlx);
            this.grp_bz.Controls.Add(this.lbl_bzlx);
            this.grp_bz.Controls.Add(this.cbx_bzxz);
            this.grp_bz.Controls.Add(this.lbl_bzxz);
            this.grp_bz.Controls.Add(this.pnl_sizegrp);
            this.grp_bz.Controls.Add(this.lbl_sizegrp);
            this.grp_bz.Location = new System.Drawing.Point(628, 547);
            this.grp_bz.Name = 客户端.StringSource.G(24440);
            this.grp_bz.Size = new System.Drawing.Size(652, 97);
            this.grp_bz.TabIndex = 52;
            this.grp_bz.TabStop = false;
            this.grp_bz.Text = 客户端.StringSource.G(24462);
            // 
            // txt_bztpurl
            // 
            this.txt_bztpurl.Location = new System.Drawing.Point(91, 48);
            this.txt_bztpurl.Multiline = true;
            this.txt_bztpurl.Name = 客户端.StringSource.G(24474);
            this.txt_bztpurl.Size = new System.Drawing.Size(422, 38);
            this.txt_bztpurl.TabIndex = 34;
            // 
            // lbl_bztpurl
            // 
            this.lbl_bztpurl.AutoSize = true;
            this.lbl_bztpurl.Location = new System.Drawing.Point(20, 52);
            this.lbl_bztpurl.Name = 客户端.StringSource.G(24492);
            this.lbl_bztpurl.Size = new System.Drawing.Size(65, 12);
            this.lbl_bztpurl.TabIndex = 33;
            this.lbl_bztpurl.Text = 客户端.StringSource.G(24508);
            // 
            // cbx_bzlx
            // 
            this.cbx_bzlx.FormattingEnabled = true;
            this.cbx_bzlx.Items.AddRange(new object[] {
            客户端.StringSource.G(24522),
            客户端.StringSource.G(24536),
            客户端.StringSource.G(24550),
            客户端.StringSource.G(24570)});
            this.cbx_bzlx.Location = new System.Drawing.Point(330, 22);
            this.cbx_bzlx.Name = 客户端.StringSource.G(24590);
            this.cbx_bzlx.Size = new System.Drawing.Size(183, 20);
            this.cbx_bzlx.TabIndex = 1;
            // 
            // lbl_bzlx
            // 
            this.lbl_bzlx.AutoSize = true;
            this.lbl_bzlx.Location = new System.Drawing.Point(283, 25);
            this.lbl_bzlx.Name = 客户端.StringSource.G(24608);
            this.lbl_bzlx.Size = new System.Drawing.Size(41, 12);
            this.lbl_bzlx.TabIndex = 0;
            this.lbl_bzlx.Text = 客户端.StringSource.G(24624);
            // 
            // cbx_bzxz
            // 
            this.cbx_bzxz.FormattingEnabled = true;
            this.cbx_bzxz.Items.AddRange(new object[] {
            客户端.StringSource.G(24634),
            客户端.StringSource.G(24648),
            客户端.StringSource.G(24662),
            客户端.StringSource.G(24676)});
            this.cbx_bzxz.Location = new System.Drawing.Point(91, 22);
            this.cbx_bzxz.Name = 客户端.StringSource.G(24690);
            this.cbx_bzxz.Size = new System.Drawing.Size(186, 20);
            this.cbx_bzxz.TabIndex = 1;
            // 
            // lbl_bzxz
            // 
            this.lbl_bzxz.AutoSize = true;
            this.lbl_bzxz.Location = new System.Drawing.Point(44, 25);
            this.lbl_bzxz.Name = 客户端.StringSource.G(24708);
            this.lbl_bzxz.Size = new System.Drawing.Size(41, 12);
            this.lbl_bzxz.TabIndex = 0;
            this.lbl_bzxz.Text = 客户端.StringSource.G(24724);
            // 
            // dg_AttrList
            // 
            this.dg_AttrList.CheckBoxes = true;
            this.dg_AttrList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_attr_xh,
            this.col_attr_id,
            this.col_attr_name,
            this.col_attr_type,
            this.col_attr_count,
            this.col_attr_value});
            this.dg_AttrList.ContextMenuStrip = this.menu_attr;
            this.dg_AttrList.FullRowSelect = true;
            this.dg_AttrList.GridLines = true;
            this.dg_AttrList.HideSelection = false;
            this.dg_AttrList.Location = new System.Drawing.Point(47, 98);
            this.dg_AttrList.Name = 客户端.StringSource.G(24734);
            this.dg_AttrList.Size = new System.Drawing.Size(548, 269);
            this.dg_AttrList.TabIndex = 53;
            this.dg_AttrList.UseCompatibleStateImageBehavior = false;
            this.dg_AttrList.View = System.Windows.Forms.View.Details;
            this.dg_AttrList.DoubleClick += new System.EventHandler(this.dg_AttrList_DoubleClick);
            // 
            // col_attr_xh
            // 
            this.col_attr_xh.Text = 客户端.StringSource.G(24756);
            this.col_attr_xh.Width = 45;
            // 
            // col_attr_id
            // 
            this.col_attr_id.Text = 客户端.StringSource.G(24764);
            this.col_attr_id.Width = 90;
            // 
            // col_attr_name
            // 
            this.col_attr_name.Text = 客户端.StringSource.G(24776);
            this.col_attr_name.Width = 100;
            // 
            // col_attr_type
            // 
            this.col_attr_type.Text = 客户端.StringSource.G(24788);
            this.col_attr_type.Width = 80;
            // 
            // col_attr_count
            // 
            this.col_attr_count.Text = 客户端.StringSource.G(24800);
            this.col_attr_count.Width = 50;
            // 
            // col_attr_value
            // 
            this.col_attr_value.Text = 客户端.StringSource.G(24808);
            this.col_attr_value.Width = 150;
            // 
            // menu_attr
            // 
            this.menu_attr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_single,
            this.menu_inputSelect,
            this.menu_custom,
            this.menu_number,
            this.menu_editInputType});
            this.menu_attr.Name = 客户端.StringSource.G(24834);
            this.menu_attr.Size = new System.Drawing.Size(134, 92);
            // 
            // menu_single
            // 
            this.menu_single.Name = 客户端.StringSource.G(24872);
            this.menu_single.Size = new System.Drawing.Size(133, 22);
            this.menu_single.Text = 客户端.StringSource.G(24914);
            this.menu_single.Click += new System.EventHandler(this.menu_single_Click);
            // 
            // menu_inputSelect
            // 
            this.menu_inputSelect.Name = 客户端.StringSource.G(24922);
            this.menu_inputSelect.Size = new System.Drawing.Size(133, 22);
            this.menu_inputSelect.Text = 客户端.StringSource.G(24968);
            this.menu_inputSelect.Click += new System.EventHandler(this.menu_inputSelect_Click);
            // 
            // menu_custom
            // 
            this.menu_custom.Name = 客户端.StringSource.G(24982);
            this.menu_custom.Size = new System.Drawing.Size(133, 22);
            this.menu_custom.Text = 客户端.StringSource.G(25024);
            this.menu_custom.Click += new System.EventHandler(this.menu_custom_Click);
            // 
            // menu_number
            // 
            this.menu_number.Name = 客户端.StringSource.G(25032);
            this.menu_number.Size = new System.Drawing.Size(133, 22);
            this.menu_number.Text = 客户端.StringSource.G(25078);
            this.menu_number.Click += new System.EventHandler(this.menu_number_Click);
            // 
            // menu_editInputType
            // 
            this.menu_editInputType.Name = ra.ua.FK();
            this.menu_editInputType.Size = new System.Drawing.Size(180, 22);
            this.menu_editInputType.Text = ra.ua.Fk();
            this.menu_editInputType.Click += new System.EventHandler(this.menu_editInputType_Click);
            // 
            // pnl_editValue
            // 
            this.pnl_editValue.Controls.Add(this.btn_saveValue);
            this.pnl_editValue.Controls.Add(this.btn_selectAll);
            this.pnl_editValue.Controls.Add(this.btn_addValue);
            this.pnl_editValue.Controls.Add(this.lbl_unit);
            this.pnl_editValue.Controls.Add(this.btn_clearValue);
            this.pnl_editValue.Controls.Add(this.txt_customValue);
            this.pnl_editValue.Controls.Add(this.txt_unit);
            this.pnl_editValue.Controls.Add(this.lbl_inputSplit);
            this.pnl_editValue.Controls.Add(this.pnl_valueExtra);
            this.pnl_editValue.Controls.Add(this.lbl_editMode);
            this.pnl_editValue.Controls.Add(this.lbl_attrName);
            this.pnl_editValue.Controls.Add(this.btn_valueExtra);
            this.pnl_editValue.Controls.Add(this.cbx_values);
            this.pnl_editValue.Controls.Add(this.lbl_attrId);
            this.pnl_editValue.Controls.Add(this.txt_inputValue);
            this.pnl_editValue.Controls.Add(this.lbl_attrIdTitle);
            this.pnl_editValue.Controls.Add(this.lbl_attrNameTitle);
            this.pnl_editValue.Controls.Add(this.btn_categoryList);
            this.pnl_editValue.Controls.Add(this.btn_shopList);
            this.pnl_editValue.Controls.Add(this.cbx_sxz);
            this.pnl_editValue.Controls.Add(this.cbx_sxlx);
            this.pnl_editValue.Controls.Add(this.dg_ValueList);
            this.pnl_editValue.Controls.Add(this.lbl_inputValueTip);
            this.pnl_editValue.Controls.Add(this.lbl_valuesTitle);
            this.pnl_editValue.Controls.Add(this.lbl_sxlx);
            this.pnl_editValue.Location = new System.Drawing.Point(628, 42);
            this.pnl_editValue.Name = 客户端.StringSource.G(25092);
            this.pnl_editValue.Size = new System.Drawing.Size(652, 320);
            this.pnl_editValue.TabIndex = 54;
            // 
            // btn_saveValue
            // 
            this.btn_saveValue.Location = new System.Drawing.Point(81, 282);
            this.btn_saveValue.Name = 客户端.StringSource.G(25108);
            this.btn_saveValue.Size = new System.Drawing.Size(101, 34);
            this.btn_saveValue.TabIndex = 56;
            this.btn_saveValue.Text = 客户端.StringSource.G(25128);
            this.btn_saveValue.UseVisualStyleBackColor = true;
            this.btn_saveValue.Click += new System.EventHandler(this.btn_saveValue_Click);
            // 
            // btn_selectAll
            // 
            this.btn_selectAll.Location = new System.Drawing.Point(180, 115);
            this.btn_selectAll.Name = 客户端.StringSource.G(25142);
            this.btn_selectAll.Size = new System.Drawing.Size(46, 23);
            this.btn_selectAll.TabIndex = 51;
            this.btn_selectAll.Text = 客户端.StringSource.G(25162);
            this.btn_selectAll.UseVisualStyleBackColor = true;
            this.btn_selectAll.Click += new System.EventHandler(this.btn_selectAll_Click);
            // 
            // btn_addValue
            // 
            this.btn_addValue.Location = new System.Drawing.Point(454, 58);
            this.btn_addValue.Name = 客户端.StringSource.G(25170);
            this.btn_addValue.Size = new System.Drawing.Size(88, 23);
            this.btn_addValue.TabIndex = 50;
            this.btn_addValue.Text = 客户端.StringSource.G(25190);
            this.btn_addValue.UseVisualStyleBackColor = true;
            this.btn_addValue.Click += new System.EventHandler(this.btn_addValue_Click);
            // 
            // lbl_unit
            // 
            this.lbl_unit.AutoSize = true;
            this.lbl_unit.Location = new System.Drawing.Point(145, 93);
            this.lbl_unit.Name = 客户端.StringSource.G(25198);
            this.lbl_unit.Size = new System.Drawing.Size(29, 12);
            this.lbl_unit.TabIndex = 47;
            this.lbl_unit.Text = 客户端.StringSource.G(25216);
            // 
            // btn_clearValue
            // 
            this.btn_clearValue.Location = new System.Drawing.Point(566, 115);
            this.btn_clearValue.Name = 客户端.StringSource.G(25224);
            this.btn_clearValue.Size = new System.Drawing.Size(75, 23);
            this.btn_clearValue.TabIndex = 49;
            this.btn_clearValue.Text = 客户端.StringSource.G(25244);
            this.btn_clearValue.UseVisualStyleBackColor = true;
            this.btn_clearValue.Visible = false;
            // 
            // txt_customValue
            // 
            this.txt_customValue.Location = new System.Drawing.Point(81, 87);
            this.txt_customValue.Name = 客户端.StringSource.G(25264);
            this.txt_customValue.Size = new System.Drawing.Size(58, 21);
            this.txt_customValue.TabIndex = 46;
            // 
            // txt_unit
            // 
            this.txt_unit.Location = new System.Drawing.Point(180, 87);
            this.txt_unit.Name = 客户端.StringSource.G(25284);
            this.txt_unit.Size = new System.Drawing.Size(60, 21);
            this.txt_unit.TabIndex = 46;
            // 
            // lbl_inputSplit
            // 
            this.lbl_inputSplit.AutoSize = true;
            this.lbl_inputSplit.Location = new System.Drawing.Point(423, 65);
            this.lbl_inputSplit.Name = 客户端.StringSource.G(25304);
            this.lbl_inputSplit.Size = new System.Drawing.Size(11, 12);
            this.lbl_inputSplit.TabIndex = 48;
            this.lbl_inputSplit.Text = 客户端.StringSource.G(25322);
            // 
            // pnl_valueExtra
            // 
            this.pnl_valueExtra.Location = new System.Drawing.Point(548, 185);
            this.pnl_valueExtra.Name = 客户端.StringSource.G(25328);
            this.pnl_valueExtra.Size = new System.Drawing.Size(78, 60);
            this.pnl_valueExtra.TabIndex = 47;
            this.pnl_valueExtra.Visible = false;
            // 
            // lbl_editMode
            // 
            this.lbl_editMode.AutoSize = true;
            this.lbl_editMode.Location = new System.Drawing.Point(303, 37);
            this.lbl_editMode.Name = 客户端.StringSource.G(25344);
            this.lbl_editMode.Size = new System.Drawing.Size(11, 12);
            this.lbl_editMode.TabIndex = 42;
            this.lbl_editMode.Text = 客户端.StringSource.G(25362);
            // 
            // lbl_attrName
            // 
            this.lbl_attrName.AutoSize = true;
            this.lbl_attrName.Location = new System.Drawing.Point(79, 37);
            this.lbl_attrName.Name = 客户端.StringSource.G(25368);
            this.lbl_attrName.Size = new System.Drawing.Size(11, 12);
            this.lbl_attrName.TabIndex = 42;
            this.lbl_attrName.Text = 客户端.StringSource.G(25384);
            // 
            // btn_valueExtra
            // 
            this.btn_valueExtra.Location = new System.Drawing.Point(548, 54);
            this.btn_valueExtra.Name = 客户端.StringSource.G(25390);
            this.btn_valueExtra.Size = new System.Drawing.Size(75, 23);
            this.btn_valueExtra.TabIndex = 35;
            this.btn_valueExtra.Text = 客户端.StringSource.G(25408);
            this.btn_valueExtra.UseVisualStyleBackColor = true;
            this.btn_valueExtra.Visible = false;
            // 
            // cbx_values
            // 
            this.cbx_values.FormattingEnabled = true;
            this.cbx_values.Location = new System.Drawing.Point(81, 61);
            this.cbx_values.Name = 客户端.StringSource.G(25416);
            this.cbx_values.Size = new System.Drawing.Size(270, 20);
            this.cbx_values.TabIndex = 33;
            // 
            // lbl_attrId
            // 
            this.lbl_attrId.AutoSize = true;
            this.lbl_attrId.Location = new System.Drawing.Point(79, 13);
            this.lbl_attrId.Name = 客户端.StringSource.G(25438);
            this.lbl_attrId.Size = new System.Drawing.Size(11, 12);
            this.lbl_attrId.TabIndex = 43;
            this.lbl_attrId.Text = 客户端.StringSource.G(25456);
            // 
            // txt_inputValue
            // 
            this.txt_inputValue.Location = new System.Drawing.Point(357, 60);
            this.txt_inputValue.Name = 客户端.StringSource.G(25462);
            this.txt_inputValue.Size = new System.Drawing.Size(60, 21);
            this.txt_inputValue.TabIndex = 34;
            // 
            // lbl_attrIdTitle
            // 
            this.lbl_attrIdTitle.AutoSize = true;
            this.lbl_attrIdTitle.Location = new System.Drawing.Point(20, 13);
            this.lbl_attrIdTitle.Name = 客户端.StringSource.G(25482);
            this.lbl_attrIdTitle.Size = new System.Drawing.Size(53, 12);
            this.lbl_attrIdTitle.TabIndex = 44;
            this.lbl_attrIdTitle.Text = 客户端.StringSource.G(25500);
            // 
            // lbl_attrNameTitle
            // 
            this.lbl_attrNameTitle.AutoSize = true;
            this.lbl_attrNameTitle.Location = new System.Drawing.Point(8, 37);
            this.lbl_attrNameTitle.Name = 客户端.StringSource.G(25514);
            this.lbl_attrNameTitle.Size = new System.Drawing.Size(65, 12);
            this.lbl_attrNameTitle.TabIndex = 45;
            this.lbl_attrNameTitle.Text = 客户端.StringSource.G(25532);
            // 
            // dg_ValueList
            // 
            this.dg_ValueList.CheckBoxes = true;
            this.dg_ValueList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_val_xh,
            this.col_val_id,
            this.col_val_name,
            this.col_val_input});
            this.dg_ValueList.FullRowSelect = true;
            this.dg_ValueList.GridLines = true;
            this.dg_ValueList.HideSelection = false;
            this.dg_ValueList.Location = new System.Drawing.Point(81, 115);
            this.dg_ValueList.Name = 客户端.StringSource.G(25546);
            this.dg_ValueList.Size = new System.Drawing.Size(461, 161);
            this.dg_ValueList.TabIndex = 32;
            this.dg_ValueList.UseCompatibleStateImageBehavior = false;
            this.dg_ValueList.View = System.Windows.Forms.View.Details;
            // 
            // col_val_xh
            // 
            this.col_val_xh.Text = 客户端.StringSource.G(25568);
            this.col_val_xh.Width = 45;
            // 
            // col_val_id
            // 
            this.col_val_id.Text = 客户端.StringSource.G(25576);
            this.col_val_id.Width = 100;
            // 
            // col_val_name
            // 
            this.col_val_name.Text = 客户端.StringSource.G(25588);
            this.col_val_name.Width = 150;
            // 
            // col_val_input
            // 
            this.col_val_input.Text = 客户端.StringSource.G(25600);
            this.col_val_input.Width = 100;
            // 
            // lbl_inputValueTip
            // 
            this.lbl_inputValueTip.AutoSize = true;
            this.lbl_inputValueTip.Location = new System.Drawing.Point(355, 93);
            this.lbl_inputValueTip.Name = 客户端.StringSource.G(25608);
            this.lbl_inputValueTip.Size = new System.Drawing.Size(107, 12);
            this.lbl_inputValueTip.TabIndex = 29;
            this.lbl_inputValueTip.Text = 客户端.StringSource.G(25626);
            // 
            // lbl_valuesTitle
            // 
            this.lbl_valuesTitle.AutoSize = true;
            this.lbl_valuesTitle.Location = new System.Drawing.Point(20, 64);
            this.lbl_valuesTitle.Name = 客户端.StringSource.G(25656);
            this.lbl_valuesTitle.Size = new System.Drawing.Size(53, 12);
            this.lbl_valuesTitle.TabIndex = 30;
            this.lbl_valuesTitle.Text = 客户端.StringSource.G(25674);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(219, 610);
            this.btn_clear.Name = 客户端.StringSource.G(25686);
            this.btn_clear.Size = new System.Drawing.Size(114, 34);
            this.btn_clear.TabIndex = 57;
            this.btn_clear.Text = 客户端.StringSource.G(25704);
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_apply
            // 
            this.btn_apply.Location = new System.Drawing.Point(508, 604);
            this.btn_apply.Name = 客户端.StringSource.G(25712);
            this.btn_apply.Size = new System.Drawing.Size(114, 34);
            this.btn_apply.TabIndex = 58;
            this.btn_apply.Text = 客户端.StringSource.G(25730);
            this.btn_apply.UseVisualStyleBackColor = true;
            this.btn_apply.Visible = false;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(84, 610);
            this.btn_save.Name = 客户端.StringSource.G(25742);
            this.btn_save.Size = new System.Drawing.Size(114, 34);
            this.btn_save.TabIndex = 59;
            this.btn_save.Text = 客户端.StringSource.G(25760);
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // dg_TFFALIST
            // 
            this.dg_TFFALIST.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_tffa_xh,
            this.col_tffa_name,
            this.col_tffa_count,
            this.col_tffa_remark});
            this.dg_TFFALIST.ContextMenuStrip = this.menu_tffa;
            this.dg_TFFALIST.FullRowSelect = true;
            this.dg_TFFALIST.GridLines = true;
            this.dg_TFFALIST.HideSelection = false;
            // 
            // lbl_gdtp
            // 
            this.lbl_gdtp.AutoSize = true;
            this.lbl_gdtp.Location = new System.Drawing.Point(47, 655);
            this.lbl_gdtp.Name = ra.ua.FL();
            this.lbl_gdtp.Text = ra.ua.Fl();
            // 
            // txt_gdtplist
            // 
            this.txt_gdtplist.Location = new System.Drawing.Point(118, 651);
            this.txt_gdtplist.Name = ra.ua.FM();
            this.txt_gdtplist.Size = new System.Drawing.Size(500, 21);
            // 
            // lbl_gdtpTip
            // 
            this.lbl_gdtpTip.AutoSize = true;
            this.lbl_gdtpTip.ForeColor = System.Drawing.Color.Gray;
            this.lbl_gdtpTip.Location = new System.Drawing.Point(628, 655);
            this.lbl_gdtpTip.Name = ra.ua.Fm();
            this.lbl_gdtpTip.Text = ra.ua.FN();
            this.dg_TFFALIST.Location = new System.Drawing.Point(29, 700);
            this.dg_TFFALIST.Name = 客户端.StringSource.G(25772);
            this.dg_TFFALIST.Size = new System.Drawing.Size(1244, 229);
            this.dg_TFFALIST.TabIndex = 60;
            this.dg_TFFALIST.UseCompatibleStateImageBehavior = false;
            this.dg_TFFALIST.View = System.Windows.Forms.View.Details;
            // 
            // col_tffa_xh
            // 
            this.col_tffa_xh.Text = 客户端.StringSource.G(25794);
            this.col_tffa_xh.Width = 45;
            // 
            // col_tffa_id
            // 
            this.col_tffa_id.Text = 客户端.StringSource.G(25802);
            this.col_tffa_id.Width = 90;
            // 
            // col_tffa_name
            // 
            this.col_tffa_name.Text = 客户端.StringSource.G(25814);
            this.col_tffa_name.Width = 413;
            // 
            // col_tffa_count
            // 
            this.col_tffa_count.Text = 客户端.StringSource.G(25826);
            this.col_tffa_count.Width = 85;
            // 
            // col_tffa_status
            // 
            this.col_tffa_status.Text = 客户端.StringSource.G(25836);
            // 
            // col_tffa_remark
            // 
            this.col_tffa_remark.Text = ra.ua.Fn();
            this.col_tffa_remark.Width = 122;
            // 
            // lbl_attrTip
            // 
            this.lbl_attrTip.AutoSize = true;
            this.lbl_attrTip.Location = new System.Drawing.Point(362, 373);
            this.lbl_attrTip.Name = 客户端.StringSource.G(25856);
            this.lbl_attrTip.Size = new System.Drawing.Size(239, 12);
            this.lbl_attrTip.TabIndex = 61;
            this.lbl_attrTip.Text = 客户端.StringSource.G(25874);
            // 
            // lbl_blank
            // 
            this.lbl_blank.AutoSize = true;
            this.lbl_blank.Location = new System.Drawing.Point(943, 36);
            this.lbl_blank.Name = 客户端.StringSource.G(25918);
            this.lbl_blank.Size = new System.Drawing.Size(0, 12);
            this.lbl_blank.TabIndex = 61;
            // 
            // lbl_btqz
            // 
            this.lbl_btqz.AutoSize = true;
            this.lbl_btqz.Location = new System.Drawing.Point(43, 587);
            this.lbl_btqz.Name = 客户端.StringSource.G(25936);
            this.lbl_btqz.Size = new System.Drawing.Size(77, 12);
            this.lbl_btqz.TabIndex = 62;
            this.lbl_btqz.Text = 客户端.StringSource.G(25954);
            // 
            // cbx_btqz
            // 
            this.cbx_btqz.FormattingEnabled = true;
            this.cbx_btqz.Location = new System.Drawing.Point(126, 584);
            this.cbx_btqz.Name = 客户端.StringSource.G(25970);
            this.cbx_btqz.Size = new System.Drawing.Size(235, 20);
            this.cbx_btqz.TabIndex = 63;
            this.cbx_btqz.SelectedIndexChanged += new System.EventHandler(this.cbx_btqz_SelectedIndexChanged);
            // 
            // lbl_btqzCount
            // 
            this.lbl_btqzCount.AutoSize = true;
            this.lbl_btqzCount.Location = new System.Drawing.Point(376, 589);
            this.lbl_btqzCount.Name = 客户端.StringSource.G(25992);
            this.lbl_btqzCount.Size = new System.Drawing.Size(11, 12);
            this.lbl_btqzCount.TabIndex = 64;
            this.lbl_btqzCount.Text = 客户端.StringSource.G(26010);
            // 
            // lbl_tpbl
            // 
            this.lbl_tpbl.AutoSize = true;
            this.lbl_tpbl.Location = new System.Drawing.Point(52, 557);
            this.lbl_tpbl.Name = 客户端.StringSource.G(26016);
            this.lbl_tpbl.Size = new System.Drawing.Size(65, 12);
            this.lbl_tpbl.TabIndex = 62;
            this.lbl_tpbl.Text = 客户端.StringSource.G(26034);
            // 
            // cbx_PARENTTPSC
            // 
            this.cbx_PARENTTPSC.FormattingEnabled = true;
            this.cbx_PARENTTPSC.Items.AddRange(new object[] {
            客户端.StringSource.G(26048),
            客户端.StringSource.G(26062),
            客户端.StringSource.G(26072)});
            this.cbx_PARENTTPSC.Location = new System.Drawing.Point(126, 554);
            this.cbx_PARENTTPSC.Name = 客户端.StringSource.G(26082);
            this.cbx_PARENTTPSC.Size = new System.Drawing.Size(235, 20);
            this.cbx_PARENTTPSC.TabIndex = 63;
            // 
            // lbl_tpblTip
            // 
            this.lbl_tpblTip.AutoSize = true;
            this.lbl_tpblTip.Location = new System.Drawing.Point(376, 559);
            this.lbl_tpblTip.Name = 客户端.StringSource.G(26104);
            this.lbl_tpblTip.Size = new System.Drawing.Size(11, 12);
            this.lbl_tpblTip.TabIndex = 64;
            this.lbl_tpblTip.Text = 客户端.StringSource.G(26122);
            // 
            // LMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1315, 945);
            this.Controls.Add(this.lbl_gdtp);
            this.Controls.Add(this.txt_gdtplist);
            this.Controls.Add(this.lbl_gdtpTip);
            this.Controls.Add(this.lbl_tpblTip);
            this.Controls.Add(this.lbl_btqzCount);
            this.Controls.Add(this.cbx_PARENTTPSC);
            this.Controls.Add(this.cbx_btqz);
            this.Controls.Add(this.lbl_tpbl);
            this.Controls.Add(this.lbl_btqz);
            this.Controls.Add(this.lbl_blank);
            this.Controls.Add(this.lbl_attrTip);
            this.Controls.Add(this.dg_TFFALIST);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_apply);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.pnl_editValue);
            this.Controls.Add(this.dg_AttrList);
            this.Controls.Add(this.grp_bz);
            this.Controls.Add(this.grp_cmb);
            this.Controls.Add(this.grp_gg);
            this.Controls.Add(this.btn_classAttrList);
            this.Controls.Add(this.lbl_LoginStatus);
            this.Controls.Add(this.lbl_cat_name);
            this.Controls.Add(this.txt_cat_type);
            this.Controls.Add(this.lbl_cat_type);
            this.Controls.Add(this.txt_cat_id);
            this.Controls.Add(this.lbl_cat_id);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.txt_cat_name);
            this.Controls.Add(this.btn_register);
            this.Controls.Add(this.lbl_dp);
            this.Controls.Add(this.cbx_W_DianPuCN);
            this.Name = 客户端.StringSource.G(26128);
            this.Text = 客户端.StringSource.G(26144);
            this.Load += new System.EventHandler(this.LMForm_Load);
            this.grp_gg.ResumeLayout(false);
            this.grp_gg.PerformLayout();
            this.menu_tffa.ResumeLayout(false);
            this.grp_cmb.ResumeLayout(false);
            this.grp_cmb.PerformLayout();
            this.grp_bz.ResumeLayout(false);
            this.grp_bz.PerformLayout();
            this.menu_attr.ResumeLayout(false);
            this.pnl_editValue.ResumeLayout(false);
            this.pnl_editValue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 把当前界面状态导出为 JSON，供网页编辑器使用。
        /// </summary>
        public string BuildWebBridgeJson()
        {
            // Exports the screen as compact JSON for the web editor: one object per attribute row,
            // one per spec row, the parent spec names, packaging, global settings and size chart
            // options; ApplyWebBridgeJson reads the same keys.
            JObject root = new JObject();

            JArray propsArr = new JArray();
            foreach (ListViewItem li in dg_AttrList.Items)
            {
                SXItem sxObj = li.Tag as SXItem;
                // Rows without an SXItem are skipped, but the index written below is still the
                // row's position in the grid.
                if (sxObj == null)
                {
                    continue;
                }
                JObject p = new JObject();
                // ApplyWebBridgeJson finds the row again by this index, so the grid must not
                // change between export and import.
                p[ra.ua.FO()] = li.Index;
                p[ra.ua.Fo()] = sxObj.nameZh ?? ra.ua.G();
                p[ra.ua.FP()] = sxObj.arrtNameId ?? ra.ua.G();
                p[ra.ua.Fp()] = sxObj.sfbx;
                p[ra.ua.FQ()] = li.Checked;
                p[ra.ua.Fq()] = sxObj.gxzs ?? ra.ua.G();
                p[ra.ua.FR()] = sxObj.inputType ?? ra.ua.G();
                p[ra.ua.Fr()] = sxObj.ShowType;
                JObject conditionObj;
                // The three condition fields are added only for attributes present in
                // BJCMSXD_COLORSYTLE.
                if (BJCMSXD_COLORSYTLE.TryGetValue(sxObj.arrtNameId ?? ra.ua.G(), out conditionObj))
                {
                    p[ra.ua.eQ()] = conditionObj[ra.ua.eQ()];
                    p[ra.ua.eq()] = conditionObj[ra.ua.eq()];
                    p[ra.ua.eR()] = conditionObj[ra.ua.eR()];
                }
                p[ra.ua.FS()] = sxObj.ValueUnit ?? ra.ua.G();
                // For inputType ra.ua.Dv() the first value's number is also exported on its own;
                // ApplyWebBridgeJson reads that field back instead of the value list.
                if (sxObj.inputType == ra.ua.Dv() && sxObj.Vllist.Count > 0)
                {
                    p[ra.ua.Fs()] = sxObj.Vllist[0].NumberInputValue ?? ra.ua.G();
                }
                JArray vlArr = new JArray();
                foreach (VL vl in sxObj.Vllist)
                {
                    JObject v = new JObject();
                    v[ra.ua.Cr()] = vl.vid;
                    v[ra.ua.FT()] = vl.value ?? ra.ua.G();
                    v[ra.ua.Ft()] = vl.Sfgx;
                    v[ra.ua.FU()] = vl.NumberInputValue ?? ra.ua.G();
                    v[ra.ua.Fu()] = vl.ColorLibIndex;
                    v[ra.ua.FV()] = vl.specId ?? ra.ua.G();
                    vlArr.Add(v);
                }
                p[ra.ua.Fv()] = vlArr;
                propsArr.Add(p);
            }
            root[ra.ua.Fd()] = propsArr;

            // Each spec row carries its own fields plus its BJCMSXD data by sxid; a spec without
            // entries gets an empty array, 0, 0 and an empty object.
            JArray ggArr = new JArray();
            foreach (ListViewItem li in dg_AttrSizeGrpList.Items)
            {
                GGXX g = li.Tag as GGXX;
                if (g == null)
                {
                    continue;
                }
                JObject gj = new JObject();
                gj[ra.ua.Fo()] = g.name ?? ra.ua.G();
                gj[ra.ua.FW()] = g.sxid ?? ra.ua.G();
                gj[ra.ua.Fw()] = g.type ?? ra.ua.G();
                gj[ra.ua.FX()] = g.Zdmc ?? ra.ua.G();
                gj[ra.ua.Fx()] = g.ColorMode;
                gj[ra.ua.FY()] = g.ColorPrefix ?? ra.ua.G();
                gj[ra.ua.Fy()] = BJCMSXD.ContainsKey(g.sxid ?? ra.ua.G()) ? BJCMSXD[g.sxid] : new JArray();
                gj[ra.ua.FF()] = BJCMSXD_INDEX.ContainsKey(g.sxid ?? ra.ua.G()) ? BJCMSXD_INDEX[g.sxid] : 0;
                gj[ra.ua.Fe()] = BJCMSXD_CONTROLTYPE.ContainsKey(g.sxid ?? ra.ua.G()) ? BJCMSXD_CONTROLTYPE[g.sxid] : 0;
                gj[ra.ua.FZ()] = BJCMSXD_STYLE.ContainsKey(g.sxid ?? ra.ua.G()) ? BJCMSXD_STYLE[g.sxid] : new JObject();
                ggArr.Add(gj);
            }
            root[ra.ua.Fz()] = ggArr;

            JArray parentPscArr = new JArray();
            // The parent spec combo items are exported as text, leading item included.
            foreach (object item in cbx_PARENTPSC.Items)
            {
                parentPscArr.Add(item == null ? ra.ua.G() : item.ToString());
            }
            root[ra.ua.fA()] = parentPscArr;

            JObject bzObj = new JObject();
            bzObj[ra.ua.fa()] = cbx_bzlx.Text ?? ra.ua.G();
            bzObj[ra.ua.fB()] = cbx_bzxz.Text ?? ra.ua.G();
            bzObj[ra.ua.fb()] = txt_bztpurl.Text ?? ra.ua.G();
            // Packaging indexes are exported so ApplyWebBridgeJson can restore the selection by
            // position.
            bzObj[ra.ua.fC()] = cbx_bzlx.SelectedIndex;
            bzObj[ra.ua.fc()] = cbx_bzxz.SelectedIndex;
            JArray bzlxArr = new JArray();
            foreach (object item in cbx_bzlx.Items)
            {
                bzlxArr.Add(item == null ? ra.ua.G() : item.ToString());
            }
            JArray bzxzArr = new JArray();
            foreach (object item in cbx_bzxz.Items)
            {
                bzxzArr.Add(item == null ? ra.ua.G() : item.ToString());
            }
            bzObj[ra.ua.fD()] = bzlxArr;
            bzObj[ra.ua.fd()] = bzxzArr;
            root[ra.ua.fE()] = bzObj;
            root[ra.ua.FE()] = GLOBAL_PROPERTY;

            JObject cmbObj = new JObject();
            JArray cmbList = new JArray();
            // Every CMBLIST chart is exported with its name, flags and size rows, followed by the
            // active index and cbx_cmb2's items and selection.
            foreach (CMB cmbitem in CMBLIST)
            {
                JObject cj = new JObject();
                cj[ra.ua.Fo()] = GetCmbName(cmbitem);
                cj[ra.ua.fe()] = cmbitem.hascmb;
                cj[ra.ua.fF()] = cmbitem.dcmb;
                JArray cmsxArr = new JArray();
                foreach (CMSX cmsxitem in cmbitem.Cmsxlist)
                {
                    JObject sj = new JObject();
                    sj[ra.ua.Fo()] = cmsxitem.name ?? ra.ua.G();
                    sj[ra.ua.ff()] = cmsxitem.necessary;
                    cmsxArr.Add(sj);
                }
                cj[ra.ua.bD()] = cmsxArr;
                cmbList.Add(cj);
            }
            cmbObj[ra.ua.fG()] = cmbList;
            cmbObj[ra.ua.fg()] = cbx_cmb.SelectedIndex;
            JArray cmb2Arr = new JArray();
            foreach (object item in cbx_cmb2.Items)
            {
                cmb2Arr.Add(item == null ? ra.ua.G() : item.ToString());
            }
            cmbObj[ra.ua.fH()] = cmb2Arr;
            cmbObj[ra.ua.fh()] = cbx_cmb2.SelectedIndex;
            cmbObj[ra.ua.fe()] = cbx_cmb_enable.Checked;
            cmbObj[ra.ua.fF()] = chk_dcmb_enable.Checked;
            cmbObj[ra.ua.fI()] = chk_LM_isShowModel.Checked;
            root[ra.ua.fi()] = cmbObj;

            // Formatting.None gives one line without indentation.
            return root.ToString(Formatting.None);
        }

        /// <summary>
        /// Reads an int from a JSON token, returning defaultValue for a missing token, a JSON null
        /// or text that int.TryParse rejects; tokens 7 or "12" give 7 or 12, while 3.5 or true give
        /// the default.
        /// </summary>
        private static int TokenToInt(JToken jsonToken, int defaultValue)
        {

            if (jsonToken == null)
            {
                return defaultValue;
            }
            if (jsonToken.Type == JTokenType.Null)
            {
                return defaultValue;
            }

            int value;

            if (!int.TryParse(jsonToken.ToString(), out value))
            {
                return defaultValue;
            }
            return value;

        }

        /// <summary>
        /// 从网页编辑器返回的 JSON 应用到界面。
        /// </summary>
        public void ApplyWebBridgeJson(string json)
        {
            // Applies the web editor's JSON to the screen and the objects behind it, section by
            // section; a missing section is skipped, and invalid JSON throws here before anything
            // changes.
            JObject root = JObject.Parse(json);

            // 属性：把网页修改的选择同步回 Tag 与列表
            JArray propsArr = root[ra.ua.Fd()] as JArray;
            if (propsArr != null)
            {
                foreach (JObject p in propsArr)
                {
                    // Rows are found by the exported index; an index outside the grid or a row
                    // without an SXItem is skipped.
                    int idx = TokenToInt(p[ra.ua.FO()], -1);
                    if (idx < 0 || idx >= dg_AttrList.Items.Count)
                    {
                        continue;
                    }
                    ListViewItem li = dg_AttrList.Items[idx];
                    SXItem sxObj = li.Tag as SXItem;
                    if (sxObj == null)
                    {
                        continue;
                    }

                    bool anyChecked = false;
                    // For inputType ra.ua.Dv() only the number field counts: it goes into the
                    // value with vid 0, which is created when missing and the number is non-empty,
                    // and that value is chosen exactly when the number is non-empty.
                    if (sxObj.inputType == ra.ua.Dv())
                    {
                        string val = p[ra.ua.Fs()] == null ? ra.ua.G() : (string)p[ra.ua.Fs()];
                        VL cusVl = null;
                        foreach (VL entry in sxObj.Vllist)
                        {
                            if (entry.vid == 0)
                            {
                                cusVl = entry;
                                break;
                            }
                        }
                        if (cusVl == null && !string.IsNullOrEmpty(val))
                        {
                            cusVl = new VL();
                            cusVl.vid = 0;
                            cusVl.value = sxObj.nameZh ?? ra.ua.G();
                            cusVl.specId = sxObj.ValueUnit ?? ra.ua.G();
                            sxObj.Vllist.Add(cusVl);
                        }
                        if (cusVl != null)
                        {
                            cusVl.NumberInputValue = val;
                            cusVl.Sfgx = !string.IsNullOrEmpty(val);
                        }
                        foreach (VL entry in sxObj.Vllist)
                        {
                            if (entry.Sfgx) anyChecked = true;
                        }
                        // The summary keeps only the last chosen value, since each one overwrites
                        // cusZs; with one chosen value it matches btn_saveValue_Click's
                        // first-value form.
                        string cusZs = ra.ua.G();
                        foreach (VL entry in sxObj.Vllist)
                        {
                            if (entry.Sfgx)
                            {
                                cusZs = entry.value;
                                if (entry.NumberInputValue != ra.ua.G())
                                {
                                    cusZs = entry.value + 客户端.StringSource.G(22232) + entry.NumberInputValue;
                                }
                            }
                        }
                        sxObj.gxzs = cusZs;
                        li.SubItems[5].Text = cusZs;
                        li.Checked = anyChecked;
                        sxObj.Sfxz = anyChecked;
                    }
                    else
                    {
                        // Other types match incoming values by vid and copy the chosen flag and
                        // number; an unknown vid is skipped, values absent from the JSON keep
                        // their flags, and anyChecked counts only values present in the JSON.
                        JArray vlArr = p[ra.ua.Fv()] as JArray;
                        if (vlArr != null)
                        {
                            foreach (JObject vl in vlArr)
                            {
                                int vid = TokenToInt(vl[ra.ua.Cr()], -1);
                                bool sfgx = vl[ra.ua.Ft()] != null && (bool)vl[ra.ua.Ft()];
                                string numIn = vl[ra.ua.FU()] == null ? ra.ua.G() : (string)vl[ra.ua.FU()];
                                VL targetVl = null;
                                foreach (VL item in sxObj.Vllist)
                                {
                                    if (item.vid == vid)
                                    {
                                        targetVl = item;
                                        break;
                                    }
                                }
                                if (targetVl == null)
                                {
                                    continue;
                                }
                                targetVl.Sfgx = sfgx;
                                targetVl.NumberInputValue = numIn;
                                if (sfgx) anyChecked = true;
                            }
                        }
                        // The summary follows btn_saveValue_Click's rule with the same separator
                        // texts.
                        string multiZs = ra.ua.G();
                        foreach (VL entry in sxObj.Vllist)
                        {
                            if (entry.Sfgx)
                            {
                                if (multiZs == ra.ua.G())
                                {
                                    multiZs = entry.value;
                                    if (entry.NumberInputValue != ra.ua.G()) multiZs = entry.value + 客户端.StringSource.G(22232) + entry.NumberInputValue;
                                }
                                else
                                {
                                    string part = 客户端.StringSource.G(22238) + entry.value;
                                    if (entry.NumberInputValue != ra.ua.G())
                                    {
                                        part = 客户端.StringSource.G(22244) + entry.value + 客户端.StringSource.G(22250) + entry.NumberInputValue;
                                    }
                                    multiZs += part;
                                }
                            }
                        }
                        sxObj.gxzs = multiZs;
                        li.SubItems[5].Text = multiZs;
                        li.Checked = anyChecked;
                        sxObj.Sfxz = anyChecked;
                    }
                }
            }

            // gg 详情行
            JArray ggArr = root[ra.ua.Fz()] as JArray;
            if (ggArr != null)
            {
                // When this section is present the spec grid is rebuilt from it alone, so rows
                // missing from the JSON disappear.
                dg_AttrSizeGrpList.Items.Clear();
                foreach (JObject ggJson in ggArr)
                {
                    GGXX ggObj = new GGXX();
                    ggObj.name = ggJson[ra.ua.Fo()] == null ? ra.ua.G() : (string)ggJson[ra.ua.Fo()];
                    ggObj.sxid = ggJson[ra.ua.FW()] == null ? ra.ua.G() : (string)ggJson[ra.ua.FW()];
                    ggObj.type = ggJson[ra.ua.Fw()] == null ? ra.ua.G() : (string)ggJson[ra.ua.Fw()];
                    ggObj.Zdmc = ggJson[ra.ua.FX()] == null ? ra.ua.G() : (string)ggJson[ra.ua.FX()];
                    // ColorMode keeps its new-object value when the field is missing or not an
                    // integer, and ColorPrefix is set only when present.
                    ggObj.ColorMode = TokenToInt(ggJson[ra.ua.Fx()], ggObj.ColorMode);
                    if (ggJson[ra.ua.FY()] != null) ggObj.ColorPrefix = (string)ggJson[ra.ua.FY()];
                    清理淘床配置值(ggObj);

                    string bgxksxbdid = ggObj.sxid ?? ra.ua.G();
                    JObject styleObj = ggJson[ra.ua.FZ()] as JObject;
                    // Specs with an id get the incoming style or an empty object; for a spec
                    // without id the entry under ra.ua.G() is removed. BJCMSXD and its index and
                    // control type maps are not changed by this import.
                    if (string.IsNullOrEmpty(bgxksxbdid))
                    {
                        BJCMSXD_STYLE.Remove(ra.ua.G());
                    }
                    else
                    {
                        BJCMSXD_STYLE[bgxksxbdid] = styleObj ?? new JObject();
                    }

                    System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem();
                    li.SubItems[0].Text = (dg_AttrSizeGrpList.Items.Count + 1).ToString();
                    li.SubItems.Add(ggObj.sxid);
                    li.SubItems.Add(ggObj.name);
                    li.SubItems.Add(ggObj.type);
                    li.SubItems.Add(ggObj.Zdmc);
                    li.SubItems.Add(ra.ua.G());
                    li.SubItems.Add(ra.ua.G());
                    li.Tag = ggObj;
                    dg_AttrSizeGrpList.Items.Add(li);
                }
            }

            // 包装信息
            JObject bzObj = root[ra.ua.fE()] as JObject;
            if (bzObj != null)
            {
                int bzlxIdx = TokenToInt(bzObj[ra.ua.fC()], -1);
                int bzxzIdx = TokenToInt(bzObj[ra.ua.fc()], -1);
                // Indexes outside a combo's items are ignored; the image address is replaced
                // whenever the section exists, with ra.ua.G() when the field is missing.
                if (bzlxIdx >= 0 && bzlxIdx < cbx_bzlx.Items.Count)
                {
                    cbx_bzlx.SelectedIndex = bzlxIdx;
                }
                if (bzxzIdx >= 0 && bzxzIdx < cbx_bzxz.Items.Count)
                {
                    cbx_bzxz.SelectedIndex = bzxzIdx;
                }
                txt_bztpurl.Text = bzObj[ra.ua.fb()] == null ? ra.ua.G() : (string)bzObj[ra.ua.fb()];
            }

            JObject globalObj = root[ra.ua.FE()] as JObject;
            if (globalObj != null)
            {
                // Missing keys fall back to the same defaults as in menu_edit_Click.
                GLOBAL_PROPERTY[ra.ua.ei()] = globalObj[ra.ua.ei()] == null ? ra.ua.eJ() : (string)globalObj[ra.ua.ei()];
                GLOBAL_PROPERTY[ra.ua.ej()] = globalObj[ra.ua.ej()] == null ? ra.ua.G() : (string)globalObj[ra.ua.ej()];
            }

            // CMB 配置
            JObject cmbObj = root[ra.ua.fi()] as JObject;
            if (cmbObj != null)
            {
                // The active chart is selected first, so cbx_cmb_SelectedIndexChanged can rebuild
                // the size rows from CMBLIST before the ticks below are applied to them.
                int activeIdx = TokenToInt(cmbObj[ra.ua.fg()], -1);
                if (activeIdx >= 0 && activeIdx < cbx_cmb.Items.Count)
                {
                    cbx_cmb.SelectedIndex = activeIdx;
                }
                JArray cmbList = cmbObj[ra.ua.fG()] as JArray;
                if (cmbList != null && activeIdx >= 0 && activeIdx < cmbList.Count)
                {
                    JObject activeCmbJson = cmbList[activeIdx] as JObject;
                    if (activeCmbJson != null && activeIdx < CMBLIST.Count)
                    {
                        if (activeCmbJson[ra.ua.fe()] != null) CMBLIST[activeIdx].hascmb = (bool)activeCmbJson[ra.ua.fe()];
                        if (activeCmbJson[ra.ua.fF()] != null) CMBLIST[activeIdx].dcmb = (bool)activeCmbJson[ra.ua.fF()];
                    }
                    JArray cmsxArr = activeCmbJson == null ? null : activeCmbJson[ra.ua.bD()] as JArray;
                    if (cmsxArr != null)
                    {
                        // Ticks are matched by position up to the shorter of the JSON list and the
                        // grid, and the same values are written to the chart's Cmsxlist.
                        for (int i = 0; i < cmsxArr.Count && i < dg_AttrSizeInfoList.Items.Count; i++)
                        {
                            JObject cmsxJson = cmsxArr[i] as JObject;
                            bool nec = cmsxJson != null && cmsxJson[ra.ua.ff()] != null && (bool)cmsxJson[ra.ua.ff()];
                            dg_AttrSizeInfoList.Items[i].Checked = nec;
                        }
                        if (activeIdx < CMBLIST.Count)
                        {
                            List<CMSX> activeCmsxList = CMBLIST[activeIdx].Cmsxlist;
                            for (int i = 0; i < cmsxArr.Count && i < activeCmsxList.Count; i++)
                            {
                                JObject cmsxJson = cmsxArr[i] as JObject;
                                if (cmsxJson != null && cmsxJson[ra.ua.ff()] != null)
                                {
                                    activeCmsxList[i].necessary = (bool)cmsxJson[ra.ua.ff()];
                                }
                            }
                        }
                    }
                }
                // The second chart selection and the three flags are applied when present; a flag
                // missing from the JSON leaves its box unchanged.
                int selIdx = TokenToInt(cmbObj[ra.ua.fh()], -1);
                if (selIdx >= 0 && selIdx < cbx_cmb2.Items.Count)
                {
                    cbx_cmb2.SelectedIndex = selIdx;
                }
                if (cmbObj[ra.ua.fe()] != null) cbx_cmb_enable.Checked = (bool)cmbObj[ra.ua.fe()];
                if (cmbObj[ra.ua.fF()] != null) chk_dcmb_enable.Checked = (bool)cmbObj[ra.ua.fF()];
                if (cmbObj[ra.ua.fI()] != null) chk_LM_isShowModel.Checked = (bool)cmbObj[ra.ua.fI()];
            }
        }

        /// <summary>
        /// Lets the web editor trigger a save with the same validation, dialogs and file write as
        /// the save button.
        /// </summary>
        public void SaveFromWeb()
        {
            btn_save_Click(null, null);
        }

        //精简界面布局
        private void ApplyCompactLayout()
        {
            // Hides the detailed panels and lays out a compact form. The extra controls are
            // created only once, guarded by btn_editBtqz being null, so repeated calls just
            // move them. Failures are logged, and the form keeps whatever layout was reached.
            try
            {
                // The detailed grids and panels are hidden, not removed, so the handlers that fill
                // them keep working and btn_save_Click still reads them.
                dg_AttrList.Visible = false;
                pnl_editValue.Visible = false;
                grp_gg.Visible = false;
                grp_cmb.Visible = false;
                grp_bz.Visible = false;
                lbl_attrTip.Visible = false;
                btn_clear.Visible = false;
                if (btn_editBtqz == null)
                {
                    btn_editBtqz = new Button();
                    btn_editBtqz.Name = ra.ua.fJ();
                    btn_editBtqz.Text = ra.ua.fj();
                    btn_editBtqz.UseVisualStyleBackColor = true;
                    btn_editBtqz.Click += new System.EventHandler(this.btn_editBtqz_Click);
                    this.Controls.Add(btn_editBtqz);
                    lbl_editorHelp = new Label();
                    lbl_editorHelp.Text = ra.ua.fK();
                    lbl_editorHelp.ForeColor = System.Drawing.SystemColors.GrayText;
                    this.Controls.Add(lbl_editorHelp);
                    lbl_btqzHelp = new Label();
                    lbl_btqzHelp.Text = ra.ua.fk();
                    lbl_btqzHelp.ForeColor = System.Drawing.SystemColors.GrayText;
                    this.Controls.Add(lbl_btqzHelp);
                    lbl_tpblHelp = new Label();
                    lbl_tpblHelp.Text = ra.ua.fL();
                    lbl_tpblHelp.ForeColor = System.Drawing.SystemColors.GrayText;
                    this.Controls.Add(lbl_tpblHelp);
                    // Other handlers test lbl_fetchStatus for null because it exists only after
                    // this runs.
                    lbl_fetchStatus = new Label();
                    lbl_fetchStatus.Text = ra.ua.G();
                    lbl_fetchStatus.ForeColor = System.Drawing.SystemColors.GrayText;
                    this.Controls.Add(lbl_fetchStatus);
                }
                // btn_openWebEditor must already exist, which LMForm_Load ensures.
                btn_openWebEditor.SetBounds(110, 110, 130, 30);
                btn_save.SetBounds(248, 110, 114, 30);
                lbl_editorHelp.SetBounds(110, 146, 520, 28);
                lbl_btqz.SetBounds(43, 194, 65, 12);
                cbx_btqz.SetBounds(112, 190, 190, 21);
                lbl_btqzCount.SetBounds(307, 195, 40, 12);
                btn_editBtqz.SetBounds(360, 187, 85, 26);
                lbl_btqzHelp.SetBounds(43, 220, 530, 12);
                lbl_tpbl.SetBounds(43, 269, 65, 12);
                cbx_PARENTTPSC.SetBounds(112, 265, 190, 21);
                lbl_tpblTip.SetBounds(307, 270, 11, 12);
                lbl_tpblHelp.SetBounds(43, 295, 530, 12);
                lbl_gdtp.SetBounds(43, 346, 60, 12);
                txt_gdtplist.SetBounds(107, 342, 520, 21);
                lbl_gdtpTip.SetBounds(107, 370, 520, 12);
                lbl_fetchStatus.SetBounds(470, 96, 300, 14);
                dg_TFFALIST.SetBounds(640, 40, 665, 390);
                // Bringing these to the front keeps them above the designer controls they overlap
                // in the new layout.
                foreach (Control ctrl in new Control[] { btn_save, btn_openWebEditor, lbl_editorHelp, lbl_btqz, cbx_btqz, lbl_btqzCount, btn_editBtqz, lbl_btqzHelp, lbl_tpbl, cbx_PARENTTPSC, lbl_tpblTip, lbl_tpblHelp, lbl_gdtp, txt_gdtplist, lbl_gdtpTip, lbl_fetchStatus, dg_TFFALIST })
                {
                    ctrl.BringToFront();
                }
                // Only the height shrinks; the width stays as InitializeComponent set it.
                this.ClientSize = new System.Drawing.Size(1315, 445);
            }
            catch (Exception ex)
            {
                AppGuard.Log(ra.ua.fl(), ex);
            }
        }

        //打开标题前缀编辑窗口
        private void btn_editBtqz_Click(object sender, EventArgs e)
        {
            // Opens the title prefix editor and reloads the prefix files afterwards, which resets
            // cbx_btqz to index 0; errors only show a message.
            try
            {
                using (BtEditForm btEditForm = new BtEditForm())
                {
                    btEditForm.ShowDialog(this);
                }
                LoadBTQZWBDICT();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ra.ua.fM() + ex.Message);
            }
        }

        //打开网页编辑器
        private void OpenWebEditor(object sender, EventArgs e)
        {
            // Opens LMWebForm with this form as its argument; the public BuildWebBridgeJson,
            // ApplyWebBridgeJson and SaveFromWeb are what it can call back. Errors only show a
            // message.
            try
            {
                using (LMWebForm webForm = new LMWebForm(this))
                {
                    webForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ra.ua.fm() + ex.Message);
            }
        }

        /// <summary>
        /// Reached from SearchLMForm's DataUpdated event, which btn_search_Click subscribes to.
        /// </summary>
        private void slmfrm_DataUpdated(DataSSLM data)
        {
            BindTableDetailInfo(data);
        }

        /// <summary>
        /// Container owning the two context menus, created in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lbl_dp;
        private ComboBox cbx_W_DianPuCN;
        private Button btn_register;
        private TextBox txt_cat_name;
        private Label lbl_gdtp;
        private TextBox txt_gdtplist;
        private Label lbl_gdtpTip;
        private Button btn_search;
        private Label lbl_cat_name;
        private TextBox txt_cat_type;
        private Label lbl_cat_type;
        private TextBox txt_cat_id;
        private Label lbl_cat_id;
        private Button btn_categoryList;
        private Button btn_shopList;
        private Label lbl_LoginStatus;
        private Button btn_classAttrList;
        /// <summary>
        /// Created in LMForm_Load, not in InitializeComponent, so it is null until the form loads.
        /// </summary>
        private Button btn_openWebEditor;
        /// <summary>
        /// Stays null until ApplyCompactLayout creates it; that null test is what keeps the extra
        /// controls from being created twice.
        /// </summary>
        private Button btn_editBtqz;
        private Label lbl_btqzHelp;
        /// <summary>
        /// Status line for the attribute fetch: gray while working and on success, red on failure.
        /// </summary>
        private Label lbl_fetchStatus;
        private Label lbl_editorHelp;
        private Label lbl_tpblHelp;
        private ComboBox cbx_sxlx;
        private ComboBox cbx_sxz;
        private Label lbl_sxlx;
        private GroupBox grp_gg;
        private GroupBox grp_cmb;
        private CheckBox cbx_cmb_enable;
        private Panel pnl_sizegrp;
        /// <summary>
        /// Its Tag holds the chart that btn_save_Click updates and saves.
        /// </summary>
        private Label lbl_cmbInfo;
        private Label lbl_sizegrp;
        private Label lbl_cmbTip;
        private GroupBox grp_bz;
        private TextBox txt_bztpurl;
        private Label lbl_bztpurl;
        private ComboBox cbx_bzlx;
        private Label lbl_bzlx;
        private ComboBox cbx_bzxz;
        private Label lbl_bzxz;
        private ListView dg_AttrList;
        private ColumnHeader col_attr_xh;
        private ColumnHeader col_attr_id;
        private ColumnHeader col_attr_name;
        private ColumnHeader col_attr_type;
        private ColumnHeader col_attr_count;
        private ColumnHeader col_attr_value;
        private Panel pnl_editValue;
        private Button btn_selectAll;
        private Button btn_addValue;
        private Label lbl_unit;
        private Button btn_clearValue;
        private TextBox txt_customValue;
        private TextBox txt_unit;
        private Label lbl_inputSplit;
        private Panel pnl_valueExtra;
        private Label lbl_editMode;
        private Label lbl_attrName;
        private Button btn_valueExtra;
        private ComboBox cbx_values;
        private Label lbl_attrId;
        private TextBox txt_inputValue;
        private Label lbl_attrIdTitle;
        private Label lbl_attrNameTitle;
        private ListView dg_ValueList;
        private ColumnHeader col_val_xh;
        private ColumnHeader col_val_id;
        private ColumnHeader col_val_name;
        private ColumnHeader col_val_input;
        private Label lbl_inputValueTip;
        private Label lbl_valuesTitle;
        private Button btn_clear;
        private Button btn_apply;
        private Button btn_save;
        private Button btn_saveValue;
        private ComboBox cbx_PARENTPSC;
        private ContextMenuStrip menu_attr;
        private ToolStripMenuItem menu_single;
        private ToolStripMenuItem menu_inputSelect;
        private ToolStripMenuItem menu_custom;
        private ToolStripMenuItem menu_number;
        private ToolStripMenuItem menu_editInputType;
        /// <summary>
        /// Saved templates, each row's Tag an LMInfo.
        /// </summary>
        private ListView dg_TFFALIST;
        private ColumnHeader col_tffa_xh;
        private ColumnHeader col_tffa_id;
        private ColumnHeader col_tffa_name;
        private ColumnHeader col_tffa_count;
        private ColumnHeader col_tffa_status;
        private ContextMenuStrip menu_tffa;
        private ToolStripMenuItem menu_edit;
        private ColumnHeader col_tffa_remark;
        private ListView dg_AttrSizeGrpList;
        private ColumnHeader col_gg_xh;
        private ColumnHeader col_gg_id;
        private ColumnHeader col_gg_name;
        private ColumnHeader col_gg_type;
        private ColumnHeader col_gg_zdmc;
        private Label lbl_ggTip1;
        private Label lbl_ggTitle;
        private Button btn_addGG;
        private CheckBox chk_LM_isShowModel;
        private Button btn_reverseGG;
        private Label lbl_ggTip2;
        private Label lbl_attrTip;
        private Label lbl_blank;
        private Label lbl_ggTip3;
        private Label lbl_btqz;
        private ComboBox cbx_btqz;
        private Label lbl_btqzCount;
        private ToolStripMenuItem menu_delete;
        private Label lbl_tpbl;
        private ComboBox cbx_PARENTTPSC;
        private Label lbl_tpblTip;
        private ComboBox cbx_cmb;
        /// <summary>
        /// Second size chart picker; index 0 is the leading item added by CMB_GlobalRefresh.
        /// </summary>
        private ComboBox cbx_cmb2;
        private TextBox txt_colorPrefix;
        private Label lbl_cmb2;
        private Label lbl_colorPrefix;
        private ListView dg_AttrSizeInfoList;
        private ColumnHeader col_cmsx_xh;
        private ColumnHeader col_cmsx_name;
        private Label lbl_cmb;
        private CheckBox chk_dcmb_enable;
        private Label lbl_cmsx;
    }
}
