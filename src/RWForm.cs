/*
 * Builds and submits publishing tasks from local files and user choices. On load it reads the
 * config, column files, shops, sites, price tiers, scheme categories, videos and electronic
 * parameters into lists and combo boxes. Most boxes keep a placeholder at index 0, so item k maps
 * to list entry k-1. Choosing a site or business type fills the shop list. Loading a category
 * builds a checkable five-level tree and caches strategy groups. Publishing splits the checked
 * strategies into per-shop slices, sends one task per shop through Manger.ADDRW and logs each
 * result in listView5, where rows can later be cancelled or refreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using Newtonsoft.Json;

namespace 客户端
{
    public class RWForm : Form
    {
        /// <summary>
        /// Set only by the User constructor; its id and account name go into every task, and it is
        /// passed to every Manger call.
        /// </summary>
        User user;
        HttpHelper helper = new HttpHelper();//HTTP帮助类
        List<LMInfo> LMList = new List<LMInfo>();//栏目列表
        List<DPinfo> dpList = new List<DPinfo>();//店铺列表
        List<ZD> zdList = new List<ZD>();//站点列表
        List<PLCM> plcmLocalList = new List<PLCM>();//本地搜索策略列表
        /// <summary>
        /// Used only as a set of category names from SchemeCategorySync; init shows a strategy
        /// subdirectory only when its name is a key here.
        /// </summary>
        Dictionary<string, string> fileMap = new Dictionary<string, string>();//策略分类名称
        List<DZCS> dzcjlist = new List<DZCS>();//电子参数列表
        /// <summary>
        /// Price tiers rebuilt from the price file by initJGJS; getJGJS hands each shop its own
        /// clone, so this instance is the template.
        /// </summary>
        JGJS jgjs = null;
        /// <summary>
        /// Holds every valid row of the video file, including rows that share a name, because
        /// getVideo must still tell them apart by shop id.
        /// </summary>
        List<Video> videoCache = new List<Video>();//视频列表
        Button button18; //打开视频窗口
        HashSet<string> businessTypeSet = new HashSet<string>();//存放所有业态
        Config config = null;//设置
        /// <summary>
        /// Filled by button80_Click with keys "root/sub/file/group" and read by createTaskEntity;
        /// it is cleared together with the tree, so keys always describe the nodes currently shown.
        /// </summary>
        Dictionary<string, List<XSp>> spCache = new Dictionary<string, List<XSp>>();//获取的搜索策略
        /// <summary>
        /// mainVideoName and subVideoName are captured when a task entity is built and read later
        /// by CheckVideoIdle and ApplyDianDianProductVideos, so an entity must be built before
        /// either of those runs.
        /// </summary>
        string mainVideoName = "";//主视频名称
        string subVideoName = "";//副视频名称

        /// <summary>
        /// 指定指定用户的发布任务窗口
        /// </summary>
        /// <param name="user"></param>
        public RWForm(User user)
        {
            // Creates the controls and wires RWForm_Load; the user must be stored before Load
            // runs, because Load reads user.zh.
            InitializeComponent();
            this.user = user;
        }
        public RWForm()
        {
            InitializeComponent();
        }
        private void RWForm_Load(object sender, EventArgs e)
        {
            // This is a static property, so it turns off the cross-thread check for every control
            // in the process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;//取消跨线程访问检查        
            // The config must exist before init, because init reads the strategy directory from
            // it.
            config = new Config(Paths.ConfigFilePath);
            this.dzt.Text = config.get("nasurl");
            this.Text = "发布任务——" + user.zh;
            init();//初始化
            // Index 0 of cbbFblx is a placeholder that validation rejects, so the user has to pick
            // a publish type before publishing.
            this.cbbFblx.SelectedIndex = 0;//发布类型
            cbbSource.SelectedIndex = 1;
            this.cbbBtcs.SelectedIndex = 0;
        }

        /// <summary>
        /// 读取Json文件到实体类中
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        private List<XSp> JsonToPLCM(string path)
        {
            // Forces a collection before the file is loaded, because strategy files can be large.
            GC.Collect();
            string[] data = File.ReadAllLines(path, Encoding.UTF8);//读取为列表，防止读取内存不够
            #region 如果只有一行，直接逆序列化，否则，拼接字符串逆序列化
            // A one-line file is taken to hold the whole JSON array.
            if (data.Length == 1)
            {
                return JsonConvert.DeserializeObject<List<XSp>>(data[0]);
            }
            else
            {
                // With several lines, each line is taken as one JSON object; they are joined with
                // commas and wrapped in brackets. For example, {"a":1} and {"a":2} on two lines
                // become [{"a":1},{"a":2}]. An empty file gives "[]", which is an empty list.
                string res = "";
                foreach (string d in data)
                {
                    if (res == "") { res = d; }
                    else
                    {
                        res = res + "," + d;
                    }
                }
                return JsonConvert.DeserializeObject<List<XSp>>("[" + res + "]");
            }
            #endregion
        }
        /// <summary>
        /// 初始化金额
        /// </summary>
        private void initJGJS()
        {
            // Every call replaces the previous tiers, so calling it again resets the price data
            // instead of adding to it.
            jgjs = new JGJS();
            jgjs.cmmc = "未命名";
            string[] data = TFFADict.Lines(Paths.jgFile);
            foreach (string line in data)
            {
                // Lines containing "开始" are header rows and are skipped.
                if (line.IndexOf("开始") == -1)
                {
                    string[] args = line.Split(',');
                    // Rows with fewer than seven comma-separated fields are ignored without any
                    // message.
                    if (args.Length >= 7)
                    {
                        // Fields 0–2 give a begin, end and price tier for Czjtxxlist, fields 3–5
                        // give one for Yf2jtxxlist, and field 6 sets ccft, so the last row with a
                        // value wins. For example, "1,10,2.5,,,,0.3" adds the tier 1–10 at 2.5 to
                        // the first list, skips the second list and sets ccft to 0.3. A
                        // non-numeric field throws FormatException, which is not caught here.
                        if (args[0] != "")
                        {
                            JGD jgd = new JGD();
                            jgd.begdb = Convert.ToInt32(args[0]);
                            jgd.enddb = Convert.ToInt32(args[1]);
                            jgd.jg = Convert.ToDouble(args[2]);
                            jgjs.Czjtxxlist.Add(jgd);
                        }
                        if (args[3] != "")
                        {
                            JGD jgd = new JGD();
                            jgd.begdb = Convert.ToInt32(args[3]);
                            jgd.enddb = Convert.ToInt32(args[4]);
                            jgd.jg = Convert.ToDouble(args[5]);
                            jgjs.Yf2jtxxlist.Add(jgd);
                        }
                        if (args[6] != "")
                        {
                            jgjs.ccft = Convert.ToDouble(args[6]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void init()
        {
            // The placeholder added next keeps LMList[i] at combo index i+1;
            // ValidateDianDianInputs and createTaskEntity depend on this offset.
            LMList = GetLMU();//获取栏目
            cbbZdm.Items.Add("请选择栏目");
            foreach (LMInfo l in LMList)
            {
                cbbZdm.Items.Add(l.lmname + "($" + l.id + ")");
            }
            cbbZdm.SelectedIndex = 0;//默认选择栏目
            loadDPU();//店铺信息
            loadZD();//站点信息
            initJGJS();
            // Dictionary.Add throws ArgumentException if the cached list repeats a name.
            foreach (string s in SchemeCategorySync.GetCached())
            {
                fileMap.Add(s, s);
            }
            // A null result becomes an empty list, so getSpecifiedElectronicParam can loop without
            // a null check.
            plcmLocalList = PlcmServer.LoadLocal() ?? new List<PLCM>();
            cbbTaskCategory.Items.Add("全部");
            string dir = config.get("策略路径");
            // Index 0 "全部" is added first, so a real category starts at index 1; button80_Click
            // refuses index 0.
            if (Directory.Exists(dir))
            {
                DirectoryInfo folder = new DirectoryInfo(dir);//获取该目录下的子目录
                foreach (DirectoryInfo subfolder in folder.GetDirectories())//遍历文件名称
                {
                    if (fileMap.ContainsKey(subfolder.Name))//已同步的策略分类
                    {
                        cbbTaskCategory.Items.Add(subfolder.Name);
                    }
                }
            }
            else
            {
                AppGuard.Log("扫描策略目录失败，目录不存在：" + dir, null);
            }
            cbbTaskCategory.SelectedIndex = 0;//默认全部类
            loadVideo();//加载视频
            // Only lines containing "电子参数名称" are parsed, split on '|'; dzcjlist[i] matches
            // cbbSMEleParam item i+1.
            string[] dzcss = TFFADict.Lines(Paths.DZCSFilePath);//判断是否为电子参数
            cbbSMEleParam.Items.Add("请选择");//添加默认值
            foreach (string l in dzcss)
            {
                if (l.IndexOf("电子参数名称") != -1)
                {
                    DZCS dzcj = new DZCS(l.Split('|'));
                    dzcjlist.Add(dzcj);
                    cbbSMEleParam.Items.Add(dzcj.dzmc);
                }
            }
            cbbSMEleParam.SelectedIndex = 0;
        }

        /// <summary>
        /// 加载视频列表，并保留原来的选择
        /// </summary>
        private void loadVideo()
        {
            // The current selections are saved by name before the boxes are cleared, so they can
            // be restored after the reload; index 0 counts as no selection.
            string large = cbbCate_Level_Large.SelectedIndex > 0 ? cbbCate_Level_Large.SelectedItem?.ToString() : null;
            string small = cbbCate_Level_Small.SelectedIndex > 0 ? cbbCate_Level_Small.SelectedItem?.ToString() : null;
            videoCache.Clear();
            cbbCate_Level_Large.Items.Clear();
            // A blank first entry is added to both boxes, so index 0 means "no video".
            cbbCate_Level_Large.Items.Add("");
            cbbCate_Level_Small.Items.Clear();
            cbbCate_Level_Small.Items.Add("");
            try
            {
                string file = AppPaths.Root + Paths.VideoFilePath;
                if (File.Exists(file))
                {
                    // Ordinal de-duplication means a name used by several shops appears once in
                    // the boxes, while every row stays in videoCache.
                    HashSet<string> names = new HashSet<string>(StringComparer.Ordinal);
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        if (line.IndexOf("") != -1)
                        {
                            // Fields are name|vid|url|shopId. The vid is required, and a missing
                            // url or shopId becomes "". For example, "A|v1" gives a video with no
                            // shop id, which getVideo can match only to a shop whose dpid is
                            // empty.
                            string[] args = line.Split('|');
                            if (args.Length >= 2 && args[1].Trim().Length != 0)
                            {
                                Video video = new Video();
                                video.name = args[0].Trim();
                                video.vid = args[1].Trim();
                                video.vurl = args.Length > 2 ? args[2].Trim() : "";
                                video.shopId = args.Length > 3 ? args[3].Trim() : "";
                                if (video.name.Length != 0)
                                {
                                    videoCache.Add(video);
                                    if (names.Add(video.name))
                                    {
                                        cbbCate_Level_Large.Items.Add(video.name);
                                        cbbCate_Level_Small.Items.Add(video.name);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // FindItemIndex returns 0 when the saved name no longer exists, so a deleted video
            // falls back to "no video".
            cbbCate_Level_Large.SelectedIndex = FindItemIndex(cbbCate_Level_Large, large);
            cbbCate_Level_Small.SelectedIndex = FindItemIndex(cbbCate_Level_Small, small);
            cbbCate_Level_Small.Enabled = true;
        }

        /// <summary>
        /// 查找下拉框中指定文字的位置，找不到返回0
        /// </summary>
        private static int FindItemIndex(ComboBox box, string text)
        {
            // The search starts at 1 so the placeholder is never matched. The comparison is
            // ordinal, and a null or empty text returns 0 at once.
            if (!string.IsNullOrEmpty(text))
            {
                for (int i = 1; i < box.Items.Count; i++)
                {
                    if (string.Equals(box.Items[i].ToString(), text, StringComparison.Ordinal))
                    {
                        return i;
                    }
                }
            }
            return 0;
        }

        private void button18_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so loadVideo runs only after it closes and picks up any video
            // edits; using disposes the dialog.
            using (VideoForm form = new VideoForm())
            {
                form.ShowDialog(this);
            }
            loadVideo();
        }

        /// <summary>
        /// 加载站点信息
        /// </summary>
        private void loadZD()
        {
            string[] data = TFFADict.Lines(Paths.ZDFilePath);
            // Placeholder at index 0, so cbbZd item k maps to zdList[k-1].
            cbbZd.Items.Add("");
            foreach (string line in data)
            {
                ZD zd = new ZD();
                zd.siteName = helper.JieQu(line, "", "");
                zd.siteIds = helper.JieQu(line, "", "");
                zdList.Add(zd);
                cbbZd.Items.Add("" + zd.siteName + "");
            }
            // If no site named "无" or with an empty name exists, a "无" site is put at zdList[0]
            // and at combo index 1, which keeps the offset. For example, sites A and B give combo
            // ["", A, B]; after the insert it is ["", 无, A, B] and zdList is [无, A, B], so index 2
            // still gives A.
            if (!zdList.Any(z => z != null && (z.siteName == "无" || z.siteName == "")))
            {
                zdList.Insert(0, new ZD() { siteName = "无", siteIds = "" });
                cbbZd.Items.Insert(1, "无");
            }
            cbbZd.SelectedIndex = 0;
        }

        /// <summary>
        /// 深拷贝栏目信息，并随机保留最多5张固定图片
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        private LMInfo DeepCopyLM(string jsonStr)
        {
            // The caller passes JSON from a serialized LMList entry, so this copy shares no
            // objects with LMList and edits to the task cannot change the stored column.
            LMInfo copy = JsonConvert.DeserializeObject<LMInfo>(jsonStr);
            if (copy?.gg?.Xgglist != null)
            {
                // Each GGXX in the copy is passed through LMForm.清理淘床配置值 before the copy is used.
                foreach (GGXX g in copy.gg.Xgglist)
                {
                    LMForm.清理淘床配置值(g);
                }
            }
            List<string> images = copy?.gdtplist;
            // A null or empty image list is set to null on the copy.
            if (images == null || images.Count == 0)
            {
                if (copy != null)
                {
                    copy.gdtplist = null;
                }
            }
            else if (images.Count > 5)
            {
                // More than five images are shuffled by random Guid keys and cut to five; five or
                // fewer stay unchanged. For example, 8 images give a random 5.
                copy.gdtplist = images.OrderBy(r => Guid.NewGuid()).Take(5).ToList();
            }

            return copy;
        }

        private void ApplyDianDianFlags(RW rw)
        {
            // Copies the title check flags, the cbbBtcs text and the radio choice; RBTKY checked
            // gives the first mode string, and otherwise, with radioButton1 as the designer
            // default, the second.
            rw.cnbt = cbTitleNeiCe.Checked;
            rw.enbt = cbTitleWaiCe.Checked;
            rw.btcscms = cbbBtcs.Text;
            rw.ztsyms = RBTKY.Checked ? "启用平台风控" : "启用自动识屏";
        }

        /// <summary>
        /// 获取店铺的价格计算
        /// </summary>
        private JGJS getJGJS(DPinfo dp)
        {
            // Returns null when no tiers are loaded. Otherwise each shop gets its own clone built
            // with its mkyf, or 0 when no shop is given, so per-shop values do not overwrite the
            // shared template.
            if (jgjs == null)
            {
                return null;
            }
            return jgjs.CloneFor(dp != null ? dp.mkyf : 0d);
        }

        /// <summary>
        /// 解析为不小于0的数字
        /// </summary>
        private static bool TryParsePositive(string text, out double value)
        {
            // value is reset first, so every false return also leaves 0.
            value = 0d;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            // Parsing uses the Windows locale, so the decimal separator follows it. Float style
            // also accepts exponents, for example "1e2" is 100. Zero is accepted; negatives, NaN and
            // infinity return false.
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                return false;
            }
            return !double.IsNaN(value) && !double.IsInfinity(value) && value >= 0d;
        }

        /// <summary>
        /// 校验发布参数
        /// </summary>
        private bool ValidateDianDianInputs(out string err)
        {
            // Checks run in a fixed order and the first failure returns; create methods repeat
            // this call so they can index lists without further checks.
            err = "";
            // The upper bound also guards the LMList[index-1] access in createTaskEntity if the
            // list and the combo ever differ in size.
            if (cbbZdm.SelectedIndex <= 0 || cbbZdm.SelectedIndex > LMList.Count)
            {
                err = "";
                return false;
            }
            if (cbbFblx.SelectedIndex <= 0)
            {
                err = "";
                return false;
            }
            if (cbbZd.SelectedIndex <= 0 || cbbZd.SelectedIndex > zdList.Count)
            {
                err = "";
                return false;
            }
            int hours;
            // Requires a selection past index 0 and text that parses as a positive integer; "24"
            // passes, "0" or non-numeric text fails. This is what makes the later
            // Convert.ToInt32(cbbSource.Text) succeed.
            if (cbbSource.SelectedIndex <= 0 || !int.TryParse(cbbSource.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out hours) || hours <= 0)
            {
                err = "";
                return false;
            }
            // The designer sets the minimum to 1, so this matters only if that minimum changes.
            if (numericUpDown2.Value < decimal.One)
            {
                err = "不能小于1个搜索策略";
                return false;
            }
            if (!cbTitleNeiCe.Checked && !cbTitleWaiCe.Checked)
            {
                err = "";
                return false;
            }
            double zlbl;
            // Blank, negative, NaN or infinite text fails; 0 passes.
            if (!TryParsePositive(textBox2.Text, out zlbl))
            {
                err = "";
                return false;
            }
            // An electronic parameter is required only when sCBECommerce is checked; the range
            // check protects the dzcjlist[index-1] access.
            if (sCBECommerce.Checked)
            {
                if (cbbSMEleParam.SelectedIndex <= 0 || cbbSMEleParam.SelectedIndex > dzcjlist.Count)
                {
                    err = "";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Wraps the shared validation with a message box, so both publish buttons report failures
        /// the same way.
        /// </summary>
        private bool checkDianDian()
        {
            string err;
            if (ValidateDianDianInputs(out err))
            {
                return true;
            }
            MessageBox.Show(err);
            return false;
        }

        /// <summary>
        /// 创建任务实体
        /// </summary>
        /// <returns></returns>
        private RW createTaskEntity()
        {
            string err;
            // Returns null instead of throwing, and callers must check for null.
            if (!ValidateDianDianInputs(out err))
            {
                return null;
            }
            // The video boxes are reloaded first, with selections restored by name, so the names
            // captured below match the current video file.
            loadVideo();//刷新视频
            // Fresh tiers are loaded so the entity starts from the current price file.
            this.initJGJS();//初始化价格
            LMInfo lmInfo = DeepCopyLM(JsonConvert.SerializeObject(LMList[cbbZdm.SelectedIndex - 1]));//深拷贝，不要直接引用栏目信息
            RW rw = new RW();
            //基础信息
            rw.uid = user.id;
            rw.uzh = user.zh;
            rw.nasurl = dzt.Text;
            rw.lm = lmInfo;
            ApplyDianDianFlags(rw);
            // The site object is the one held in zdList, not a copy.
            rw.zd = zdList[cbbZd.SelectedIndex - 1];//站点对象
            mainVideoName = cbbCate_Level_Large.SelectedIndex > 0 ? cbbCate_Level_Large.SelectedItem.ToString() : "";
            subVideoName = cbbCate_Level_Small.SelectedIndex > 0 ? cbbCate_Level_Small.SelectedItem.ToString() : "";
            // cbbTitleSimilar index 1 selects the first mode string, and any other index selects
            // the second.
            rw.xqms = cbbTitleSimilar.SelectedIndex == 1 ? "型" : "式";
            rw.fblx = cbbFblx.Text;
            // This value is overwritten at the end with the number of collected strategies.
            rw.scsl = (int)numericUpDown2.Value;
            rw.fhqx = Convert.ToInt32(cbbSource.Text);
            // The id is the user id, the local time to the second and a fixed suffix, so two
            // entities built within the same second get the same rwbh.
            rw.rwbh=rw.uid + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + "unse";
            rw.sfcmtj = cBWordDivision.Checked;//选中表示开启
            rw.sfykj = cBFrontendReply.Checked;//选中表示开启
            rw.sfdz = sCBECommerce.Checked;//选中表示开启
            if (rw.sfdz)
            {
                // A JSON round-trip copies the parameter, so setting sfdz on the task does not
                // change the entry in dzcjlist.
                rw.dzcs = JsonConvert.DeserializeObject<DZCS>(JsonConvert.SerializeObject(this.dzcjlist[this.cbbSMEleParam.SelectedIndex - 1]));
                rw.dzcs.sfdz = true;
            }
            rw.sfdpp = sCBStore.Checked;//选中表示开启
            rw.jgjs = jgjs;
            //正率变化
            double zlbl;
            // The result is ignored because validation already proved the text parses.
            TryParsePositive(textBox2.Text, out zlbl);
            rw.zlblv = zlbl;
            //搜索策略查找
            string cate_Large = "";
            string cate_Small = "";
            string cate_Params = "";
            // Walks root, directory and file nodes. cate_Large and cate_Small come from the last
            // checked file's parents, and the names of all checked files are appended to
            // cate_Params.
            foreach (TreeNode node in dZEleParameterTree.Nodes)//遍历大类
            {
                foreach (TreeNode node1 in node.Nodes)//遍历二级目录
                {
                    foreach (TreeNode node2 in node1.Nodes)//遍历小类
                    {
                        if (node2.Checked)
                        {
                            cate_Large = node.Name;
                            cate_Small = node1.Name;
                            cate_Params = cate_Params != "" ? cate_Params + "" + node2.Name : node2.Name;
                            // When a file node has group children, only checked groups are looked
                            // up with the four-part key that button80_Click builds; a file without
                            // groups uses a three-part key.
                            if (node2.Nodes.Count > 0)//有查询词分组
                            {
                                foreach (TreeNode node3 in node2.Nodes)
                                {
                                    if (node3.Checked)
                                    {
                                        string key = cate_Large + "/" + cate_Small + "/" + node2.Name + "/" + node3.Name;//获取该节点的完整路径
                                        List<XSp> val;
                                        if (spCache.TryGetValue(key, out val))
                                        {
                                            // Union drops items already present, using XSp's
                                            // default equality, so a strategy reached twice is
                                            // added once.
                                            rw.splist = rw.splist.Union(val).ToList();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                string cate_Param = node2.Name;//文件的名称（策略）
                                string key = cate_Large + "/" + cate_Small + "/" + cate_Param;
                                List<XSp> val;
                                if (spCache.TryGetValue(key, out val))
                                {
                                    rw.splist = rw.splist.Union(val).ToList();
                                }
                            }

                        }
                    }
                }
            }

            rw.xq = cate_Large + " ===> " + cate_Small + " ===>" + cate_Params + " ==> " + rw.splist.Count;
            // The task size is the number of strategies collected, not the spinner value.
            rw.scsl = rw.splist.Count;
            return rw;
        }

        /// <summary>
        /// 创建任务实体方法,与上一个方法的区别就是该方法不读取搜索策略。
        /// </summary>
        /// <returns></returns>
        private RW createTaskEntityWithoutStrategies()
        {
            string err;
            // Same as createTaskEntity but skips the strategy lookup; button17_Click fills splist,
            // scsl and xq for each shop afterwards.
            if (!ValidateDianDianInputs(out err))
            {
                return null;
            }
            loadVideo();//刷新视频
            this.initJGJS();//初始化价格
            LMInfo lmInfo = DeepCopyLM(JsonConvert.SerializeObject(LMList[cbbZdm.SelectedIndex - 1]));//深拷贝，不要直接引用栏目信息
            RW rw = new RW();
            //基础信息
            rw.uid = user.id;
            rw.uzh = user.zh;
            rw.nasurl = dzt.Text;
            rw.lm = lmInfo;
            ApplyDianDianFlags(rw);
            rw.zd = zdList[cbbZd.SelectedIndex - 1];//站点对象
            mainVideoName = cbbCate_Level_Large.SelectedIndex > 0 ? cbbCate_Level_Large.SelectedItem.ToString() : "";
            subVideoName = cbbCate_Level_Small.SelectedIndex > 0 ? cbbCate_Level_Small.SelectedItem.ToString() : "";
            rw.xqms = cbbTitleSimilar.SelectedIndex == 1 ? "型" : "式";
            rw.fblx = cbbFblx.Text;
            rw.scsl = (int)numericUpDown2.Value;
            rw.fhqx = Convert.ToInt32(cbbSource.Text);
            rw.rwbh = rw.uid + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + "unse";
            rw.sfcmtj = cBWordDivision.Checked;//选中表示开启
            rw.sfykj = cBFrontendReply.Checked;//选中表示开启
            rw.sfdz = sCBECommerce.Checked;//选中表示开启
            if (rw.sfdz)
            {
                rw.dzcs = JsonConvert.DeserializeObject<DZCS>(JsonConvert.SerializeObject(this.dzcjlist[this.cbbSMEleParam.SelectedIndex - 1]));
                rw.dzcs.sfdz = true;
            }
            rw.sfdpp = sCBStore.Checked;//选中表示开启
            rw.jgjs = jgjs;
            //正率变化
            double zlbl;
            TryParsePositive(textBox2.Text, out zlbl);
            rw.zlblv = zlbl;
            return rw;
        }
        /// <summary>
        /// 获取店铺的播出视频
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dp"></param>
        /// <returns></returns>
        private Video getVideo(string name, DPinfo dp)
        {
            // Returns null for an empty name or a null shop.
            if (string.IsNullOrEmpty(name) || dp == null) return null;
            // A video matches only on equal name, a shopId equal to the shop's dpid and a
            // non-empty vid; the first match in file order wins.
            return videoCache.FirstOrDefault(v => v.name == name && v.shopId == dp.dpid && !string.IsNullOrEmpty(v.vid));
        }

        /// <summary>
        /// 检查店铺是否缺少播出视频
        /// </summary>
        /// <param name="shops"></param>
        private String CheckVideoIdle(List<DPinfo> shops)
        {
            // An empty main or sub name means that video is not required. The names come from the
            // last task entity built, so this must run after createTaskEntity or
            // createTaskEntityWithoutStrategies.
            List<string> lackItems = new List<string>();
            foreach (DPinfo dp in shops)
            {
                if (!string.IsNullOrEmpty(mainVideoName) && getVideo(mainVideoName, dp) == null)
                {
                    lackItems.Add("店铺" + dp.dpname + "缺"+mainVideoName+"播出视频");
                }
                if (!string.IsNullOrEmpty(subVideoName) && getVideo(subVideoName, dp) == null)
                {
                    lackItems.Add("店铺" + dp.dpname + "缺"+subVideoName+"播出视频");
                }
            }
            // Returns "" when nothing is missing. For example, shops A and B with main video X,
            // where B has no X, give "视频不足店铺B缺X播出视频。".
            if (lackItems.Count == 0)
            {
                return "";
            }
            return "视频不足" + string.Join("、", lackItems) + "。";
        }
        /// <summary>
        /// 任务实体里面填充播出视频
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="dp"></param>
        private void ApplyDianDianProductVideos(RW rw, DPinfo dp)
        {
            // Overwrites both video fields for each shop, so the shared entity never keeps the
            // previous shop's videos; a missing video becomes null.
            rw.sp = getVideo(mainVideoName, dp);
            rw.msjsp = getVideo(subVideoName, dp);
        }

        /// <summary>
        /// 获取用户选中的店铺
        /// </summary>
        /// <returns></returns>
        private List<DPinfo> getCheckedShops()
        {
            // Order follows listView1, which sets which shop receives which strategy slice. The
            // Tag is the DPinfo that fillStoreList stored.
            List<DPinfo> dpinfos = new List<DPinfo>();//任务类型实体
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.Checked)
                {
                    DPinfo dpinfo = item.Tag as DPinfo;
                    dpinfos.Add(dpinfo);
                }
            }
            return dpinfos;
        }

        /// <summary>
        /// 父节点选中的时候子节点也选中
        /// 子节点选中的时候父节点也选中
        /// 子节点都不选中，父节点也不选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dZEleParameterTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Helper methods set Checked in code, which raises AfterCheck with a non-mouse action;
            // this guard keeps those changes from re-entering the handler and recursing.
            if (e.Action == TreeViewAction.ByMouse)
            {
                if (e.Node.Checked)
                {
                    // Checking a node checks all its ancestors and its whole subtree, so a checked
                    // leaf always has checked group, file, directory and root nodes, which the
                    // publish loops need.
                    setParentsChecked(e.Node); //设置节点下所有父节点选中

                    setChildsChecked(e.Node);  //设置节点下所有节点选中
                }
                else
                {
                    // Unchecking clears the subtree and then unchecks each ancestor left with no
                    // checked direct child.
                    setChildsNotChecked(e.Node);//设置节点下所有节点不选中
                    //父节点下没有被选中的节点时，父节点取消选中
                    setParentsNotChecked(e.Node);//设置节点下所有父节点不选中
                }

            }
        }

        #region 方法群
        /// <summary>
        /// 获取更改后的栏目信息
        /// </summary>
        /// <returns></returns>
        private List<LMInfo> GetLMU()
        {
            List<LMInfo> infos = new List<LMInfo>();//栏目信息列表 
            // Loads every *.lmjson file in the column folder, one LMInfo per file; a missing
            // folder throws DirectoryNotFoundException.
            DirectoryInfo dir = new DirectoryInfo(AppPaths.Root + Paths.LMFilePath);//获取路径遍历栏目目录下的所有json文件
            foreach (FileInfo fi in dir.GetFiles("*.lmjson"))
            {
                LMInfo info = JsonConvert.DeserializeObject<LMInfo>(File.ReadAllText(fi.FullName, Encoding.UTF8));
                infos.Add(info);//反序列化后添加到栏目列表
            }
            return infos;
        }
        /// <summary>
        /// 获取指定用户的店铺列表
        /// </summary>
        private void loadDPU()
        {
            // The whole file is one JSON array of shops and replaces dpList.
            string str = File.ReadAllText(AppPaths.Root + Paths.DPFilePath, Encoding.UTF8);//读取存储店铺信息的配置文件
            //反序列化后添加到店铺列表
            dpList = JsonConvert.DeserializeObject<List<DPinfo>>(str);
            foreach (DPinfo dPinfo in dpList)
            {
                // The HashSet removes repeated business types, so each one appears once after "全部"
                // at index 0.
                this.businessTypeSet.Add(dPinfo.zysp);
            }
            cbbStoreType.Items.Add("全部");
            foreach (String s in this.businessTypeSet)
            {
                cbbStoreType.Items.Add(s);
            }
            cbbStoreType.SelectedIndex = 0;
        }
        /// <summary>
        /// 按业态筛选店铺
        /// </summary>
        private List<DPinfo> ScreenByBusiness(string business)
        {
            // An empty string means all shops and returns dpList itself; otherwise an exact match
            // on zysp builds a new list.
            if (business.Length > 0)
            {
                return dpList.Where(d => d.zysp == business).ToList();
            }
            return dpList;
        }
        /// <summary>
        /// 把店铺显示到列表中
        /// </summary>
        private void fillStoreList(List<DPinfo> list, ZD zd)
        {
            // Row numbers come from the current item count, so they run 1, 2, 3… after the clear.
            listView1.Items.Clear();
            foreach (DPinfo dp in list)
            {
                ListViewItem item = new ListViewItem();
                item.SubItems[0].Text = (listView1.Items.Count + 1).ToString() + "";
                item.SubItems.Add(dp.dpname + "" + dp.id.ToString() + "");
                // The site parameters are stored on the shared DPinfo object, so they remain
                // attached to the shop after the list is redrawn.
                dp.dPCS = getDPCS(dp, zd);
                // With parameters, four columns show ck, yfmb, mt and pp names, blank where a part
                // is null.
                if (dp.dPCS != null)
                {
                    if (dp.dPCS.ck != null)
                    {
                        item.SubItems.Add(dp.dPCS.ck.name);
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }
                    if (dp.dPCS.yfmb != null)
                    {
                        item.SubItems.Add(dp.dPCS.yfmb.templateName);
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }
                    if (dp.dPCS.mt != null)
                    {
                        item.SubItems.Add(dp.dPCS.mt.ModelName);
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }
                    if (dp.dPCS.pp != null)
                    {
                        item.SubItems.Add(dp.dPCS.pp.ppmc);
                    }
                    else
                    {
                        item.SubItems.Add("");
                    }
                }
                else
                {
                    // A shop with no parameter file for this site gets blank cells and red text.
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.ForeColor = Color.Red;
                }
                item.SubItems.Add("");
                // The Tag links the row to its shop for getCheckedShops and the copy menu items.
                item.Tag = dp;
                listView1.Items.Add(item);
            }
        }
        /// <summary>
        /// 获取当前选中站点的站点参数 返回一个站点对象
        /// </summary>
        /// <param name="dp">打留同通店铺对象</param>
        /// <param name="zd">站点信息对象</param>
        /// <returns></returns>
        private DPCS getDPCS(DPinfo dp, ZD zd)
        {
            DPCS dpcs = null;
            //存储当前配置文件的位置+店铺的名称
            string siteName = zd == null ? "无" : (string.IsNullOrEmpty(zd.siteIds) ? (string.IsNullOrEmpty(zd.siteName) ? "无" : zd.siteName) : zd.siteIds);
                 string path = AppPaths.Root + Paths.dpcsFilePath + dp.dpid + "_" + siteName + ".dpjson";
            if (File.Exists(path))
            {
                // Only the first line is parsed, so the whole object must be on line one; a
                // missing file returns null.
                dpcs = JsonConvert.DeserializeObject<DPCS>(File.ReadAllLines(path, Encoding.UTF8)[0]);
            }
            return dpcs;

        }
        #endregion

        /// <summary>
        /// 选中所有父节点
        /// </summary>
        /// <param name="treeNode"></param>
        private void setParentsChecked(TreeNode treeNode)
        {
            // The loop ends at the root or at the first ancestor that is already checked.
            for (TreeNode node = treeNode.Parent; node != null && !node.Checked; node = node.Parent)
            {
                node.Checked = true;
            }
        }
        /// <summary>
        /// 选中所有子节点
        /// </summary>
        /// <param name="treeNode"></param>
        private void setChildsChecked(TreeNode treeNode)
        {
            // Recurses depth-first over the whole subtree; each assignment raises AfterCheck,
            // which the mouse-only guard ignores.
            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node != null)
                {
                    node.Checked = true;
                    setChildsChecked(node);
                }
            }
        }

        /// <summary>
        /// Looks only at direct children, not deeper descendants.
        /// </summary>
        private Boolean isAllChildNotChecked(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node != null)
                {
                    if (node.Checked)
                        return false;
                }
            }
            return true;
        }

        private void dZEleParameterTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// 改变同一个父节点下的子节点的选中状态
        /// </summary>
        /// <param name="treeNode"></param>
        private void setChildsNotChecked(TreeNode treeNode)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node != null)
                {
                    node.Checked = false;
                    setChildsNotChecked(node);
                }
            }
        }
        /// <summary>
        /// 取消父节点选中
        /// </summary>
        /// <param name="treeNode"></param>
        private void setParentsNotChecked(TreeNode treeNode)
        {
            // Climbs one level per call and stops at the first parent that still has a checked
            // direct child. For example, unchecking the only checked leaf in a group unchecks the
            // group, then its file if no other group is checked, and so on upward.
            if (treeNode.Parent != null && isAllChildNotChecked(treeNode.Parent))
            {
                //再判断它是否还有自己的父节点
                treeNode.Parent.Checked = false;
                setParentsNotChecked(treeNode.Parent);
            }
        }

        private void cbbTitleSimilar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only re-enables the sub video box.
            if (cbbCate_Level_Small != null)
            {
                cbbCate_Level_Small.Enabled = true;
            }
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // Prices are loaded here for the checks, and createTaskEntityWithoutStrategies reloads them again
            // before the entity is built.
            this.initJGJS(); //加载数据
            // Shared validation runs first, and the checks below then give more specific messages
            // for the same fields.
            if (!checkDianDian())
            {
                return;
            }

            if (cbbZdm.SelectedIndex == 0)
            {
                MessageBox.Show("请选择任务栏目");
                return;
            }
            if (cbbFblx.SelectedIndex == 0)
            {
                MessageBox.Show("请选择飞机类型");
                return;
            }
            // The checked shops, in list order, decide which shop receives each slice.
            List<DPinfo> shops = getCheckedShops();
            if (shops.Count == 0)
            {
                MessageBox.Show("请选择要发布的飞机");
                return;
            }
            if (!cbTitleNeiCe.Checked && !cbTitleWaiCe.Checked)
            {
                MessageBox.Show("请选择内部触发条件");
                return;
            }
            if (textBox2.Text == String.Empty)
            {
                MessageBox.Show("请填写正率变化，没有写0");
                return;
            }
            try
            {
                Convert.ToDouble(textBox2.Text);
            }
            catch
            {
                MessageBox.Show("正率变化数值非法");
                return;
            }
            if (sCBECommerce.Checked && cbbSMEleParam.SelectedIndex == 0)
            {
                MessageBox.Show("请选择电子参数，先添加");
                return;
            }
            string cate_Large = "";
            string cate_small = "";
            string cate_Params = "";

            //汇总搜索策略信息
            int rootCount = 0;
            int subCount = 0;
            int size = (int)numericUpDown2.Value;//每个任务的查询词条数
            List<XSp> xq = new List<XSp>();
            // Collects checked leaves in tree order through checked file and group nodes; each
            // leaf's Tag holds the XSp that button80_Click stored.
            foreach (TreeNode node in dZEleParameterTree.Nodes)
            {
                if (node.Checked) rootCount++;
                foreach (TreeNode node1 in node.Nodes)
                {
                    if (node1.Checked) subCount++;
                    foreach (TreeNode node2 in node1.Nodes)
                    {

                        if (node2.Checked)//搜索树中选中的策略文件
                        {
                            cate_Large = node.Name;
                            cate_small = node1.Name;
                            cate_Params = cate_Params != "" ? cate_Params + "" + node2.Name : node2.Name;
                            foreach (TreeNode node3 in node2.Nodes)//查询词分组
                            {
                                if (node3.Checked)
                                {
                                    foreach (TreeNode node4 in node3.Nodes)//搜索树中最终选中节点
                                    {
                                        if (node4.Checked)
                                        {
                                            xq.Add(node4.Tag as XSp);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            //计算一下可以添加的任务数
            int taskcount = 0;
            // Ceiling division: 23 strategies at 5 per task give 4 full tasks plus a remainder of
            // 3, so 5 tasks.
            taskcount = xq.Count / size;
            if (xq.Count % size > 0)
            {
                taskcount++;
            }
            // Exactly one root and one directory must be checked, because the electronic parameter
            // is looked up by the single directory name.
            if (rootCount != 1)
            {
                MessageBox.Show("一级目录不止一个，请选择一个一级目录");
                return;
            }
            if (subCount != 1)
            {
                MessageBox.Show("二级目录选中不止一个，请选择一个二级目录");
                return;
            }

            //创建电子参数
            PLCM plcm = null;

            plcm = getSpecifiedElectronicParam(cate_small);

            String confirmText = "需要" + xq.Count.ToString() + "条搜索策略~每个任务" + size.ToString() + "条查询词共需要" + taskcount.ToString() + "个任务~实限量" + shops.Count.ToString() + "个,共需要视频(";
            // One entity is built for all shops and is changed inside the loop for each shop;
            // building it also captures the video names that CheckVideoIdle needs.
            var rw = createTaskEntityWithoutStrategies();
            if (rw == null)
            {
                return;
            }
            rw.plcm = plcm;

            #region 判空
            if (rw.plcm == null)
            {
                MessageBox.Show("没有找到电子参数" + cate_small);
                return;
            }
            // When the column sets an image ratio, it must equal the electronic parameter's ratio;
            // an empty column ratio skips the check.
            if (rw.lm.tpbl.Length > 0 && rw.lm.tpbl != rw.plcm.bl)
            {
                MessageBox.Show("电子参数:" + rw.plcm.cpmc + "的图片比例与栏目的图片比例不一致。");
                return;
            }
            #endregion

            // Tasks are capped at the number of checked shops, so strategies past shops × size are
            // not sent. For example, 23 strategies, size 5 and 3 shops give 3 tasks covering the
            // first 15.
            if (shops.Count < taskcount)
            {
                taskcount = shops.Count;
            }

            #region 判断店铺中有无组织数据
            DPinfo dp = null;
            // Only the shops that will receive a task are checked for an empty dpid; the loop
            // stops at the first one found.
            for (int i = 0; i < taskcount && dp == null; i++)
            {
                if (shops[i].dpid == null || shops[i].dpid.Trim().Length == 0)
                {
                    dp = shops[i];
                }
            }

            if (dp != null)
            {
                MessageBox.Show("店铺" + dp.dpname + "ID为空，请到店铺设置中编辑该店铺信息");
                return;
            }
            #endregion

            #region 检测播出视频存不存在
            // Missing videos do not block publishing; they are added to the confirmation text so
            // the user can decline.
            String msg = CheckVideoIdle(shops.Take(taskcount).ToList());

            if (msg.Length > 0)
            {
                confirmText = confirmText + msg;
            }
            #endregion

            #region

            if (MessageBox.Show(confirmText, "任务信息", MessageBoxButtons.YesNo) == DialogResult.Yes)//选择实际发布任务数
            {
                for (int i = 0; i < taskcount; i++)//循环指定次数
                {
                    DPinfo shop = shops[i];//当前店铺
                    // Slice i covers indexes i*size up to, but not including, min((i+1)*size,
                    // count). For example, i=4 with 23 strategies and size 5 gives 20–22.
                    int start = i * size; //初始索引
                    int end = (i + 1) * size; //最大索引
                    if (end > xq.Count)
                    {
                        end = xq.Count;
                    }
                    List<XSp> slice = new List<XSp>();
                    for (int j = start; j < end; j++)
                    {
                        slice.Add(xq[j]);
                    }
                    // Every per-shop field is reassigned before GetBT and the submit, so nothing
                    // from the previous shop stays on the reused entity.
                    ApplyDianDianProductVideos(rw, shop);
                    rw.fbdp = shop;
                    rw.jgjs = getJGJS(shop);
                    rw.splist = slice;
                    rw.xq = cate_Large + " ===> " + cate_small + " ===>" + cate_Params + " ==> " + rw.splist.Count;
                    rw.scsl = slice.Count;
                    rw.GetBT();
                    //数据保存到服务端，并获取到了服务端的响应
                    Msg res = Manger.ADDRW(rw, user);
                    // The pause runs on the UI thread, so the form stops responding for two
                    // seconds after each submit.
                    System.Threading.Thread.Sleep(2000);
                    // Success is decided only by this exact status string; any other value is
                    // logged as a failure row.
                    if (res.zt == "发布成功")
                    {
                        //再次搜索数据
                        List<TasK> tasks = Manger.SearchRW("", "", res.tasl.Remarks, user);
                        // Twelve cells match listView5's columns. Cell 1 holds the TaskId, cell 10
                        // the remarks and cell 11 the status, which the cancel and refresh menu
                        // items read.
                        ListViewItem item = new ListViewItem();
                        item.SubItems[0].Text = (this.listView5.Items.Count + 1).ToString() + "";
                        item.SubItems.Add(tasks[0].TaskId.ToString());
                        item.SubItems.Add(rw.title);
                        item.SubItems.Add(rw.fblx);
                        item.SubItems.Add(rw.scsl.ToString());
                        item.SubItems.Add(rw.fhqx.ToString() + "小时");
                        item.SubItems.Add(rw.zlblv.ToString() + "%");
                        item.SubItems.Add(rw.sfdpp.ToString());
                        item.SubItems.Add(rw.sfcmtj.ToString());
                        item.SubItems.Add(rw.sfdz.ToString());
                        item.SubItems.Add(res.tasl.Remarks);
                        item.SubItems.Add("未完成");
                        this.listView5.Items.Add(item);
                    }
                    else
                    {
                        // Failure rows are red, show rwbh instead of a TaskId, leave the remarks
                        // blank and put the server message in the status cell.
                        ListViewItem item = new ListViewItem();
                        item.ForeColor = Color.Red;
                        item.SubItems[0].Text = (this.listView5.Items.Count + 1).ToString() + "";
                        item.SubItems.Add(rw.rwbh);
                        item.SubItems.Add(rw.title);
                        item.SubItems.Add(rw.fblx);
                        item.SubItems.Add(rw.scsl.ToString());
                        item.SubItems.Add(rw.fhqx.ToString() + "小时");
                        item.SubItems.Add(rw.zlblv.ToString() + "%");
                        item.SubItems.Add(rw.sfdpp.ToString());
                        item.SubItems.Add(rw.sfcmtj.ToString());
                        item.SubItems.Add(rw.sfdz.ToString());
                        item.SubItems.Add("");
                        item.SubItems.Add(res.msg);
                        this.listView5.Items.Add(item);
                    }
                }
            }
            #endregion
        }




        private void button80_Click(object sender, EventArgs e)
        {
            // Index 0 is "全部", which has no directory to load.
            if (cbbTaskCategory.SelectedIndex == 0)
            {
                MessageBox.Show("");
                return;
            }
            // The cache and the tree are cleared together so every cached key matches a visible
            // node.
            spCache.Clear();
            dZEleParameterTree.Nodes.Clear();
            string dir = config.get("策略路径");
            var category = cbbTaskCategory.Text;//获取当前选中的搜索策略名
            DirectoryInfo rootDir = new DirectoryInfo(dir + "" + category);
            TreeNode node = new TreeNode(rootDir.Name);

            node.Name = rootDir.Name;
            node.Text = rootDir.Name;
            // The tree levels are category, subdirectory, .spa file, group by xlmc, and XSp leaf;
            // the publish code walks these levels by depth.
            foreach (DirectoryInfo subDir in rootDir.GetDirectories())//遍历目录下一级子目录，即搜索策略名类
            {
                TreeNode node1 = new TreeNode(subDir.Name);//创建一个节点
                node1.Name = subDir.Name;
                node1.Text = subDir.Name;
                foreach (FileInfo fi in subDir.GetFiles("*.spa"))
                {
                    // Replace removes ".spa" anywhere in the file name, not only at the end.
                    String fileName = fi.Name.Replace(".spa", "");//获取文件名字
                    List<XSp> data = JsonToPLCM(fi.FullName);//解析JSON为sp类

                    TreeNode node2 = new TreeNode(fileName);
                    //按查询词分组
                    Dictionary<string, List<XSp>> xsplist = new Dictionary<string, List<XSp>>();
                    foreach (XSp xsp in data)
                    {
                        // Strategies with a null xlmc are grouped under the empty key and shown as
                        // "(无查询词)".
                        var key = xsp.xlmc ?? string.Empty;

                        if (!xsplist.TryGetValue(key, out var xsplists))
                        {
                            xsplists = new List<XSp>();
                            xsplist.Add(key, xsplists);
                        }

                        xsplists.Add(xsp);
                    }

                    foreach (var row in xsplist)
                    {
                        string groupKey = row.Key;
                        List<XSp> groupRows = row.Value;

                        var key = rootDir.Name + "/" + subDir.Name + "/" + fileName + "/" + groupKey;
                        // The key uses the group's raw key, and the group node's Name is set to
                        // the same value, so createTaskEntity can rebuild the key from node names.
                        spCache.Add(key, groupRows);

                        TreeNode groupNode = new TreeNode(groupKey.Length > 0 ? groupKey : "(无查询词)");
                        groupNode.Name = groupKey;
                        groupNode.Text = (groupKey.Length > 0 ? groupKey : "(无查询词)") + "——(" + groupRows.Count + "条数据)";

                        foreach (var sp in groupRows)
                        {
                            TreeNode leaf = new TreeNode(sp.spumc);
                            leaf.Name = sp.spumc;
                            // The Tag is what button17_Click and button81_Click read back as the
                            // XSp for each checked leaf.
                            leaf.Tag = sp;
                            leaf.Text = sp.spumc;
                            groupNode.Nodes.Add(leaf);
                        }

                        node2.Nodes.Add(groupNode);
                    }

                    node2.Name = fileName;

                    // The file node shows the file's total row count across all groups.
                    node2.Text = fileName + "——(" + data.Count + "条数据)";

                    node1.Nodes.Add(node2);

                }
                node.Nodes.Add(node1);

            }

            dZEleParameterTree.Nodes.Add(node);
            GC.Collect();//清理内存
        }

        #region 控件按钮弃用

        /// <summary>
        /// 发布按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button55_Click(object sender, EventArgs e)
        {
            // This button is hidden in the designer (Visible = false). It sends one task per
            // checked shop, and every shop gets the full strategy list from createTaskEntity
            // instead of a slice.
            this.initJGJS(); //加载数据
            if (!checkDianDian())
            {
                return;
            }

            if (cbbZdm.SelectedIndex == 0)
            {
                MessageBox.Show("请选择任务栏目");
                return;
            }
            if (cbbFblx.SelectedIndex == 0)
            {
                MessageBox.Show("请选择飞机类型");
                return;
            }
            List<DPinfo> shops = getCheckedShops();
            if (shops.Count == 0)
            {
                MessageBox.Show("请选择要发布的飞机");
                return;
            }
            if (textBox2.Text == String.Empty)
            {
                MessageBox.Show("请填写正率变化，没有写0");
                return;
            }
            try
            {
                Convert.ToDouble(textBox2.Text);
            }
            catch
            {
                MessageBox.Show("正率变化数值非法");
                return;
            }
            if (sCBECommerce.Checked && cbbSMEleParam.SelectedIndex == 0)
            {
                MessageBox.Show("请选择电子参数，先添加");
                return;
            }
            // Set to the directory of the last checked file; the one-root, one-directory checks
            // below make that value unique.
            string cate_small = "";
            int rootCount = 0;
            int subCount = 0;
            foreach (TreeNode node in dZEleParameterTree.Nodes)
            {
                if (node.Checked) rootCount++;
                foreach (TreeNode node1 in node.Nodes)
                {
                    if (node1.Checked) subCount++;
                    foreach (TreeNode node2 in node1.Nodes)//遍历小类
                    {
                        if (node2.Checked)
                        {
                            cate_small = node1.Name;
                        }
                    }
                }
            }
            if (rootCount != 1)
            {
                MessageBox.Show("一级目录不止一个，请选择一个一级目录");
                return;
            }
            if (subCount != 1)
            {
                MessageBox.Show("二级目录选中不止一个，请选择一个二级目录");
                return;
            }

            //创建电子参数
            PLCM plcm = null;

            plcm = getSpecifiedElectronicParam(cate_small);

            #region
            if (plcm == null)
            {
                MessageBox.Show(cate_small + "没有找到电子参数");
                return;
            }
            // Built after the parameter check so a missing parameter stops before any video reload
            // or strategy lookup.
            RW rw = createTaskEntity();
            if (rw == null)
            {
                return;
            }
            rw.plcm = plcm;
            if (rw.lm.tpbl.Length > 0 && rw.lm.tpbl != rw.plcm.bl)
            {
                MessageBox.Show("电子参数:" + rw.plcm.cpmc + "的图片比例与栏目的图片比例不一致。");
                return;
            }
            #endregion

            #region  判断店铺中有无组织数据
            // Unlike button17_Click, every checked shop is checked for an empty dpid here.
            DPinfo dp = shops.FirstOrDefault(o => o.dpid == null || o.dpid.Trim().Length == 0);

            if (dp != null)
            {
                MessageBox.Show("店铺" + dp.dpname + "ID为空，请到店铺设置中编辑该店铺信息");
                return;
            }
            #endregion

            #region 
            // The same entity, with the same splist, is sent for every shop; only the videos,
            // shop, prices and title change.
            foreach (DPinfo shop in shops)
            {
                ApplyDianDianProductVideos(rw, shop);
                rw.fbdp = shop;
                rw.jgjs = getJGJS(shop);
                rw.GetBT();
                Msg res = Manger.ADDRW(rw, user);
                System.Threading.Thread.Sleep(2000);


                if (res.zt == "发布成功")
                {

                    List<TasK> tasks = Manger.SearchRW("", "", res.tasl.Remarks, user);
                    ListViewItem item = new ListViewItem();
                    item.SubItems[0].Text = (this.listView5.Items.Count + 1).ToString() + "";
                    item.SubItems.Add(tasks[0].TaskId.ToString());
                    item.SubItems.Add(rw.title);
                    item.SubItems.Add(rw.fblx);
                    item.SubItems.Add(rw.scsl.ToString());
                    item.SubItems.Add(rw.fhqx.ToString() + "小时");
                    item.SubItems.Add(rw.zlblv.ToString() + "%");
                    item.SubItems.Add(rw.sfdpp.ToString());
                    item.SubItems.Add(rw.sfcmtj.ToString());
                    item.SubItems.Add(rw.sfdz.ToString());
                    item.SubItems.Add(res.tasl.Remarks);
                    item.SubItems.Add("未完成");
                    this.listView5.Items.Add(item);
                }
                else
                {
                    ListViewItem item = new ListViewItem();
                    item.ForeColor = Color.Red;
                    item.SubItems[0].Text = (this.listView5.Items.Count + 1).ToString() + "";
                    item.SubItems.Add(rw.rwbh);
                    item.SubItems.Add(rw.title);
                    item.SubItems.Add(rw.fblx);
                    item.SubItems.Add(rw.scsl.ToString());
                    item.SubItems.Add(rw.fhqx.ToString() + "小时");
                    item.SubItems.Add(rw.zlblv.ToString() + "%");
                    item.SubItems.Add(rw.sfdpp.ToString());
                    item.SubItems.Add(rw.sfcmtj.ToString());
                    item.SubItems.Add(rw.sfdz.ToString());
                    item.SubItems.Add("");
                    item.SubItems.Add(res.msg);
                    this.listView5.Items.Add(item);
                }

            }
            #endregion
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void sCBECommerce_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts this box disabled, and validation needs a selection only while
            // the box is checked.
            if (!sCBECommerce.Checked)
            {
                cbbSMEleParam.Enabled = false;
            }
            else
            {
                cbbSMEleParam.Enabled = true;
            }
        }

        /// <summary>
        /// 获取文件中指定的电子参数信息
        /// </summary>
        /// <param name="name"></param>
        private PLCM getSpecifiedElectronicParam(String name)
        {
            // Returns the first local PLCM whose SameName accepts the name, or null if none does.
            PLCM plcm = null;
            foreach (PLCM p in plcmLocalList)
            {
                if (p.SameName(name))
                {
                    plcm = p;
                    break;
                }
            }

            return plcm;
        }


        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void cbbTaskCategory_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion 控件按钮弃用

        /// <summary>
        /// 业态改变后刷新店铺列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbStoreType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is redrawn until a real site is chosen, because the shop rows need the site
            // to find their parameter files.
            if (cbbZd.SelectedIndex > 0)
            {
                ZD zd = zdList[cbbZd.SelectedIndex - 1];
                string business = "";
                // Index 0 "全部" becomes an empty filter, which ScreenByBusiness treats as all
                // shops.
                if (cbbStoreType.SelectedIndex > 0)
                {
                    business = cbbStoreType.Text;
                }
                List<DPinfo> list = ScreenByBusiness(business);
                if (list.Count > 0)
                {
                    //加载店铺信息
                    fillStoreList(list, zd);
                }
                else
                {
                    listView1.Items.Clear();
                }
            }
        }

        /// <summary>
        /// 加载栏目信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbZdm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the number of entries in the chosen column's btqzlist; index 0 leaves the
            // label unchanged.
            if (cbbZdm.SelectedIndex > 0)
            {
                LMInfo lm = LMList[cbbZdm.SelectedIndex - 1];
                label33.Text = lm.btqzlist.Count.ToString();
            }
        }

        /// <summary>
        /// 获取用户所有选中的搜索策略条数(目的是动态查询选中的条数，随时提醒用户)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button81_Click(object sender, EventArgs e)
        {
            // Hidden preview that counts checked strategies like button17_Click, without the
            // single-directory rule or the cap at the shop count.
            int size = (int)numericUpDown2.Value;

            if (size <= 0)
            {
                MessageBox.Show("不能小于1个搜索策略");
                return;
            }

            int xl = 0;
            int lj = 0;
            int zk = 0;
            List<XSp> strategies = new List<XSp>();
            foreach (TreeNode node in dZEleParameterTree.Nodes)
            {
                if (node.Checked) xl++;
                foreach (TreeNode node1 in node.Nodes)
                {
                    if (node1.Checked) lj++;
                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        if (node2.Checked)
                        {
                            zk++;
                            foreach (TreeNode node3 in node2.Nodes)
                            {
                                if (node3.Checked)
                                {
                                    foreach (TreeNode node4 in node3.Nodes)
                                    {
                                        if (node4.Checked)
                                        {
                                            strategies.Add(node4.Tag as XSp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //算出个数
            int taskcount = 0;
            // Same ceiling division as publishing: 12 strategies at size 5 give 3 tasks.
            taskcount = strategies.Count / size;
            if ((strategies.Count % size) > 0)
            {
                taskcount++;
            }

            List<DPinfo> shops = getCheckedShops();
            MessageBox.Show("需要搜索策略数为：" + strategies.Count.ToString() + "==》每任务数为：" + size.ToString() + "==》总任务数为：" + taskcount.ToString() + "===》实际发布任务数为：" + shops.Count.ToString() + "个" + "，共需要视频(", "检测条数", MessageBoxButtons.YesNo);

        }

        /// <summary>
        /// 检索发布任务信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void faButton_Click(object sender, EventArgs e)
        {
            // Both bounds are set to midnight, so the end value names the start of the second
            // picker's day.
            string from = dateTimePicker1.Value.ToString("yyyy-MM-dd") + " " + "00:00:00";
            string to = dateTimePicker2.Value.ToString("yyyy-MM-dd") + " " + "00:00:00";
            List<TasK> tasks = Manger.SearchRW(from, to, "", user);

            //将这些任务显示出来
            fillRWList(tasks);
        }

        /// <summary>
        /// 添加一条任务到任务列表
        /// </summary>
        private void addRWItem(TasK task)
        {
            ListViewItem item = new ListViewItem();
            item.SubItems[0].Text = (listView5.Items.Count + 1).ToString() + "";
            item.SubItems.Add(task.TaskId.ToString());
            item.SubItems.Add(task.Title);
            // The description is split on '|' into exactly seven cells, padded with "" when
            // shorter and cut when longer. For example, "a|b" gives a, b and five blanks, keeping
            // remarks at cell 10 and status at cell 11.
            string[] args = (task.Description ?? "").Split('|');
            for (int i = 0; i < 7; i++)
            {
                item.SubItems.Add(args.Length > i ? args[i] : "");
            }
            item.SubItems.Add(task.Remarks);
            item.SubItems.Add(task.GetZTMC());
            item.Tag = task;
            listView5.Items.Add(item);
        }

        /// <summary>
        /// 显示任务列表
        /// </summary>
        private void fillRWList(List<TasK> tasks)
        {
            // Same layout as addRWItem, except that rows from a search carry no Tag.
            listView5.Items.Clear();
            foreach (TasK task in tasks)
            {
                ListViewItem item = new ListViewItem();
                item.SubItems[0].Text = (listView5.Items.Count + 1).ToString() + "";
                item.SubItems.Add(task.TaskId.ToString());
                item.SubItems.Add(task.Title);
                string[] args = (task.Description ?? "").Split('|');
                for (int i = 0; i < 7; i++)
                {
                    item.SubItems.Add(args.Length > i ? args[i] : "");
                }
                item.SubItems.Add(task.Remarks);
                item.SubItems.Add(task.GetZTMC());
                listView5.Items.Add(item);
            }
        }

        private void 复制账号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only on a single selected row. The second argument keeps the text on the
            // clipboard after the application exits, and any exception, such as a busy clipboard,
            // is shown as a message.
            if (listView1.SelectedItems.Count == 1)
            {
                //复制账号
                try
                {
                    //--Clipboard类的SetDataObject方法--可以将字符串复制到剪贴板中。
                    Clipboard.SetDataObject((listView1.SelectedItems[0].Tag as DPinfo).dxmzh, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("复制失败" + ex.Message);
                }

            }

        }


        private void 复制密码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no selection-count check; with no row selected, SelectedItems[0] throws
                // and the catch reports it as a copy failure.
                Clipboard.SetDataObject((listView1.SelectedItems[0].Tag as DPinfo).dxmpass, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("复制失败" + ex.Message);
            }

        }

        private void 取消任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView5.SelectedItems.Count == 1)
            {
                if (MessageBox.Show("确定取消选中任务?", "取消任务", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Windows.Forms.ListViewItem listViewItem = listView5.SelectedItems[0];

                    //获取当前任务的发布id
                    Msg res = Manger.QXRW(listViewItem.SubItems[1].Text, user);
                    if (res.zt == "取消成功")
                    {
                        MessageBox.Show("取消任务成功");
                        // Cell 11 is the status column in both publish rows and search rows.
                        listViewItem.SubItems[11].Text = "已取消";
                    }
                    else
                    {
                        MessageBox.Show(res.msg);
                    }

                }
            }
        }

        /// <summary>
        /// 按备注查询选中任务的状态
        /// </summary>
        private void 更新状态ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView5.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem listViewItem = listView5.SelectedItems[0];
            // Cell 10 holds the remarks; failure rows leave it blank, so they are rejected by the
            // length check below.
            string remarks = listViewItem.SubItems[10].Text;
            if (remarks.Length < 5)
            {
                MessageBox.Show("");
                return;
            }
            List<TasK> tasks = Manger.SearchRW("", "", remarks, user);
            // Status is updated only when the remarks match exactly one task.
            if (tasks.Count == 1)
            {
                string zt = tasks[0].GetZTMC();
                listViewItem.SubItems[11].Text = zt;
                MessageBox.Show("" + zt);
                return;
            }
            MessageBox.Show("");
        }

        private void button23_Click(object sender, EventArgs e)
        {
            // Hidden button; tasks[0] needs the unfiltered search to return at least one task.
            List<TasK> tasks = Manger.SearchRW("", "", "", user);
            addRWItem(tasks[0]);
        }

        /// <summary>
        /// 更改下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbZd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same refresh as cbbStoreType_SelectedIndexChanged, so changing either the site or
            // the business type redraws the shop rows with that site's parameters.
            if (cbbZd.SelectedIndex > 0)
            {
                ZD zd = zdList[cbbZd.SelectedIndex - 1];
                //按业态筛选店铺
                string business = "";
                if (cbbStoreType.SelectedIndex > 0)
                {
                    business = cbbStoreType.Text;
                }
                List<DPinfo> list = ScreenByBusiness(business);
                if (list.Count > 0)
                {
                    //加载店铺信息
                    fillStoreList(list, zd);
                }
                else
                {
                    listView1.Items.Clear();
                }

            }
        }

        private void button21_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.Items)
            {
                item.Checked = true;
            }

        }

        /// <summary>
        /// Inverts each row's check box.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Checked)
                {
                    item.Checked = false;
                }
                else
                {
                    item.Checked = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the context menus, which are disposed with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. numericUpDown2 allows 1 to 10000 and defaults to 5; button55, button23
        /// and button81 are hidden; both title check boxes start checked; the parameter box starts
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbbZdm = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbZd = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbFblx = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbbCate_Level_Large = new System.Windows.Forms.ComboBox();
            this.sCBECommerce = new System.Windows.Forms.CheckBox();
            this.cBFrontendReply = new System.Windows.Forms.CheckBox();
            this.cBWordDivision = new System.Windows.Forms.CheckBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cbbSource = new System.Windows.Forms.ComboBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.sCBStore = new System.Windows.Forms.CheckBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制账号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制密码ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button80 = new System.Windows.Forms.Button();
            this.dZEleParameterTree = new System.Windows.Forms.TreeView();
            this.button55 = new System.Windows.Forms.Button();
            this.listView5 = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.取消任务ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更新状态ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.faButton = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.dzt = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbbStoreType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.button23 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cbbTaskCategory = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.button81 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.cbbSMEleParam = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.RBTKY = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.cbbBtcs = new System.Windows.Forms.ComboBox();
            this.cbTitleNeiCe = new System.Windows.Forms.CheckBox();
            this.cbTitleWaiCe = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbbZdm
            // 
            this.cbbZdm.FormattingEnabled = true;
            this.cbbZdm.Location = new System.Drawing.Point(474, 43);
            this.cbbZdm.Name = "cbbZdm";
            this.cbbZdm.Size = new System.Drawing.Size(771, 20);
            this.cbbZdm.TabIndex = 0;
            this.cbbZdm.SelectedIndexChanged += new System.EventHandler(this.cbbZdm_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(427, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // cbbZd
            // 
            this.cbbZd.FormattingEnabled = true;
            this.cbbZd.Location = new System.Drawing.Point(474, 100);
            this.cbbZd.Name = "cbbZd";
            this.cbbZd.Size = new System.Drawing.Size(151, 20);
            this.cbbZd.TabIndex = 47;
            this.cbbZd.SelectedIndexChanged += new System.EventHandler(this.cbbZd_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(427, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 46;
            this.label2.Text = "";
            // 
            // cbbFblx
            // 
            this.cbbFblx.FormattingEnabled = true;
            this.cbbFblx.Items.AddRange(new object[] {
            "",
            "",
            ""});
            this.cbbFblx.Location = new System.Drawing.Point(474, 70);
            this.cbbFblx.Name = "cbbFblx";
            this.cbbFblx.Size = new System.Drawing.Size(120, 20);
            this.cbbFblx.TabIndex = 44;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(404, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 45;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(900, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 49;
            this.label4.Text = "";
            // 
            // cbbCate_Level_Large
            // 
            this.cbbCate_Level_Large.FormattingEnabled = true;
            this.cbbCate_Level_Large.Location = new System.Drawing.Point(971, 69);
            this.cbbCate_Level_Large.Name = "cbbCate_Level_Large";
            this.cbbCate_Level_Large.Size = new System.Drawing.Size(210, 20);
            this.cbbCate_Level_Large.TabIndex = 48;
            // 
            // button18
            // 
            this.button18 = new System.Windows.Forms.Button();
            this.button18.Location = new System.Drawing.Point(1185, 67);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(66, 24);
            this.button18.TabIndex = 55;
            this.button18.Text = "";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // label6
            // 
            this.label6 = new System.Windows.Forms.Label();
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(601, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 59;
            this.label6.Text = "";
            // 
            // cbbTitleSimilar
            // 
            this.cbbTitleSimilar = new System.Windows.Forms.ComboBox();
            this.cbbTitleSimilar.FormattingEnabled = true;
            this.cbbTitleSimilar.Location = new System.Drawing.Point(669, 127);
            this.cbbTitleSimilar.Name = "cbbTitleSimilar";
            this.cbbTitleSimilar.Size = new System.Drawing.Size(190, 20);
            this.cbbTitleSimilar.TabIndex = 58;
            this.cbbTitleSimilar.Items.AddRange(new object[] {
            "",
            ""});
            this.cbbTitleSimilar.SelectedIndex = 0;
            this.cbbTitleSimilar.SelectedIndexChanged += new System.EventHandler(this.cbbTitleSimilar_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5 = new System.Windows.Forms.Label();
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1001, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 57;
            this.label5.Text = "";
            // 
            // cbbCate_Level_Small
            // 
            this.cbbCate_Level_Small = new System.Windows.Forms.ComboBox();
            this.cbbCate_Level_Small.FormattingEnabled = true;
            this.cbbCate_Level_Small.Location = new System.Drawing.Point(1069, 127);
            this.cbbCate_Level_Small.Name = "cbbCate_Level_Small";
            this.cbbCate_Level_Small.Size = new System.Drawing.Size(190, 20);
            this.cbbCate_Level_Small.TabIndex = 56;
            // 
            // sCBECommerce
            // 
            this.sCBECommerce.AutoSize = true;
            this.sCBECommerce.Location = new System.Drawing.Point(653, 161);
            this.sCBECommerce.Name = "sCBECommerce";
            this.sCBECommerce.Size = new System.Drawing.Size(72, 16);
            this.sCBECommerce.TabIndex = 50;
            this.sCBECommerce.Text = "";
            this.sCBECommerce.UseVisualStyleBackColor = true;
            this.sCBECommerce.CheckedChanged += new System.EventHandler(this.sCBECommerce_CheckedChanged);
            // 
            // cBFrontendReply
            // 
            this.cBFrontendReply.AutoSize = true;
            this.cBFrontendReply.Location = new System.Drawing.Point(935, 103);
            this.cBFrontendReply.Name = "cBFrontendReply";
            this.cBFrontendReply.Size = new System.Drawing.Size(60, 16);
            this.cBFrontendReply.TabIndex = 54;
            this.cBFrontendReply.Text = "";
            this.cBFrontendReply.UseVisualStyleBackColor = true;
            // 
            // cBWordDivision
            // 
            this.cBWordDivision.AutoSize = true;
            this.cBWordDivision.Location = new System.Drawing.Point(857, 103);
            this.cBWordDivision.Name = "cBWordDivision";
            this.cBWordDivision.Size = new System.Drawing.Size(72, 16);
            this.cBWordDivision.TabIndex = 53;
            this.cBWordDivision.Text = "";
            this.cBWordDivision.UseVisualStyleBackColor = true;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(681, 70);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(58, 21);
            this.numericUpDown2.TabIndex = 52;
            this.numericUpDown2.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(611, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 51;
            this.label7.Text = "";
            // 
            // cbbSource
            // 
            this.cbbSource.FormattingEnabled = true;
            this.cbbSource.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            ""});
            this.cbbSource.Location = new System.Drawing.Point(825, 70);
            this.cbbSource.Name = "cbbSource";
            this.cbbSource.Size = new System.Drawing.Size(42, 20);
            this.cbbSource.TabIndex = 59;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(722, 100);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(33, 21);
            this.textBox2.TabIndex = 58;
            this.textBox2.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(873, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 55;
            this.label10.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(755, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 56;
            this.label11.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(651, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 57;
            this.label12.Text = "";
            // 
            // sCBStore
            // 
            this.sCBStore.AutoSize = true;
            this.sCBStore.Location = new System.Drawing.Point(767, 102);
            this.sCBStore.Name = "sCBStore";
            this.sCBStore.Size = new System.Drawing.Size(84, 16);
            this.sCBStore.TabIndex = 50;
            this.sCBStore.Text = "";
            this.sCBStore.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(474, 208);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(782, 254);
            this.listView1.TabIndex = 62;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 300;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制账号ToolStripMenuItem,
            this.复制密码ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 48);
            // 
            // 复制账号ToolStripMenuItem
            // 
            this.复制账号ToolStripMenuItem.Name = "复制账号ToolStripMenuItem";
            this.复制账号ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.复制账号ToolStripMenuItem.Text = "";
            this.复制账号ToolStripMenuItem.Click += new System.EventHandler(this.复制账号ToolStripMenuItem_Click);
            // 
            // 复制密码ToolStripMenuItem
            // 
            this.复制密码ToolStripMenuItem.Name = "复制密码ToolStripMenuItem";
            this.复制密码ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.复制密码ToolStripMenuItem.Text = "";
            this.复制密码ToolStripMenuItem.Click += new System.EventHandler(this.复制密码ToolStripMenuItem_Click);
            // 
            // button80
            // 
            this.button80.Location = new System.Drawing.Point(286, 16);
            this.button80.Name = "button80";
            this.button80.Size = new System.Drawing.Size(78, 30);
            this.button80.TabIndex = 63;
            this.button80.Text = "";
            this.button80.UseVisualStyleBackColor = true;
            this.button80.Click += new System.EventHandler(this.button80_Click);
            // 
            // dZEleParameterTree
            // 
            this.dZEleParameterTree.CheckBoxes = true;
            this.dZEleParameterTree.Location = new System.Drawing.Point(12, 75);
            this.dZEleParameterTree.Name = "dZEleParameterTree";
            this.dZEleParameterTree.Size = new System.Drawing.Size(357, 412);
            this.dZEleParameterTree.TabIndex = 64;
            this.dZEleParameterTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.dZEleParameterTree_AfterCheck);
            this.dZEleParameterTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dZEleParameterTree_AfterSelect);
            // 
            // button55
            // 
            this.button55.Location = new System.Drawing.Point(621, 468);
            this.button55.Name = "button55";
            this.button55.Size = new System.Drawing.Size(120, 49);
            this.button55.TabIndex = 65;
            this.button55.Text = "";
            this.button55.UseVisualStyleBackColor = true;
            this.button55.Visible = false;
            this.button55.Click += new System.EventHandler(this.button55_Click);
            // 
            // listView5
            // 
            this.listView5.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16});
            this.listView5.ContextMenuStrip = this.contextMenuStrip2;
            this.listView5.FullRowSelect = true;
            this.listView5.GridLines = true;
            this.listView5.HideSelection = false;
            this.listView5.Location = new System.Drawing.Point(12, 524);
            this.listView5.Name = "listView5";
            this.listView5.Size = new System.Drawing.Size(1244, 232);
            this.listView5.TabIndex = 66;
            this.listView5.UseCompatibleStateImageBehavior = false;
            this.listView5.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "";
            this.columnHeader8.Width = 100;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "";
            this.columnHeader9.Width = 400;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "";
            this.columnHeader10.Width = 80;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "";
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "";
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "";
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "";
            this.columnHeader16.Width = 100;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.取消任务ToolStripMenuItem,
            this.更新状态ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(125, 48);
            // 
            // 取消任务ToolStripMenuItem
            // 
            this.取消任务ToolStripMenuItem.Name = "取消任务ToolStripMenuItem";
            this.取消任务ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.取消任务ToolStripMenuItem.Text = "";
            this.取消任务ToolStripMenuItem.Click += new System.EventHandler(this.取消任务ToolStripMenuItem_Click);
            // 
            // 更新状态ToolStripMenuItem
            // 
            this.更新状态ToolStripMenuItem.Name = "更新状态ToolStripMenuItem";
            this.更新状态ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.更新状态ToolStripMenuItem.Text = "";
            this.更新状态ToolStripMenuItem.Click += new System.EventHandler(this.更新状态ToolStripMenuItem_Click);
            // 
            // faButton
            // 
            this.faButton.Location = new System.Drawing.Point(1092, 468);
            this.faButton.Name = "faButton";
            this.faButton.Size = new System.Drawing.Size(133, 49);
            this.faButton.TabIndex = 67;
            this.faButton.Text = "";
            this.faButton.UseVisualStyleBackColor = true;
            this.faButton.Click += new System.EventHandler(this.faButton_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(825, 481);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(114, 21);
            this.dateTimePicker1.TabIndex = 68;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(959, 481);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(114, 21);
            this.dateTimePicker2.TabIndex = 68;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(754, 487);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 69;
            this.label16.Text = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(942, 486);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(17, 12);
            this.label17.TabIndex = 69;
            this.label17.Text = "";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(1011, 193);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(257, 12);
            this.label18.TabIndex = 71;
            this.label18.Text = "";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(370, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 12);
            this.label19.TabIndex = 72;
            this.label19.Text = "";
            // 
            // dzt
            // 
            this.dzt.AutoSize = true;
            this.dzt.Location = new System.Drawing.Point(472, 13);
            this.dzt.Name = "dzt";
            this.dzt.Size = new System.Drawing.Size(11, 12);
            this.dzt.TabIndex = 72;
            this.dzt.Text = "";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(375, 162);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 45;
            this.label20.Text = "";
            // 
            // cbbStoreType
            // 
            this.cbbStoreType.FormattingEnabled = true;
            this.cbbStoreType.Location = new System.Drawing.Point(474, 159);
            this.cbbStoreType.Name = "cbbStoreType";
            this.cbbStoreType.Size = new System.Drawing.Size(151, 20);
            this.cbbStoreType.TabIndex = 44;
            this.cbbStoreType.SelectedIndexChanged += new System.EventHandler(this.cbbStoreType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 73;
            this.label8.Text = "";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(120, 57);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 73;
            this.label13.Text = "";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(189, 57);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 73;
            this.label14.Text = "";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(389, 373);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(75, 23);
            this.button23.TabIndex = 74;
            this.button23.Text = "";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Visible = false;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(613, 208);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(46, 23);
            this.button21.TabIndex = 75;
            this.button21.Text = "";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(665, 208);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(46, 23);
            this.button22.TabIndex = 75;
            this.button22.Text = "";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(1001, 104);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(89, 12);
            this.label21.TabIndex = 76;
            this.label21.Text = "";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(1096, 104);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(11, 12);
            this.label33.TabIndex = 76;
            this.label33.Text = "";
            // 
            // cbbTaskCategory
            // 
            this.cbbTaskCategory.FormattingEnabled = true;
            this.cbbTaskCategory.Location = new System.Drawing.Point(83, 22);
            this.cbbTaskCategory.Name = "cbbTaskCategory";
            this.cbbTaskCategory.Size = new System.Drawing.Size(197, 20);
            this.cbbTaskCategory.TabIndex = 77;
            this.cbbTaskCategory.SelectedIndexChanged += new System.EventHandler(this.cbbTaskCategory_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 78;
            this.label15.Text = "";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // button81
            // 
            this.button81.Location = new System.Drawing.Point(389, 203);
            this.button81.Name = "button81";
            this.button81.Size = new System.Drawing.Size(75, 23);
            this.button81.TabIndex = 79;
            this.button81.Text = "";
            this.button81.UseVisualStyleBackColor = true;
            this.button81.Visible = false;
            this.button81.Click += new System.EventHandler(this.button81_Click);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(474, 468);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(141, 49);
            this.button17.TabIndex = 80;
            this.button17.Text = "";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // cbbSMEleParam
            // 
            this.cbbSMEleParam.Enabled = false;
            this.cbbSMEleParam.FormattingEnabled = true;
            this.cbbSMEleParam.Location = new System.Drawing.Point(811, 157);
            this.cbbSMEleParam.Name = "cbbSMEleParam";
            this.cbbSMEleParam.Size = new System.Drawing.Size(239, 20);
            this.cbbSMEleParam.TabIndex = 81;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(740, 162);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 57;
            this.label22.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.RBTKY);
            this.panel1.Location = new System.Drawing.Point(474, 183);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 23);
            this.panel1.TabIndex = 82;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(105, 4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // RBTKY
            // 
            this.RBTKY.AutoSize = true;
            this.RBTKY.Location = new System.Drawing.Point(16, 4);
            this.RBTKY.Name = "RBTKY";
            this.RBTKY.Size = new System.Drawing.Size(71, 16);
            this.RBTKY.TabIndex = 0;
            this.RBTKY.TabStop = true;
            this.RBTKY.Text = "";
            this.RBTKY.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(728, 189);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 12);
            this.label23.TabIndex = 57;
            this.label23.Text = "";
            // 
            // cbbBtcs
            // 
            this.cbbBtcs.FormattingEnabled = true;
            this.cbbBtcs.Items.AddRange(new object[] {
            "",
            ""});
            this.cbbBtcs.Location = new System.Drawing.Point(811, 183);
            this.cbbBtcs.Name = "cbbBtcs";
            this.cbbBtcs.Size = new System.Drawing.Size(148, 20);
            this.cbbBtcs.TabIndex = 83;
            // 
            // cbTitleNeiCe
            // 
            this.cbTitleNeiCe.AutoSize = true;
            this.cbTitleNeiCe.Checked = true;
            this.cbTitleNeiCe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTitleNeiCe.Location = new System.Drawing.Point(1067, 161);
            this.cbTitleNeiCe.Name = "cbTitleNeiCe";
            this.cbTitleNeiCe.Size = new System.Drawing.Size(72, 16);
            this.cbTitleNeiCe.TabIndex = 53;
            this.cbTitleNeiCe.Text = "";
            this.cbTitleNeiCe.UseVisualStyleBackColor = true;
            // 
            // cbTitleWaiCe
            // 
            this.cbTitleWaiCe.AutoSize = true;
            this.cbTitleWaiCe.Checked = true;
            this.cbTitleWaiCe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTitleWaiCe.Location = new System.Drawing.Point(1145, 161);
            this.cbTitleWaiCe.Name = "cbTitleWaiCe";
            this.cbTitleWaiCe.Size = new System.Drawing.Size(72, 16);
            this.cbTitleWaiCe.TabIndex = 53;
            this.cbTitleWaiCe.Text = "";
            this.cbTitleWaiCe.UseVisualStyleBackColor = true;
            // 
            // RWForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1268, 767);
            this.Controls.Add(this.cbbBtcs);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cbbSMEleParam);
            this.Controls.Add(this.button17);
            this.Controls.Add(this.button81);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cbbTaskCategory);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.button22);
            this.Controls.Add(this.button21);
            this.Controls.Add(this.button23);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dzt);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.faButton);
            this.Controls.Add(this.listView5);
            this.Controls.Add(this.button55);
            this.Controls.Add(this.dZEleParameterTree);
            this.Controls.Add(this.button80);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.cbbSource);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cBFrontendReply);
            this.Controls.Add(this.cbTitleWaiCe);
            this.Controls.Add(this.cbTitleNeiCe);
            this.Controls.Add(this.cBWordDivision);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.sCBStore);
            this.Controls.Add(this.sCBECommerce);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbbCate_Level_Small);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbbTitleSimilar);
            this.Controls.Add(this.cbbCate_Level_Large);
            this.Controls.Add(this.button18);
            this.Controls.Add(this.cbbZd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbbStoreType);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.cbbFblx);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbbZdm);
            this.Name = "RWForm";
            this.Text = "";
            this.Load += new System.EventHandler(this.RWForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbbZdm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbbZd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbbFblx;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbbCate_Level_Large;
        private System.Windows.Forms.ComboBox cbbCate_Level_Small;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbbTitleSimilar;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox sCBECommerce;
        private System.Windows.Forms.CheckBox cBFrontendReply;
        private System.Windows.Forms.CheckBox cBWordDivision;
        /// <summary>
        /// Number of strategies per task, read as the slice size when publishing.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbbSource;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox sCBStore;
        /// <summary>
        /// Shop list with check boxes; row Tags hold the DPinfo objects.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button button80;
        /// <summary>
        /// Strategy tree with check boxes, filled by button80_Click and read by depth when
        /// publishing.
        /// </summary>
        private System.Windows.Forms.TreeView dZEleParameterTree;
        private System.Windows.Forms.Button button55;
        /// <summary>
        /// Task log with twelve columns; cells 1, 10 and 11 are read back by the context menu
        /// items.
        /// </summary>
        private System.Windows.Forms.ListView listView5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.Button faButton;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 复制账号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制密码ToolStripMenuItem;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 取消任务ToolStripMenuItem;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label dzt;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cbbStoreType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cbbTaskCategory;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button button81;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.ComboBox cbbSMEleParam;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton RBTKY;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cbbBtcs;
        private System.Windows.Forms.ToolStripMenuItem 更新状态ToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbTitleNeiCe;
        private System.Windows.Forms.CheckBox cbTitleWaiCe;
    }
}
