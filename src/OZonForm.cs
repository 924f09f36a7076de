/*
 * Turns local product files into OZON upload workbooks through a WinForms window. On load,
 * LoadConfig fills the category and template lists, the size data and the freight and price
 * parameters. The load button scans one category folder of JSON .txt files into a checkable tree
 * whose leaves carry XSp objects, and choosing an entry in comboBox5 builds the OZON template
 * object. The generate button collects the checked SPUs, attaches description words, reads column
 * rules with ReadExcelX and writes one workbook per batch with WriteOOVersion. These steps share
 * state through fields, so LoadConfig must run before the tree is loaded and a template must be
 * chosen before generating.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace 客户端
{
    public class OZonForm : Form
    {
        /// <summary>
        /// Maps "root\subfolder\file" keys to the SPUs read from that file; cleared at the start of
        /// every tree load so the same keys can be added again.
        /// </summary>
        Dictionary<string, List<XSp>> xslist;
        /// <summary>
        /// Size data searched by GetPlcm; LoadConfig keeps it non-null even when the local load
        /// returns null.
        /// </summary>
        List<PLCM> plcmlist;
        /// <summary>
        /// Null until LoadConfig runs; button5_Click and WriteOOVersion read 商品目录 and 图片地址 from it.
        /// </summary>
        Config currentConfig;
        /// <summary>
        /// lmbtcDic is the base folder of 运费参数.txt; descDic becomes lmbtcDic plus 类目模板, and its
        /// subfolders fill comboBox5.
        /// </summary>
        string lmbtcDic, descDic;
        /// <summary>
        /// Replaced in LoadConfig by the parameters parsed from 运费参数.txt; the price formulas and
        /// the description folder path read it.
        /// </summary>
        FLCS flcs;
        List<DPinfo> dplist;
        public User user;
        /// <summary>
        /// Category names from the sync cache, keyed by themselves and used only as a membership
        /// filter for the folders offered in comboBox1.
        /// </summary>
        Dictionary<string,string> ctclist;
        HashSet<string> usedDescKeys;
        /// <summary>
        /// Set by Button3_Click when a template is chosen; null before that.
        /// </summary>
        OZON ozon;
        /// <summary>
        /// Picks the title prefix for each SPU in WriteOOVersion.
        /// </summary>
        Random random;

        private IContainer components;
        private Label label2;
        private ComboBox comboBox1;
        private Label label5;
        private Label label6;
        private Label label8;
        private TreeView treeView1;
        private Button button5;
        private SplitContainer splitContainer1;
        private Label label3;
        private Label label33;
        private Label label57;
        private Button button2;
        private Label label32;
        private ComboBox comboBox5;
        private Label label4;
        private Button button1;
        private Button button6;
        private CheckBox checkBox1;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label26;
        private Label label28;
        private Label label30;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        private Label label52;
        private Label label54;
        private Label label56;
        private Label label17;
        private Label label43;
        private Label label1;
        private Label label15;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label14;
        private Label label36;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private Label label7;
        private Label label35;
        private ComboBox comboBox2;
        private Label label31;
        private Label label29;
        private Label label55;
        private Label label27;
        private Label label53;
        private Label label25;
        private Label label51;
        private Label label16;
        private Label label42;
        private Label label34;
        private Label label58;
        private NumericUpDown numericUpDown1;
        private Button button4;

        public OZonForm()
        {
            // Authorization is checked before any field or control is created.
            LicenseAuthorization.EnsureAuthorized();
            xslist = new Dictionary<string, List<XSp>>();
            plcmlist = new List<PLCM>();
            currentConfig = null;
            lmbtcDic = AppPaths.Root + FileCatalog.lmbtc;
            descDic = "";
            flcs = new FLCS();
            dplist = new List<DPinfo>();
            user = null;
            ctclist = new Dictionary<string, string>();
            usedDescKeys = new HashSet<string>();
            ozon = null;
            random = new Random();
            components = null;
            InitializeComponent();
        }

        // 加载所选类目下的商品目录树
        private void button5_Click(object sender, EventArgs e)
        {
            // Index 0 is the 请选择 placeholder that LoadConfig adds first.
            if (comboBox1.SelectedIndex == 0)
            {
                MessageBox.Show("请选择类目");
                return;
            }
            // Both are cleared first: a second load would otherwise throw on duplicate dictionary
            // keys and add a second root node.
            xslist.Clear();
            treeView1.Nodes.Clear();
            string rootDir = currentConfig.get("商品目录");
            string lmmc = comboBox1.Text;
            string dirPath = rootDir + "\\" + lmmc;
            // A missing folder shows a message and returns, leaving the tree and xslist empty.
            if (!Directory.Exists(dirPath))
            {
                MessageBox.Show(FileCatalog.DirNotFoundPrefix + dirPath + FileCatalog.DirNotFoundSuffix, FileCatalog.PromptTitle);
                return;
            }
            DirectoryInfo rootInfo = new DirectoryInfo(dirPath);
            TreeNode rootNode = new TreeNode(rootInfo.Name);
            rootNode.Name = "lm";
            rootNode.Text = rootInfo.Name;
            int dirCount = 0;
            int fileCount = 0;
            int spuCount = 0;
            // Builds four levels: the category folder as root, its subfolders, their .txt files,
            // then one node per SPU. The d, f and s counters run across the whole load, so files
            // are named f1, f2, f3 in scan order even across subfolders.
            foreach (DirectoryInfo subDir in rootInfo.GetDirectories())
            {
                dirCount++;
                TreeNode dirNode = new TreeNode(subDir.Name);
                dirNode.Name = "d" + dirCount.ToString();
                dirNode.Text = subDir.Name;
                foreach (FileInfo file in subDir.GetFiles("*.txt"))
                {
                    // "长裙.txt" becomes 长裙; Replace removes every ".txt" in the name, not only the
                    // ending.
                    string fileName = file.Name.Replace(".txt", "");
                    List<XSp> spus = ReadXSpFile(file.FullName);
                    string key = rootInfo.Name + "\\" + subDir.Name + "\\" + fileName;
                    xslist.Add(key, spus);
                    TreeNode fileNode = new TreeNode(fileName);
                    foreach (XSp xsp in spus)
                    {
                        TreeNode spuNode = new TreeNode(xsp.spumc);
                        spuCount++;
                        spuNode.Name = "s" + spuCount.ToString();
                        // Tag keeps the XSp so button2_Click can read the checked SPUs back from
                        // the tree.
                        spuNode.Tag = xsp;
                        spuNode.Text = xsp.xlmc + "|" + xsp.spumc;
                        fileNode.Nodes.Add(spuNode);
                    }
                    fileCount++;
                    fileNode.Name = "f" + fileCount.ToString();
                    // The text carries the SPU count, e.g. 长裙(12); button2_Click joins these
                    // texts, count included, into leafNames.
                    fileNode.Text = fileName + "(" + spus.Count.ToString() + ")";
                    dirNode.Nodes.Add(fileNode);
                }
                rootNode.Nodes.Add(dirNode);
            }
            treeView1.Nodes.Add(rootNode);
            GC.Collect();
        }

        // 读取商品文件，每行一个或整个文件为一个JSON数组
        private List<XSp> ReadXSpFile(string path)
        {
            GC.Collect();
            // Two layouts are accepted: a single line holding a JSON array is parsed as it is;
            // otherwise each line is one JSON object and the lines are joined with commas inside
            // brackets, e.g. {"a":1} and {"a":2} become [{"a":1},{"a":2}]. An empty file becomes
            // [] and yields an empty list.
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            if (lines.Length == 1 && lines[0].TrimStart().StartsWith("["))
            {
                return JsonConvert.DeserializeObject<List<XSp>>(lines[0]);
            }
            string content = "";
            foreach (string line in lines)
            {
                content = content == "" ? line : content + "," + line;
            }
            return JsonConvert.DeserializeObject<List<XSp>>("[" + content + "]");
        }

        /// <summary>
        /// Fills state in a fixed order: size data, the category filter, config.ini, comboBox1 with
        /// only those folders under 商品目录 that appear in the filter, comboBox5 with the template
        /// folders, then the freight parameters and their labels. The parameter file is read
        /// without an existence check, so a missing 运费参数.txt throws and leaves those labels unset.
        /// </summary>
        private void LoadConfig()
        {
            descDic = lmbtcDic + "类目模板";
            List<PLCM> loaded = PlcmServer.LoadLocal();
            // Falls back to an empty list so GetPlcm can still loop; every category then fails to
            // match in button2_Click.
            plcmlist = loaded ?? new List<PLCM>();
            if (loaded == null)
            {
                MessageBox.Show("本地品类尺码数据加载失败");
            }
            foreach (string name in SchemeCategorySync.GetCached())
            {
                // Dictionary.Add throws if the cache holds the same name twice.
                ctclist.Add(name, name);
            }
            currentConfig = new Config("config.ini");
            label17.Text = currentConfig.get("图片地址");
            comboBox1.Items.Add("请选择");
            string productDir = currentConfig.get("商品目录");
            // A missing product folder gives an empty array, so comboBox1 holds only the
            // placeholder, and the path is logged.
            DirectoryInfo[] dirs = Directory.Exists(productDir) ? new DirectoryInfo(productDir).GetDirectories() : new DirectoryInfo[0];
            if (!Directory.Exists(productDir))
            {
                AppGuard.Log(FileCatalog.ProductDirMissing + productDir);
            }
            foreach (DirectoryInfo dir in dirs)
            {
                if (ctclist.ContainsKey(dir.Name))
                {
                    comboBox1.Items.Add(dir.Name);
                }
            }
            comboBox1.SelectedIndex = 0;
            comboBox5.Items.Add("请选择");
            foreach (DirectoryInfo dir in Directory.Exists(descDic) ? new DirectoryInfo(descDic).GetDirectories() : new DirectoryInfo[0])
            {
                comboBox5.Items.Add(dir.Name);
            }
            comboBox5.SelectedIndex = 0;
            // Read with the system default code page, unlike the UTF-8 product and description
            // files.
            string[] lines = File.ReadAllLines(lmbtcDic + "运费参数.txt", Encoding.Default);
            flcs = new FLCS(lines);
            label29.Text = flcs.经济每克运费.ToString();
            label30.Text = flcs.标准每克运费.ToString();
            label27.Text = flcs.经济挂号费.ToString();
            label28.Text = flcs.标准挂号费.ToString();
            label26.Text = flcs.货损率.ToString();
            label24.Text = flcs.杂项.ToString();
            label23.Text = flcs.佣金.ToString();
            label22.Text = flcs.推广占比.ToString();
            label21.Text = flcs.利润率.ToString();
            label20.Text = flcs.活动折扣.ToString();
            label19.Text = flcs.主题标签数量.ToString();
            label18.Text = flcs.简介标签数量.ToString();
            label25.Text = flcs.成交标准.ToString();
            label16.Text = flcs.描述词目录.ToString();
        }

        /// <summary>
        /// Reads the shop list JSON into dplist and appends each shop name to comboBox5 after a
        /// 请选择店铺 placeholder, then selects index 0.
        /// </summary>
        private void LoadShopList()
        {
            new List<DPinfo>();
            string json = File.ReadAllText(AppPaths.Root + FileCatalog.ShopListFile, Encoding.UTF8);
            dplist = JsonConvert.DeserializeObject<List<DPinfo>>(json);
            comboBox5.Items.Add("请选择店铺");
            foreach (DPinfo dp in dplist)
            {
                comboBox5.Items.Add(dp.dpname);
            }
            comboBox5.SelectedIndex = 0;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Makes any access to a control from a thread other than the one that created it throw
            // InvalidOperationException.
            Control.CheckForIllegalCrossThreadCalls = true;
            // Set before LoadConfig and before any ExcelPackage is created, since ReadExcel and
            // ReadExcelX open workbooks with EPPlus.
            ExcelPackage.License.SetNonCommercialPersonal("Example User");

            this.LoadConfig();
            // Selects 请选择, index 0, which no case of the price switch in WriteOOVersion handles.
            comboBox2.SelectedIndex = 0;
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Reads the attribute template from the fixed path; the returned BGCS is discarded.
            string filePath = AppPaths.Root + FileCatalog.ScMod;
            ReadExcelX(filePath);
        }

        // 读取标题信息
        public List<BGXX> ReadExcel(string filePath)
        {
            // Reads one BGXX per column of the first worksheet: row 5 into index, row 2 into bt,
            // row 6 into lx, and row 7 into nr only when lx is 默认值. A null cell in row 2, 5 or 6
            // makes ToString throw.
            List<BGXX> bgxxlist = new List<BGXX>();

            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                // 默认使用第一个工作表
                ExcelWorksheet worksheet = package.Workbook.Worksheets[0];

                for (int col = 1; col <= worksheet.Dimension.Columns; col++)
                {
                    BGXX bgxx = new BGXX();
                    String a1 = worksheet.Cells[5, col].Value.ToString();
                    bgxx.index = Convert.ToInt32(worksheet.Cells[5, col].Value);
                    bgxx.lx = worksheet.Cells[6, col].Value.ToString();
                    bgxx.bt = worksheet.Cells[2, col].Value.ToString();

                    if (bgxx.lx == "默认值")
                    {
                        if (worksheet.Cells[7, col].Value != null)
                        {
                            bgxx.nr = worksheet.Cells[7, col].Value.ToString();
                        }
                        else
                        {
                            bgxx.nr = "";
                        }
                    }
                    else
                    {
                        bgxx.nr = "";
                    }
                    bgxxlist.Add(bgxx);
                }

                return bgxxlist;
            }

        }

        public BGCS ReadExcelX(string filePath)
        {
            // Reads the same header as ReadExcel into btxxlist, then one WDXX per distinct code
            // from row 7 down, so row 7 is both the header's default-value row and the first data
            // row.
            BGCS bgcs = new BGCS();

            List<BGXX> bgxxlist = new List<BGXX>();

            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                // 默认使用第一个工作表
                ExcelWorksheet worksheet = package.Workbook.Worksheets[0];

                for (int col = 1; col <= worksheet.Dimension.Columns; col++)
                {
                    BGXX bgxx = new BGXX();
                    String a1 = worksheet.Cells[5, col].Value.ToString();
                    bgxx.index = Convert.ToInt32(worksheet.Cells[5, col].Value);
                    bgxx.lx = worksheet.Cells[6, col].Value.ToString();
                    bgxx.bt = worksheet.Cells[2, col].Value.ToString();
                    if (bgxx.lx == "默认值")
                    {
                        if (worksheet.Cells[7, col].Value != null)
                        {
                            bgxx.nr = worksheet.Cells[7, col].Value.ToString();
                        }
                        else
                        {
                            bgxx.nr = "";
                        }
                    }
                    else
                    {
                        bgxx.nr = "";
                    }
                    bgcs.btxxlist.Add(bgxx);
                }

                HashSet<string> codeset = new HashSet<string>();
                // Scanning stops at the first row whose column 2 is empty.
                for (int row = 7; row <= worksheet.Dimension.Rows; row++)
                {
                    if (worksheet.Cells[row, 2].Value == null) { break; }

                    // The code is the second '-' part of column 2, e.g. ABC-M-01 gives M; a value
                    // without '-' throws IndexOutOfRangeException.
                    string fatherCode = worksheet.Cells[row, 2].Value.ToString().Split('-')[1];
                    // Only the first row for each code is kept, so the dictionary Add below never
                    // sees a duplicate key.
                    if (!(codeset.Add(fatherCode) == true))
                    {
                        continue;
                    }
                    WDXX wdxx = new WDXX();
                    foreach (BGXX bgxx in bgcs.btxxlist)
                    {
                        // Only 单个值 columns are stored, keyed by the number read from row 5;
                        // WriteOOVersion looks them up by column position, so row 5 must hold each
                        // column's own 1-based position or that lookup throws
                        // KeyNotFoundException.
                        if (bgxx.lx == "单个值")
                        {
                            if (worksheet.Cells[row, bgxx.index].Value != null)
                            {
                                wdxx.dbzdlist.Add(bgxx.index, worksheet.Cells[row, bgxx.index].Value.ToString());
                            }
                            else
                            {
                                // An empty cell is stored as "" so every 单个值 column has an entry
                                // for every code.
                                wdxx.dbzdlist.Add(bgxx.index, "");
                            }

                        }
                    }
                    wdxx.xh = fatherCode;

                    bgcs.wdzdlist.Add(wdxx.xh, wdxx);
                }
                return bgcs;
            }

        }

        private void button6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The helpers below set Checked in code, which raises AfterCheck again with a non-mouse
        /// action; this guard returns on those, so the cascade runs once per click instead of
        /// recursing.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.ByMouse) return; // 排除自动勾选

            if (e.Node.Checked)
            {
                // 自动完成父节点选中
                if (e.Node.Name.IndexOf("属性") != -1)
                {
                    String a = e.Node.Parent.Parent.Text;
                }

                // Checking a node checks every ancestor and every descendant, so checking an SPU
                // also checks its file, subfolder and root.
                CheckParentNodes(e.Node);
                CheckAllChild(e.Node);
            }
            else
            {
                // Unchecking clears all descendants first, then clears ancestors upward for as
                // long as none of their children stays checked.
                this.CheckAllChildNodesUnchecked(e.Node);

                UncheckParentNodes(e.Node);
            }
        }

        //递归子节点
        private void CheckAllChildNodesUnchecked(TreeNode topNode)
        {

            // Depth-first: each child is cleared, then its own subtree.
            foreach (TreeNode node in topNode.Nodes)
            {
                if (node != null)
                {
                    node.Checked = false;

                    this.CheckAllChildNodesUnchecked(node);
                }

            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        // 取消勾选父节点
        private void UncheckParentNodes(TreeNode node)
        {
            // Climbs one level per call and stops at the first parent that still has a checked
            // child, or above the root.
            if (node.Parent != null && IsAllChildUnchecked(node.Parent))
            {
                node.Parent.Checked = false;
                TreeNode tempnode = node.Parent;
                UncheckParentNodes(tempnode);
            }
        }

        // 自动勾选父节点
        private void CheckParentNodes(TreeNode node)
        {
            // Stops at the first ancestor that is already checked, leaving the levels above it as
            // they are.
            for (TreeNode parent = node.Parent; (parent != null) && (parent.Checked != true); parent = parent.Parent)
            {
                parent.Checked = true;

            }
        }

        // 递归子节点勾选方法
        private void CheckAllChild(TreeNode topNode)
        {

            // Depth-first: each child is checked, then its own subtree.
            foreach (TreeNode node in topNode.Nodes)
            {
                if (node != null)
                {

                    node.Checked = true;
                    CheckAllChild(node);
                }
            }

        }

        /// <summary>
        /// A node with no children counts as all unchecked.
        /// </summary>
        private bool IsAllChildUnchecked(TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode != null)
                {
                    if (childNode.Checked == true)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first entry whose cmmc equals name exactly, or null when none does.
        /// </summary>
        private CMinfo GetCM(string name, PLCM plcm)
        {
            CMinfo cm = null;
            foreach (CMinfo cmindo in plcm.cmlist)
            {
                if (cmindo.cmmc == name)
                {
                    cm = cmindo;
                    break;
                }
            }
            return cm;
        }

        /// <summary>
        /// Returns the first PLCM, in list order, for which SameName is true, or null.
        /// </summary>
        private PLCM GetPlcm(string name)
        {
            PLCM plcm = null;
            foreach (PLCM bin in plcmlist)
            {
                if (bin.SameName(name))
                {
                    plcm = bin;
                    break;
                }
            }
            return plcm;
        }
        /// <summary>
        /// Generates the workbooks for the checked tree items. It needs a template, exactly one
        /// checked root and exactly one checked subfolder whose name matches size data. Description
        /// words are loaded per SPU, column rules come from the template's attribute sheet, and the
        /// SPUs go into one workbook, or into several when their count exceeds the per-sheet limit.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Index 0 is the placeholder; comboBox5.Text is used below as the template folder
            // name.
            if (comboBox5.SelectedIndex == 0)
            {
                MessageBox.Show("请选择描述词库");
                return;
            }
            String mlmc = comboBox5.Text;
            String categoryName = "";
            String rootName = "";
            String leafNames = "";
            int index = 0;
            int result = 0;
            int xz = 0;
            List<XSp> spulist = new List<XSp>();
            // Walks root, subfolder, file, SPU. xz counts checked roots and index counts checked
            // subfolders; rootName and categoryName come from the last checked file, and SPUs are
            // taken only from checked files.
            foreach (TreeNode node1 in treeView1.Nodes)
            {
                if (node1.Checked) xz++;
                foreach (TreeNode node2 in node1.Nodes)
                {
                    if (node2.Checked) index++;
                    foreach (TreeNode node3 in node2.Nodes)
                    {
                        if (node3.Checked)
                        {
                            rootName = node1.Text;
                            categoryName = node2.Text;
                            leafNames = leafNames == "" ? node3.Text : leafNames + "," + node3.Text;
                            result++;
                            foreach (TreeNode node4 in node3.Nodes)
                            {
                                if (node4.Checked)
                                {
                                    spulist.Add((node4.Tag as XSp));
                                }
                            }
                        }

                    }

                }

            }
            // The tree has a single root, so xz is 0 or 1 here.
            if (xz != 1) { MessageBox.Show("请单选1个吓级类目"); return; }
            if (index != 1) { MessageBox.Show("请单选1个类目"); return; }
            // The subfolder name selects the size data.
            PLCM plcm = GetPlcm(categoryName);
            if (plcm == null)
            {
                MessageBox.Show("无匹配的品类：" + categoryName + ",无法发布产品");
                return;
            }
            //先处理描述词
            String mscpt = flcs.描述词目录 + "\\"+ rootName + "\\";
            int noMSCount = 0;  //未匹配到描述词的SPU个数
            int yesMSCount = 0;
            foreach (XSp xsp in spulist)
            {
                // The product code is cut out of the SPU name, e.g. spumc AB12长裙 with cpdm AB12
                // gives 长裙, so 长裙.txt is read; Replace removes every occurrence.
                String fgz = xsp.spumc.Replace(xsp.cpdm, "");
                xsp.msclist = new List<string>();
                String mscfile = mscpt+fgz+".txt";
                // GetMSC returns an empty list for a missing file, so the Count check below holds
                // and such SPUs fall into noMSCount.
                xsp.msclist =  GetMSC(mscfile);
                
                if (xsp.msclist.Count > 0)
                { yesMSCount++; }
                else
                {
                    noMSCount++;
                }
               
            }
            this.label3.Text = "选中下级类目：" + rootName + "\n上级类目：" + categoryName + "\n子品个数：" + spulist.Count.ToString() + "\n获取到描述信息的个数：" + yesMSCount.ToString()
                + "\n";

            // comboBox2 order is 0 请选择, 1 公式计算, 2 设定运费, 3 原价发布; the index goes straight to the
            // price switch, where 0 matches no case and leaves the price at 0.
            int fslx=comboBox2.SelectedIndex;    //运费发送类型

            // bgmbPath and scfile name the same file: ReadExcelX reads column rules from its first
            // worksheet with EPPlus, and WriteOOVersion opens it again with ClosedXML as the base
            // of each output workbook.
            String bgmbPath = AppPaths.Root + FileCatalog.ExcelOutputDir + mlmc + "\\" + "OZON电脑端-属性表.xlsx";
            BGCS bgcs = ReadExcelX(bgmbPath);

            String scfile= AppPaths.Root + FileCatalog.ExcelOutputDir + mlmc + "\\" + "OZON电脑端-属性表.xlsx";

            // The control allows 1 to 10000, default 10.
            int spulimit = (int)numericUpDown1.Value;   //上传商品的个数限制
            this.label4.Text = "正在生成表格..";

            if (spulist.Count <= spulimit)  //单个文档就可以完成
            {
                //保存路径
                int i = 1;
                String savepath = "";
                // Tries suffixes 1, 2, 3 and so on until the workbook in folder
                // <date><template><i> does not exist, so earlier outputs of the same day are not
                // overwritten.
                while (true)
                {
                    savepath = AppPaths.Root + FileCatalog.ExcelSubmitDir + DateTime.Now.ToString("yyyy-MM-dd") + mlmc + i.ToString() + "\\" + "OZON电脑端-属性表.xlsx";
                    if (File.Exists(savepath) == false)
                    {
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
                
               this.WriteOOVersion(scfile, savepath, spulist, plcm, bgcs, fslx,ozon);
                // hh gives a 12-hour clock.
                label4.Text = DateTime.Now.ToString("hh:mm:ss") + '/' + mlmc + i.ToString();

            }
            else //需要分批次
            {                int i = 1;
                String savepath = "";
                while (true)
                {
                     // Same probe as above, but on the _0 folder of batch i.
                     savepath = AppPaths.Root + FileCatalog.ExcelSubmitDir + DateTime.Now.ToString("yyyy-MM-dd") + mlmc + i.ToString() + "_0" + "\\" + "OZON电脑端-属性表.xlsx";
                    if (File.Exists(savepath) == false)
                    {
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
                // The probe checks group 0's folder. Each group p goes to a folder named i_p,
                // starting at _0.
                List<List<XSp>> splitGroups = spulist.SplitIntoGroups(spulimit);
                // Every group is written with the same template file, column rules, size data and
                // template object.
                for (int p = 0; p < splitGroups.Count; p++)
                {
                     savepath = AppPaths.Root + FileCatalog.ExcelSubmitDir + DateTime.Now.ToString("yyyy-MM-dd") + mlmc + i.ToString() + "_" + p.ToString() + "\\" + "OZON电脑端-属性表.xlsx";
                    WriteOOVersion(scfile, savepath, splitGroups[p], plcm, bgcs, fslx, ozon);
                }
                this.label4.Text = "共生成" + splitGroups.Count.ToString() + "个文档：" + DateTime.Now.ToString("hh:mm:ss") + '/' + mlmc + i.ToString() + "/" + (1).ToString();
            }



            
        }

        /// <summary>
        /// Reads the file as UTF-8, trims each line and drops duplicates, so lines "a", " a " and
        /// "b" give two words; blank lines add one empty string. A missing file gives an empty
        /// list.
        /// </summary>
        public List<string> GetMSC(string mscpt)
        {
            if (File.Exists(mscpt))
            {
                string[] content = File.ReadAllLines(mscpt, Encoding.UTF8);
                HashSet<string> uniqueRows = new HashSet<string>();//去重
                foreach (String line in content)
                {
                    uniqueRows.Add(line.TrimStart().TrimEnd());
                }
                return uniqueRows.ToList();
            }
            else
            {
                return new List<string>();
            }

        }

        /// <summary>
        /// Builds the template object for folder mlmc under ExcelTemplateDir, taking the form's
        /// current flcs; LoadLMBTC gets the folder path without a trailing backslash and LoadLMSZ
        /// with one.
        /// </summary>
        private OZON ReadOzon(String mlmc)
        {
            OZON ozon = new OZON();
            ozon.lmmc = mlmc;
            ozon.flcs = this.flcs;

            String desDirPath = AppPaths.Root + FileCatalog.ExcelTemplateDir + mlmc;  //类目模板相对路径
            ozon.LoadLMBTC(mlmc, desDirPath);
            ozon.LoadLMSZ(desDirPath + "\\");
            return ozon;
        }

        /// <summary>
        /// Copies the workbook at ooPath to fullfileName with one row per matching SKU. It inserts
        /// a blank row below row 5 for every SKU of every SPU, then writes from row 5, advancing
        /// only for SKUs whose code is both in bgcs.wdzdlist and in the size data. Three side
        /// sheets get one row per SKU when the matching template field is non-empty.
        /// </summary>
        private void WriteOOVersion(String ooPath, string fullfileName, List<XSp> xslist, PLCM cmlist, BGCS bgcs, int fslx,OZON ozon)
        {
            using (var workbook = new XLWorkbook(ooPath))
            {
                var worksheet = workbook.Worksheet("小秘书产品资料");

                //小秘书产品资料 工作簿

                int fatherspuNum = 0;  //子商品的个数
                // Counts SKUs, e.g. 3 SPUs with 2 skc entries of 4 SKUs each give 24 inserted
                // rows.
                foreach (XSp xp in xslist)
                {
                    foreach (Skc skc in xp.spu.skclist)
                    {
                        fatherspuNum = fatherspuNum + skc.skulist.Count;
                    }
                }
                worksheet.Range(5, 1, 5, 1).InsertRowsBelow(fatherspuNum);
                int i = 5;
                foreach (XSp f in xslist)
                {
                    // Image base from config.ini plus the SPU folder with 父_ swapped for 商品指南_,
                    // e.g. folder 父_A1 becomes 商品指南_A1.
                    String URL = currentConfig.get("图片地址") + "/" + f.ml.Replace("父_", "商品指南_");
                    // weight numbers the written rows of one SPU from 1 and restarts for the next
                    // SPU.
                    int weight = 1;
                    List<string> tpmcnames = new List<string>();  //头部名称集合

                    //如果包含尾部商品，那么在这里单独处理
                    String videoName = "";

                    // Names containing 尾部_视频 are joined into one comma-separated string; names
                    // containing 头部_图片 are collected for the rich text.
                    foreach (String tpmc in f.tpmclist)
                    {
                        if (tpmc.IndexOf("尾部_视频") != -1)
                        {
                            videoName = videoName == "" ? URL + @"\" + tpmc : videoName + "," + URL + @"\" + tpmc;
                        }
                        else if (tpmc.IndexOf("头部_图片") != -1)
                        {
                            String pm = URL + "\\" + tpmc;
                            tpmcnames.Add(pm);
                        }
                    }

                    //******************此处生成富文本********************
                    String jswz = BuildRichText(ozon, tpmcnames);

                    //按随机方式哪一个作为名称的前缀
                    String title = ozon.btqzlist[random.Next(0, ozon.btqzlist.Count)];

                    // Both texts are built once per SPU; their {尺码} placeholder is replaced per
                    // SKU below.
                    String seotitle = ozon.sbt.GetOCZNTitle(f.msclist, ozon.flcs.简介标签数量,"");

                    String ocznjj = ozon.sbt.GetOCZNJJ(f.msclist, ozon.flcs.主题标签数量, "2025新款");

                    foreach (Skc skc in f.spu.skclist)
                    {
                        foreach (Sku skxx in skc.skulist)
                        {
                            // The code is the second '-' part of the SKU name, e.g. A12长裙-M gives
                            // M, matching the codes ReadExcelX stored.
                            String cmofsku = skxx.skumc.Split('-')[1];
                            CMinfo cm = GetCM(cmofsku, cmlist);
                            // SKUs missing from the sheet rules or the size data get no row and
                            // advance neither i nor weight.
                            if (bgcs.wdzdlist.ContainsKey(cmofsku))
                            {
                                // Letters and punctuation are stripped from the part before the
                                // first '-', e.g. AB12长裙 becomes 12长裙; this goes to the pdf文件名称
                                // column.
                                String typetemp = Regex.Replace(skxx.skumc.Split('-')[0],@"[a-zA-Z\p{P}]","");
                                WDXX wdxx = bgcs.wdzdlist[cmofsku];
                                //遍历所有属性
                                if (cm != null)
                                {
                                    String picUrl = URL + @"\" + skxx.tpmc;  //图片相对路径
                                    double price = 0;
                                    // cm.zl times 1000 is compared with 500: at 500 or more the
                                    // standard waybill fee replaces the economy one, e.g. zl 0.5
                                    // gives 500 and the standard fee.
                                    double weightg = cm.zl * 1000;
                                    double waybilfee = flcs.经济挂号费;   //运单费             
                                    if (weightg >= 500) { waybilfee = flcs.标准挂号费; }
                                    switch (fslx)
                                    {
                                        case 1: //先按经济费用计算，折后价达到成交标准时改用标准费用
                                            // Cost plus per-gram freight and waybill fee, grossed
                                            // up for profit, then for commission, promotion and
                                            // loss shares, plus 杂项, then for the discount. E.g.
                                            // cost 20, 200 g at 0.05 and fee 5 give 35; /0.7 = 50;
                                            // /(1−0.1−0.1−0.05) = 66.67; +0; /(1−0.4) = 111.11.
                                            // The standard variant swaps in the standard per-gram
                                            // rate and fee.
                                            double toOZON = ((cm.price + (cm.zl * 1000) * flcs.经济每克运费 + waybilfee) / (1 - flcs.利润率) / (1 - flcs.推广占比 - flcs.佣金 - flcs.货损率) + flcs.杂项) / (1 - flcs.活动折扣);

                                            //使用标准费用计算
                                            double toOZONval1 = ((cm.price + (cm.zl * 1000) * flcs.标准每克运费 + flcs.标准挂号费) / (1 - flcs.利润率) / (1 - flcs.推广占比 - flcs.佣金 - flcs.货损率) + flcs.杂项) / (1 - flcs.活动折扣);

                                            // With the numbers above, 99.88 × 0.6 = 59.93. If 成交标准
                                            // is 60, the economy price is kept.
                                            if (toOZON * (1 - flcs.活动折扣) < flcs.成交标准) { price = toOZON; }
                                            else { price = toOZONval1; }
                                            break;
                                        case 2:  //使用运营人员设定的运费计算价格
                                            // Uses ykj grossed up for the fee shares, plus 杂项,
                                            // then for the discount, with no profit or freight
                                            // terms: ykj 60, shares 0.25, 杂项 0, discount 0.4 give
                                            // 60/0.75 = 80, then 80/0.6 = 133.33.
                                            price = (cm.ykj / (1 - flcs.佣金 - flcs.货损率 - flcs.推广占比) + flcs.杂项) / (1 - flcs.活动折扣);
                                            break;
                                        case 3:  //原样发货，无最低价格限制
                                            price = cm.ykj;
                                            break;
                                    }

                                    // Rounded to 2 places; the retail price written below is three
                                    // times this, e.g. 111.11 gives 333.33.
                                    price = Math.Round(price, 2);
                                    double oldprice = price * 3;

                                    // pos is the 1-based sheet column; btxxlist[pos − 1] is that
                                    // column's rule because ReadExcelX read columns left to right,
                                    // and colName comes from row 2 of this sheet. Headers must
                                    // match the texts below exactly; a 默认值 column with any other
                                    // header gets nothing written.
                                    for (int pos = 1; pos <= bgcs.btxxlist.Count; pos++)
                                    {
                                        //遍历标题的表头，不同表头的赋值方式不一样

                                        //枚举还是用if更容易理解
                                        BGXX bgbt = bgcs.btxxlist[pos - 1];
                                        String colName = worksheet.Cell(2, pos).Value.ToString();
                                        if (bgbt.lx == "默认值")
                                        {
                                            if (colName == "产品序号")
                                            {
                                                worksheet.Cell(i, pos).Value = weight;
                                            }
                                            else if (colName == "产品名称（必填）")
                                            {
                                                worksheet.Cell(i, pos).Value = skxx.skumc;
                                            }
                                            else if (colName == "颜色名称（必填）（成品颜色分类）")
                                            {
                                                // Random title prefix, a backslash, then the size
                                                // name.
                                                worksheet.Cell(i, pos).Value = title + @"\" + cm.yccmmc;
                                            }
                                            else if (colName == "卖家sku编码 (Offer ID)（必填）")
                                            {
                                                worksheet.Cell(i, pos).Value = skxx.skumc;
                                            }
                                            else if (colName == "图片（Primary image）（主图）（必填）")
                                            {
                                                worksheet.Cell(i, pos).Value = picUrl;
                                            }
                                            else if (colName == "建议零售价(RSP)（必填）")
                                            {
                                                worksheet.Cell(i, pos).Value = Math.Round(oldprice,2);
                                            }
                                            else if (colName == "*重量")
                                            {
                                                worksheet.Cell(i, pos).Value = weightg;
                                            }
                                            else if (colName == "深(cm)" + "*")
                                            {
                                                // Each dimension is written times 10; 深 takes kuan,
                                                // 高 takes gao and 宽 takes cun.
                                                worksheet.Cell(i, pos).Value = cm.kuan*10;
                                            }
                                            else if (colName == "高(cm)" + "*")
                                            {
                                                worksheet.Cell(i, pos).Value = cm.gao*10;
                                            }
                                            else if (colName == "宽(cm)" + "*")
                                            {
                                                worksheet.Cell(i, pos).Value = cm.cun*10;
                                            }
                                            else if (colName == "商品数量*")
                                            {
                                                worksheet.Cell(i, pos).Value = cm.kcs;
                                            }
                                            else if (colName == "产品型号")
                                            {
                                                worksheet.Cell(i, pos).Value = f.spu.spumc;
                                            }
                                            else if (colName == "商品简介")
                                            {
                                                worksheet.Cell(i, pos).Value = videoName;
                                            }
                                            else if (colName == "富文本")
                                            {
                                                worksheet.Cell(i, pos).Value = ocznjj.Replace("{尺码}", cm.yccmmc);
                                            }
                                            else if (colName == "产品描述*")
                                            {
                                                // This column's row 7 text from the template, then
                                                // the SEO title with this SKU's size.
                                                worksheet.Cell(i, pos).Value = bgbt.nr + seotitle.Replace("{尺码}", cm.yccmmc);
                                            }
                                            else if (colName == "活动链接")
                                            {
                                                worksheet.Cell(i, pos).Value = jswz;
                                            }
                                            else if (colName == "pdf文件名称")
                                            {
                                                worksheet.Cell(i, pos).Value = typetemp;
                                            }

                                        }
                                        else if (bgbt.lx == "单个值")
                                        {
                                            // For 单个值 columns the value stored for this code under
                                            // key pos is used.
                                            if (colName == ("描述中的尺码" + "*"))
                                            {
                                                worksheet.Cell(i, pos).Value = wdxx.dbzdlist[pos] + seotitle.Replace("{尺码}", cm.yccmmc);
                                            }
                                            else
                                            {
                                                // Values in these columns must parse as integers. An
                                                // empty value is written as it is.
                                                if (colName.IndexOf("是否") != -1 && wdxx.dbzdlist[pos] != "")
                                                {
                                                    worksheet.Cell(i, pos).Value = Convert.ToInt32(wdxx.dbzdlist[pos]);
                                                }
                                                else
                                                {
                                                    worksheet.Cell(i, pos).Value = wdxx.dbzdlist[pos];
                                                }

                                            }
                                        }

                                    }
                                    // Both counters advance only after a row was written.
                                    weight++;
                                    i++;
                                }
                            }

                        }
                    }

                }

                //写入视频、封面和PDF附表
                if (ozon.spurl.Length > 0)
                {
                    // From row 5, one row per SKU of every SPU, each with the same spwjmc and
                    // spurl; written only when spurl is non-empty.
                    var detailWork = workbook.Worksheet("视频详情页");
                    int j = 5;
                    foreach (XSp f in xslist)
                    {
                        foreach (Skc skc in f.spu.skclist)
                        {
                            foreach (Sku skxx in skc.skulist)
                            {

                                detailWork.Cell(j, 1).Value = skxx.skumc;
                                detailWork.Cell(j, 2).Value = ozon.spwjmc;
                                detailWork.Cell(j, 3).Value = ozon.spurl;
                                j++;
                            }
                        }
                    }
                }
                if (ozon.spfmurl.Length > 0)
                {
                    // Same row layout, each with spfmurl; written only when spfmurl is non-empty.
                    var detailWork = workbook.Worksheet("主图表格");
                    int j = 5;
                    foreach (XSp f in xslist)
                    {
                        foreach (Skc skc in f.spu.skclist)
                        {
                            foreach (Sku skxx in skc.skulist)
                            {
                                detailWork.Cell(j, 1).Value = skxx.skumc;
                                detailWork.Cell(j, 2).Value = ozon.spfmurl;
                                j++;
                            }
                        }
                    }
                }

                if (ozon.pdfwjmc.Length > 0)
                {
                    // Same row layout, each with pdfwjmc and pdfurl; written only when pdfwjmc is
                    // non-empty.
                    var detailWork = workbook.Worksheet("PDF文件");
                    int j = 5;
                    foreach (XSp f in xslist)
                    {
                        foreach (Skc skc in f.spu.skclist)
                        {
                            foreach (Sku skxx in skc.skulist)
                            {
                                detailWork.Cell(j, 1).Value = skxx.skumc;
                                detailWork.Cell(j, 2).Value = ozon.pdfwjmc;
                                detailWork.Cell(j, 3).Value = ozon.pdfurl;
                                j++;
                            }
                        }
                    }
                }


                // Saved to the new path; ooPath is not written back.
                workbook.SaveAs(fullfileName);
            }
        }

        private string GetTopicTitle(List<string> btqzlist, OZON ozon)
        {
            // Same builder as the SEO title in WriteOOVersion, but with 主题标签数量 as the count.
            return ozon.sbt.GetOCZNTitle(btqzlist, ozon.flcs.主题标签数量,"");
        }

        private string BuildRichText(OZON ozon, List<string> btqzlist)
        {
            // Each URL becomes a line with its <img> tag, the first prefixed 请选择尺码 and the rest
            // 或选择, joined by <br>. The block follows an <article>包含配件：</article> heading and
            // replaces the literal word accessories in fnr; <posturl> becomes a line with spurl
            // when spwjmc is non-empty, or is removed.
            String posturl = "";
            if (ozon.spwjmc.Length > 0)
            {
                posturl = "\n视频链接：" + ozon.spurl + "\n";
            }
            String xq = "";
            foreach (String name in btqzlist)
            {
                xq = xq == "" ? "•请选择尺码：“" + name + "”<br><img src=\"" + name + "\">" : xq + "<br>" + "•或选择：“" + name + "”<br><img src=\"" + name + "\">";
            }
            String accessories = "<article>包含配件：</article>" + xq +"\n </div>";
            String para = ozon.fnr.Replace("<posturl>", posturl).Replace("accessories", accessories);
            return para;
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // Wired to comboBox5.SelectedIndexChanged. Loads the chosen template and shows its
            // status: fnr counts as loaded only above 50 characters, and spwjmc, spfmurl and
            // pdfwjmc only above 3. Choosing the placeholder resets the labels but keeps whatever
            // template was loaded before.
            if (comboBox5.SelectedIndex > 0)
            {
                String plmc = comboBox5.Text;
                ozon = ReadOzon(plmc);
                label7.Text = ozon.lmmc;
                if (ozon.sbt != null)
                {
                    label14.Text = "模板数据已加载";
                    label14.ForeColor = Color.Black;
                }
                else
                {
                    label14.Text = "模板错误或为空";
                    label14.ForeColor = Color.Red;
                }
                label11.Text = ozon.btqzlist.Count.ToString() + "个集";
                if (ozon.fnr.Length > 50)
                {
                    label12.Text = "已加载.";
                }
                else
                {
                    label12.Text = "无";
                }

                if (ozon.spwjmc.Length > 3)
                {
                    label13.Text = ozon.spwjmc;
                }
                else
                {
                    label13.Text = "未匹配";
                }
                if (ozon.spfmurl.Length > 3)
                {
                    label15.Text = "视频封面封面地址在xlsx";
                }
                else
                {
                    label15.Text = "文件不存在";
                }
                if (ozon.pdfwjmc.Length > 3)
                {
                    label1.Text = ozon.pdfwjmc;
                }
                else
                {
                    label1.Text = "文件不存在";
                }
            }
            else
            {
                label7.Text = "未定义";
                label14.Text = "未知S";
                label11.Text = "无";
                label12.Text = "无";
                label13.Text = "无";
                label15.Text = "无";
                label1.Text = "无";
            }

        }

        //添加富文本测试
        private void Button4_Click(object sender, EventArgs e)
        {
            // Runs the title and text builders on three dummy words and discards the results; it
            // needs a template loaded first.
            List<string> mscio = new List<string>();

            mscio.Add("a");
            mscio.Add( "b");
            mscio.Add( "c");

            ozon.sbt.GetOCZNJJ(mscio,ozon.flcs.主题标签数量, "2025新款");


            String btqz =  ozon.btqzlist[random.Next(0,ozon.btqzlist.Count)];
            String skumc = ozon.sbt.GetTitleX(mscio, btqz);
            ozon.sbt.GetOCZNTitle(mscio,ozon.flcs.简介标签数量,"");
            int shu = skumc.Length;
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
        /// Besides layout, this wires the events: tree AfterCheck and AfterSelect, the load,
        /// generate and hidden buttons, comboBox5 SelectedIndexChanged to Button3_Click, and the
        /// form's Load to Form1_Load. button1, button4, button6 and checkBox1 are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.comboBox1 = new ComboBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label8 = new Label();
            this.treeView1 = new TreeView();
            this.button5 = new Button();
            this.splitContainer1 = new SplitContainer();
            this.label58 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.comboBox2 = new ComboBox();
            this.checkBox1 = new CheckBox();
            this.button6 = new Button();
            this.button1 = new Button();
            this.label4 = new Label();
            this.label7 = new Label();
            this.label1 = new Label();
            this.label15 = new Label();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label11 = new Label();
            this.label14 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            this.label23 = new Label();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label26 = new Label();
            this.label27 = new Label();
            this.label28 = new Label();
            this.label29 = new Label();
            this.label30 = new Label();
            this.label3 = new Label();
            this.label31 = new Label();
            this.label32 = new Label();
            this.label33 = new Label();
            this.label34 = new Label();
            this.label35 = new Label();
            this.label36 = new Label();
            this.label37 = new Label();
            this.label38 = new Label();
            this.label39 = new Label();
            this.label40 = new Label();
            this.label41 = new Label();
            this.label42 = new Label();
            this.label43 = new Label();
            this.label44 = new Label();
            this.label45 = new Label();
            this.label46 = new Label();
            this.label47 = new Label();
            this.label48 = new Label();
            this.label49 = new Label();
            this.label50 = new Label();
            this.label51 = new Label();
            this.label52 = new Label();
            this.label53 = new Label();
            this.label54 = new Label();
            this.label55 = new Label();
            this.label56 = new Label();
            this.label57 = new Label();
            this.comboBox5 = new ComboBox();
            this.button2 = new Button();
            this.button4 = new Button();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.numericUpDown1).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(48, 22);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 85;
            this.label2.Text = "类目：";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(95, 19);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(175, 20);
            this.comboBox1.TabIndex = 84;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(170, 64);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 12);
            this.label5.TabIndex = 81;
            this.label5.Text = "文件";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(107, 64);
            this.label6.Name = "label6";
            this.label6.Size = new Size(29, 12);
            this.label6.TabIndex = 82;
            this.label6.Text = "目录";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(44, 64);
            this.label8.Name = "label8";
            this.label8.Size = new Size(29, 12);
            this.label8.TabIndex = 83;
            this.label8.Text = "类目";
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new Point(16, 82);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(357, 555);
            this.treeView1.TabIndex = 80;
            this.treeView1.AfterCheck += new TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // button5
            // 
            this.button5.Location = new Point(276, 13);
            this.button5.Name = "button5";
            this.button5.Size = new Size(97, 30);
            this.button5.TabIndex = 79;
            this.button5.Text = "加载商品";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.button5);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label8);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.button4);
            this.splitContainer1.Panel2.Controls.Add(this.label58);
            this.splitContainer1.Panel2.Controls.Add(this.numericUpDown1);
            this.splitContainer1.Panel2.Controls.Add(this.comboBox2);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox1);
            this.splitContainer1.Panel2.Controls.Add(this.button6);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.label15);
            this.splitContainer1.Panel2.Controls.Add(this.label13);
            this.splitContainer1.Panel2.Controls.Add(this.label12);
            this.splitContainer1.Panel2.Controls.Add(this.label11);
            this.splitContainer1.Panel2.Controls.Add(this.label14);
            this.splitContainer1.Panel2.Controls.Add(this.label16);
            this.splitContainer1.Panel2.Controls.Add(this.label17);
            this.splitContainer1.Panel2.Controls.Add(this.label18);
            this.splitContainer1.Panel2.Controls.Add(this.label19);
            this.splitContainer1.Panel2.Controls.Add(this.label20);
            this.splitContainer1.Panel2.Controls.Add(this.label21);
            this.splitContainer1.Panel2.Controls.Add(this.label22);
            this.splitContainer1.Panel2.Controls.Add(this.label23);
            this.splitContainer1.Panel2.Controls.Add(this.label24);
            this.splitContainer1.Panel2.Controls.Add(this.label25);
            this.splitContainer1.Panel2.Controls.Add(this.label26);
            this.splitContainer1.Panel2.Controls.Add(this.label27);
            this.splitContainer1.Panel2.Controls.Add(this.label28);
            this.splitContainer1.Panel2.Controls.Add(this.label29);
            this.splitContainer1.Panel2.Controls.Add(this.label30);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.label31);
            this.splitContainer1.Panel2.Controls.Add(this.label32);
            this.splitContainer1.Panel2.Controls.Add(this.label33);
            this.splitContainer1.Panel2.Controls.Add(this.label34);
            this.splitContainer1.Panel2.Controls.Add(this.label35);
            this.splitContainer1.Panel2.Controls.Add(this.label36);
            this.splitContainer1.Panel2.Controls.Add(this.label37);
            this.splitContainer1.Panel2.Controls.Add(this.label38);
            this.splitContainer1.Panel2.Controls.Add(this.label39);
            this.splitContainer1.Panel2.Controls.Add(this.label40);
            this.splitContainer1.Panel2.Controls.Add(this.label41);
            this.splitContainer1.Panel2.Controls.Add(this.label42);
            this.splitContainer1.Panel2.Controls.Add(this.label43);
            this.splitContainer1.Panel2.Controls.Add(this.label44);
            this.splitContainer1.Panel2.Controls.Add(this.label45);
            this.splitContainer1.Panel2.Controls.Add(this.label46);
            this.splitContainer1.Panel2.Controls.Add(this.label47);
            this.splitContainer1.Panel2.Controls.Add(this.label48);
            this.splitContainer1.Panel2.Controls.Add(this.label49);
            this.splitContainer1.Panel2.Controls.Add(this.label50);
            this.splitContainer1.Panel2.Controls.Add(this.label51);
            this.splitContainer1.Panel2.Controls.Add(this.label52);
            this.splitContainer1.Panel2.Controls.Add(this.label53);
            this.splitContainer1.Panel2.Controls.Add(this.label54);
            this.splitContainer1.Panel2.Controls.Add(this.label55);
            this.splitContainer1.Panel2.Controls.Add(this.label56);
            this.splitContainer1.Panel2.Controls.Add(this.label57);
            this.splitContainer1.Panel2.Controls.Add(this.comboBox5);
            this.splitContainer1.Panel2.Controls.Add(this.button2);
            this.splitContainer1.Size = new Size(1187, 649);
            this.splitContainer1.SplitterDistance = 393;
            this.splitContainer1.TabIndex = 86;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new Point(212, 75);
            this.label58.Name = "label58";
            this.label58.Size = new Size(41, 12);
            this.label58.TabIndex = 92;
            this.label58.Text = "个商品";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(113, 71);
            this.numericUpDown1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(93, 21);
            this.numericUpDown1.TabIndex = 91;
            this.numericUpDown1.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "请选择",
            "公式计算",
            "设定运费",
            "原价发布"});
            this.comboBox2.Location = new Point(113, 40);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(175, 20);
            this.comboBox2.TabIndex = 90;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(689, 205);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(60, 16);
            this.checkBox1.TabIndex = 88;
            this.checkBox1.Text = "备用";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // button6
            // 
            this.button6.Location = new Point(687, 151);
            this.button6.Name = "button6";
            this.button6.Size = new Size(75, 23);
            this.button6.TabIndex = 87;
            this.button6.Text = "备用";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(674, 113);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 86;
            this.button1.Text = "读取属性表";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.Button1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(143, 172);
            this.label4.Name = "label4";
            this.label4.Size = new Size(11, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(137, 113);
            this.label7.Name = "label7";
            this.label7.Size = new Size(11, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(143, 470);
            this.label1.Name = "label1";
            this.label1.Size = new Size(11, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "-";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(143, 446);
            this.label15.Name = "label15";
            this.label15.Size = new Size(11, 12);
            this.label15.TabIndex = 1;
            this.label15.Text = "-";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(143, 419);
            this.label13.Name = "label13";
            this.label13.Size = new Size(11, 12);
            this.label13.TabIndex = 1;
            this.label13.Text = "-";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(143, 390);
            this.label12.Name = "label12";
            this.label12.Size = new Size(11, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "-";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(143, 362);
            this.label11.Name = "label11";
            this.label11.Size = new Size(11, 12);
            this.label11.TabIndex = 1;
            this.label11.Text = "-";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(143, 336);
            this.label14.Name = "label14";
            this.label14.Size = new Size(11, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "-";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(456, 569);
            this.label16.Name = "label16";
            this.label16.Size = new Size(11, 12);
            this.label16.TabIndex = 1;
            this.label16.Text = "-";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(456, 543);
            this.label17.Name = "label17";
            this.label17.Size = new Size(11, 12);
            this.label17.TabIndex = 1;
            this.label17.Text = "-";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(456, 519);
            this.label18.Name = "label18";
            this.label18.Size = new Size(11, 12);
            this.label18.TabIndex = 1;
            this.label18.Text = "-";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(456, 496);
            this.label19.Name = "label19";
            this.label19.Size = new Size(11, 12);
            this.label19.TabIndex = 1;
            this.label19.Text = "-";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(456, 473);
            this.label20.Name = "label20";
            this.label20.Size = new Size(11, 12);
            this.label20.TabIndex = 1;
            this.label20.Text = "-";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(456, 451);
            this.label21.Name = "label21";
            this.label21.Size = new Size(11, 12);
            this.label21.TabIndex = 1;
            this.label21.Text = "-";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(456, 428);
            this.label22.Name = "label22";
            this.label22.Size = new Size(11, 12);
            this.label22.TabIndex = 1;
            this.label22.Text = "-";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(456, 406);
            this.label23.Name = "label23";
            this.label23.Size = new Size(11, 12);
            this.label23.TabIndex = 1;
            this.label23.Text = "-";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(456, 381);
            this.label24.Name = "label24";
            this.label24.Size = new Size(11, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "-";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(456, 336);
            this.label25.Name = "label25";
            this.label25.Size = new Size(11, 12);
            this.label25.TabIndex = 1;
            this.label25.Text = "-";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(456, 358);
            this.label26.Name = "label26";
            this.label26.Size = new Size(11, 12);
            this.label26.TabIndex = 1;
            this.label26.Text = "-";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new Point(143, 550);
            this.label27.Name = "label27";
            this.label27.Size = new Size(11, 12);
            this.label27.TabIndex = 1;
            this.label27.Text = "-";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(143, 575);
            this.label28.Name = "label28";
            this.label28.Size = new Size(11, 12);
            this.label28.TabIndex = 1;
            this.label28.Text = "-";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(143, 500);
            this.label29.Name = "label29";
            this.label29.Size = new Size(11, 12);
            this.label29.TabIndex = 1;
            this.label29.Text = "-";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(143, 524);
            this.label30.Name = "label30";
            this.label30.Size = new Size(11, 12);
            this.label30.TabIndex = 1;
            this.label30.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(137, 140);
            this.label3.Name = "label3";
            this.label3.Size = new Size(11, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "-";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new Point(18, 43);
            this.label31.Name = "label31";
            this.label31.Size = new Size(89, 12);
            this.label31.TabIndex = 85;
            this.label31.Text = "运费计算方式：";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(66, 17);
            this.label32.Name = "label32";
            this.label32.Size = new Size(41, 12);
            this.label32.TabIndex = 85;
            this.label32.Text = "模板：";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(42, 172);
            this.label33.Name = "label33";
            this.label33.Size = new Size(89, 12);
            this.label33.TabIndex = 1;
            this.label33.Text = "表格生成状态：";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(18, 73);
            this.label34.Name = "label34";
            this.label34.Size = new Size(89, 12);
            this.label34.TabIndex = 1;
            this.label34.Text = "每表商品上限：";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(66, 113);
            this.label35.Name = "label35";
            this.label35.Size = new Size(65, 12);
            this.label35.TabIndex = 1;
            this.label35.Text = "当前模板：";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(66, 470);
            this.label36.Name = "label36";
            this.label36.Size = new Size(59, 12);
            this.label36.TabIndex = 1;
            this.label36.Text = "PDF文件：";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(60, 446);
            this.label37.Name = "label37";
            this.label37.Size = new Size(65, 12);
            this.label37.TabIndex = 1;
            this.label37.Text = "视频封面：";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(84, 419);
            this.label38.Name = "label38";
            this.label38.Size = new Size(41, 12);
            this.label38.TabIndex = 1;
            this.label38.Text = "视频：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new Point(72, 390);
            this.label39.Name = "label39";
            this.label39.Size = new Size(53, 12);
            this.label39.TabIndex = 1;
            this.label39.Text = "富文本：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(48, 362);
            this.label40.Name = "label40";
            this.label40.Size = new Size(77, 12);
            this.label40.TabIndex = 1;
            this.label40.Text = "标题前缀：";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new Point(48, 336);
            this.label41.Name = "label41";
            this.label41.Size = new Size(77, 12);
            this.label41.TabIndex = 1;
            this.label41.Text = "模板状态：";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new Point(361, 569);
            this.label42.Name = "label42";
            this.label42.Size = new Size(77, 12);
            this.label42.TabIndex = 1;
            this.label42.Text = "描述词目录：";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new Point(343, 543);
            this.label43.Name = "label43";
            this.label43.Size = new Size(95, 12);
            this.label43.TabIndex = 1;
            this.label43.Text = "图片地址：";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new Point(349, 519);
            this.label44.Name = "label44";
            this.label44.Size = new Size(89, 12);
            this.label44.TabIndex = 1;
            this.label44.Text = "简介标签数量：";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new Point(349, 496);
            this.label45.Name = "label45";
            this.label45.Size = new Size(89, 12);
            this.label45.TabIndex = 1;
            this.label45.Text = "主题标签数量：";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new Point(373, 473);
            this.label46.Name = "label46";
            this.label46.Size = new Size(65, 12);
            this.label46.TabIndex = 1;
            this.label46.Text = "活动折扣：";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new Point(385, 451);
            this.label47.Name = "label47";
            this.label47.Size = new Size(53, 12);
            this.label47.TabIndex = 1;
            this.label47.Text = "利润率：";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new Point(373, 428);
            this.label48.Name = "label48";
            this.label48.Size = new Size(65, 12);
            this.label48.TabIndex = 1;
            this.label48.Text = "推广占比：";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new Point(397, 406);
            this.label49.Name = "label49";
            this.label49.Size = new Size(41, 12);
            this.label49.TabIndex = 1;
            this.label49.Text = "佣金：";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new Point(397, 381);
            this.label50.Name = "label50";
            this.label50.Size = new Size(41, 12);
            this.label50.TabIndex = 1;
            this.label50.Text = "杂项：";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new Point(373, 336);
            this.label51.Name = "label51";
            this.label51.Size = new Size(65, 12);
            this.label51.TabIndex = 1;
            this.label51.Text = "成交标准：";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new Point(385, 358);
            this.label52.Name = "label52";
            this.label52.Size = new Size(53, 12);
            this.label52.TabIndex = 1;
            this.label52.Text = "货损率：";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new Point(48, 550);
            this.label53.Name = "label53";
            this.label53.Size = new Size(77, 12);
            this.label53.TabIndex = 1;
            this.label53.Text = "经济挂号费：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new Point(48, 575);
            this.label54.Name = "label54";
            this.label54.Size = new Size(77, 12);
            this.label54.TabIndex = 1;
            this.label54.Text = "标准挂号费：";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new Point(36, 500);
            this.label55.Name = "label55";
            this.label55.Size = new Size(89, 12);
            this.label55.TabIndex = 1;
            this.label55.Text = "经济每克运费：";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new Point(36, 524);
            this.label56.Name = "label56";
            this.label56.Size = new Size(89, 12);
            this.label56.TabIndex = 1;
            this.label56.Text = "标准每克运费：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new Point(18, 140);
            this.label57.Name = "label57";
            this.label57.Size = new Size(113, 12);
            this.label57.TabIndex = 1;
            this.label57.Text = "选中商品统计信息：";
            // 
            // comboBox5
            // 
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new Point(113, 12);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new Size(175, 20);
            this.comboBox5.TabIndex = 84;
            this.comboBox5.SelectedIndexChanged += new EventHandler(this.Button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(294, 12);
            this.button2.Name = "button2";
            this.button2.Size = new Size(113, 52);
            this.button2.TabIndex = 0;
            this.button2.Text = "生成表格";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Location = new Point(546, 73);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 93;
            this.button4.Text = "富文本测试";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new EventHandler(this.Button4_Click);
            // 
            // OZonForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1187, 649);
            this.Controls.Add(this.splitContainer1);
            this.Name = "OZonForm";
            this.Text = "OZON表格生成";
            this.Load += new EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)this.numericUpDown1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
