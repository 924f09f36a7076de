/*
 * Drives OZonForm end to end without running its constructor. Open builds the form, Template
 * writes a template folder, Table writes an attribute workbook, and goods files go to a temp
 * directory. The tests then press the generate button. The output workbooks are read back with
 * ClosedXML and checked for row layout, SKU, description text and computed price. Every file a
 * test overwrites is saved with Keep and restored in finally, and every folder it created is
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using 客户端;
using static Client.Tests.FormDriver;

namespace Client.Tests
{
    /// <summary>
    /// OZON平台批量调价 (OZonForm). Its constructor starts with the licence check, which refuses every
    /// account here, so the form is made behind it: the constructor's own lines after the check, then
    /// InitializeComponent, and the user set as MainForm sets it. Needs stubs/start-servers.
    /// </summary>
    public class OzonTests
    {
        /// <summary>
        /// Freight sits in the lmbtc folder under the program root. The tests overwrite it, so each
        /// one wraps it in Keep.
        /// </summary>
        static readonly string Root = AppPaths.Root, Freight = Root + FileCatalog.lmbtc + "运费参数.txt";

        static OZonForm Open()
        {
            string msg;
            // Signing in and fetching the platform list needs the servers running.
            User u = Manger.Login("demo", "demo123", "test-mcode", out msg);
            Assert.NotNull(PlcmServer.Fetch(u.id, u.mcode));   // as the main window does, so LoadConfig finds the sizes
            // The shipped freight parameters, where the program reads them
            File.Copy(Path.GetDirectoryName(typeof(OzonTests).Assembly.Location) + FileCatalog.lmbtc + "运费参数.txt", Freight, true);
            // GetUninitializedObject allocates the form without running any constructor, so
            // OZonForm's constructor never runs.
            var f = (OZonForm)FormatterServices.GetUninitializedObject(typeof(OZonForm));
            // Runs the parameterless Form constructor on that object, so the base window state
            // exists before InitializeComponent adds controls.
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(f, null);
            // Handlers reached by the tests read these fields; left unset, they would be null.
            Set(f, "xslist", new Dictionary<string, List<XSp>>());
            Set(f, "plcmlist", new List<PLCM>());
            Set(f, "lmbtcDic", Root + FileCatalog.lmbtc);
            Set(f, "descDic", "");
            Set(f, "flcs", new FLCS());
            Set(f, "dplist", new List<DPinfo>());
            Set(f, "ctclist", new Dictionary<string, string>());
            Set(f, "usedDescKeys", new HashSet<string>());
            Set(f, "random", new Random());
            // InitializeComponent is not public, so it is invoked by reflection.
            Call(f, "InitializeComponent");
            f.user = u;
            return f;
        }

        // A template folder as ReadOzon reads it: word lists (kept lines carry \k), whitelist, rich text, video line.
        static string Template()
        {
            // An eight-hex-digit GUID slice keeps each template folder name unique.
            string name = "模板" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string dir = Root + FileCatalog.ExcelTemplateDir + name;
            var files = new Dictionary<string, string>
            {
                ["(eg_SPDL_Category_extB)标题"] = "AB\\k",
                ["(eg_SPDL_Category_extB)extend_content"] = "AB\\k",
                ["(eg_SPDL_Category_extB)A"] = "红色\tred\\k\n蓝色\tblue\\k\n说明行",
                ["(eg_SPDL_Category_extB)B"] = "纯棉\tcotton\\k\n亚麻\tlinen\\k",
                ["(eg_SPDL_Category_extB)效果"] = "舒适\tcomfy\\k",
                ["(eg_SPDL_Category_extB)cx"] = "新款\tnew\\k",
                ["(eg_SPDL_Category_extB)型号词汇"] = "", ["(eg_SPDL_Category_extB)后缀词汇"] = "", ["(eg_SPDL_Category_extB)主标题关键词"] = "",
                ["(EGS-CATEGORY-AUTONOMYcn)白名单设置.txt"] = "夏季->\tsummer\n无箭头",
                ["(EGS-CATEGORY-AUTONOMYcn)繁体处理内容.txt"] = "<div><posturl>accessories",
                ["(EGS-CATEGORY-AUTONOMYcn)分类处理词库.ov"] = "视频|演示.mp4|www:https://v.example/1.mp4|->",
            };
            // Each key is a file name inside the template folder, joined with a backslash.
            foreach (var f in files) ConfigIO.WriteText(dir + "\\" + f.Key, f.Value);
            return name;
        }

        /// <summary>
        /// Setting the index fires the same selection events a user choice would. If the text is
        /// absent, IndexOf gives -1 and the selection is cleared.
        /// </summary>
        static void Choose(ComboBox box, string text) => box.SelectedIndex = box.Items.IndexOf(text);

        // The attribute table: titles in row 2, column numbers in row 5, types in row 6, defaults and rows from row 7.
        static void Table(string name)
        {
            string table = Root + FileCatalog.ExcelOutputDir + name + "\\OZON电脑端-属性表.xlsx";
            ConfigIO.WriteText(table, "");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.AddWorksheet("小秘书产品资料");
                wb.AddWorksheet("视频详情页");
                string[] titles = { "产品名称（必填）", "型号", "产品描述*", "卖家sku编码 (Offer ID)（必填）", "宽(cm)*", "深(cm)*", "高(cm)*",
                    "商品数量*", "是否带电", "建议零售价(RSP)（必填）" };
                for (int c = 1; c <= titles.Length; c++)
                {
                    ws.Cell(2, c).Value = titles[c - 1];
                    ws.Cell(5, c).Value = c;
                    // Columns 2 and 9 are typed 单个值, and every other column is typed 默认值.
                    ws.Cell(6, c).Value = c == 2 || c == 9 ? "单个值" : "默认值";
                }
                // Three model rows, one for each of the S, M and XL SKUs that Spu builds for T01.
                ws.Cell(7, 2).Value = "T01-S"; ws.Cell(8, 2).Value = "T01-M"; ws.Cell(9, 2).Value = "T01-XL";
                ws.Cell(7, 3).Value = "纯棉短袖。";
                ws.Cell(7, 9).Value = "1";   // M's 是否 cell is left empty
                wb.SaveAs(table);
            }
        }

        /// <summary>
        /// One JSON goods record: an SPU with one colour and three SKUs named after the SPU with
        /// -S, -M and -XL.
        /// </summary>
        static string Spu(string name) => "{\"spumc\":\"" + name + "\",\"cpdm\":\"T\",\"xlmc\":\"短袖\",\"ml\":\"父_" + name + "\","
            + "\"spu\":{\"spumc\":\"" + name + "\",\"skclist\":[{\"skcmc\":\"红\",\"skulist\":[{\"skumc\":\"" + name + "-S\"},{\"skumc\":\"" + name + "-M\"},{\"skumc\":\"" + name + "-XL\"}]}]}}";

        // Loads the goods tree, checks every node, picks the template and the freight way.
        static void Check(OZonForm f, string name, int fslx)
        {
            Choose(Field<ComboBox>(f, "comboBox1"), "服装");
            // The button5 handler loads the goods tree for the category chosen above.
            Click(f, "button5_Click");
            TreeNode top = Field<TreeView>(f, "treeView1").Nodes[0];
            // Checking the top node, its first child and every file and SPU under it puts all the
            // goods into the run.
            top.Checked = top.Nodes[0].Checked = true;
            foreach (TreeNode file in top.Nodes[0].Nodes)
            {
                file.Checked = true;
                foreach (TreeNode spu in file.Nodes) spu.Checked = true;
            }
            Choose(Field<ComboBox>(f, "comboBox5"), name);
            // comboBox2's index selects the freight way; the tests use 2 and 1.
            Field<ComboBox>(f, "comboBox2").SelectedIndex = fslx;
        }

        [Fact]
        public void ChooseTemplate_FolderLoadsWordListsWhitelistRichTextAndVideo()
        {
            string name = Template();
            Action restore = Keep(Freight);
            try
            {
                using (OZonForm f = Open())
                {
                    f.Show();   // Form1_Load lists the template folders
                    Choose(Field<ComboBox>(f, "comboBox5"), name);
                    var ozon = (OZON)Get(f, "ozon");
                    // Only lines ending in \k are kept, so 说明行 is dropped.
                    Assert.Equal(new[] { "红色\tred\\k", "蓝色\tblue\\k" }, ozon.sbt.Btwbzdlist["A"]);
                    // B has two kept lines, so its count is 2.
                    Assert.Equal(2, ozon.sbt.slzdlist["B"]);
                    // Only whitelist lines with an arrow are kept, and only the text before the
                    // tab.
                    Assert.Equal(new[] { "夏季->" }, ozon.btqzlist);
                    Assert.Equal("<div><posturl>accessories", ozon.fnr);
                    // The video line yields the URL after www: and the file name that label13
                    // shows.
                    Assert.Equal("https://v.example/1.mp4", ozon.spurl);
                    Assert.Equal("演示.mp4", Field<Label>(f, "label13").Text);
                }
            }
            finally
            {
                restore();
                Directory.Delete(Root + FileCatalog.ExcelTemplateDir + name, true);
            }
        }

        [Fact]
        public void Generate_CheckedGoodsWithAttributeTable_WritesOneRowPerSizedSku()
        {
            string name = Template(), goods = Path.Combine(Path.GetTempPath(), "goods-" + Guid.NewGuid().ToString("N"));
            // The submit folder name joins today's date, the template name and the suffix 1.
            string submit = FileCatalog.ExcelSubmitDir + DateTime.Now.ToString("yyyy-MM-dd") + name + "1";
            string cfg = Path.Combine(Root, Paths.ConfigFilePath), cats = TFFAPaths.ProductCategoryFile(Root);
            Action restore = Keep(cfg, cats, Freight);
            // Points the goods directory at the temp folder and sets an image address.
            File.WriteAllText(cfg, "商品目录=" + goods + "\n图片地址=http://img\n");
            File.WriteAllText(cats, "[\"服装\"]");
            // Goods: category 服装, directory 短袖T恤 (a platform of the stand-in), one file, one SPU; XL has no size.
            Directory.CreateDirectory(Path.Combine(goods, "服装", "短袖T恤"));
            // This file holds a JSON array containing one SPU.
            File.WriteAllText(Path.Combine(goods, "服装", "短袖T恤", "六月.txt"), "[" + Spu("T01") + "]");
            Table(name);
            try
            {
                using (OZonForm f = Open())
                {
                    f.Show();
                    Check(f, name, 2);   // the set freight: the size's ykj
                    // WithDialogs returns the text of every message box, so an empty list means
                    // the run showed no warning or error.
                    Assert.Empty(WithDialogs(() => Click(f, "button2_Click")));
                }
                string saved = Root + submit + "\\OZON电脑端-属性表.xlsx";
                using (var wb = new XLWorkbook(saved))
                {
                    var ws = wb.Worksheet("小秘书产品资料");
                    // Data starts at row 5 of the output. S and M get rows, but XL, which has no
                    // size, does not, so row 7 is empty.
                    Assert.Equal(new[] { "T01-S", "T01-M", "" }, new[] { 5, 6, 7 }.Select(r => ws.Cell(r, 1).GetString()));
                    Assert.Equal(new[] { "T01-S", "T01-M" }, new[] { 5, 6 }.Select(r => ws.Cell(r, 4).GetString()));   // the offer ID is the SKU
                    // The description is the table's text followed by the 效果 word from the
                    // template.
                    Assert.StartsWith("纯棉短袖。舒适 ", ws.Cell(5, 3).GetString());
                    // the stand-in's S is 30 × 25 × 2 cm and gives no stock; RSP is 3 × (ykj 30 / (1 - 0.15 - 0.05 - 0.1) + 1) / (1 - 0.4)
                    Assert.Equal(new[] { 300, 250, 20, 0, 1, 219.3 }, new[] { 5, 6, 7, 8, 9, 10 }.Select(c => ws.Cell(5, c).GetDouble()));
                    Assert.Equal("", ws.Cell(6, 9).GetString());   // an empty 是否 cell stays empty
                }
            }
            finally
            {
                restore();
                Directory.Delete(goods, true);
                foreach (string d in new[] { FileCatalog.ExcelTemplateDir + name, FileCatalog.ExcelOutputDir + name, submit })
                    Directory.Delete(Root + d, true);
            }
        }

        [Fact]
        public void Generate_OneObjectPerLineFilesInBatchesTwice_KeepsEachRunAndPricesByTheDiscountedPrice()
        {
            string name = Template(), goods = Path.Combine(Path.GetTempPath(), "goods-" + Guid.NewGuid().ToString("N"));
            // Here there is no suffix, because each run's folders append a run and a batch number.
            string submit = FileCatalog.ExcelSubmitDir + DateTime.Now.ToString("yyyy-MM-dd") + name;
            string cfg = Path.Combine(Root, Paths.ConfigFilePath), cats = TFFAPaths.ProductCategoryFile(Root);
            Action restore = Keep(cfg, cats, Freight);
            File.WriteAllText(cfg, "商品目录=" + goods + "\n图片地址=http://img\n");
            File.WriteAllText(cats, "[\"服装\"]");
            // Two files of one SPU each, one object a line; description words for both SPUs.
            Directory.CreateDirectory(Path.Combine(goods, "服装", "短袖T恤"));
            // Each file holds one object per line instead of an array.
            File.WriteAllText(Path.Combine(goods, "服装", "短袖T恤", "六月.txt"), Spu("T01") + "\n");
            File.WriteAllText(Path.Combine(goods, "服装", "短袖T恤", "七月.txt"), Spu("T02") + "\n");
            Directory.CreateDirectory(Path.Combine(goods, "词", "服装"));
            // Word files named 01 and 02 give both SPUs the word 轻薄.
            foreach (string spu in new[] { "01", "02" }) File.WriteAllText(Path.Combine(goods, "词", "服装", spu + ".txt"), "轻薄\n");
            Table(name);
            try
            {
                using (OZonForm f = Open())
                {
                    // 成交标准 80 and the description word folder
                    string[] lines = File.ReadAllLines(Freight);
                    // Indexes are zero-based, so these are the freight file's 14th and 15th lines.
                    lines[13] = Path.Combine(goods, "词");
                    lines[14] = "80";
                    File.WriteAllLines(Freight, lines);
                    f.Show();
                    Check(f, name, 1);   // the formula
                    // With one SPU per batch, the two files make two batches per run.
                    Field<NumericUpDown>(f, "numericUpDown1").Value = 1;
                    Assert.Empty(WithDialogs(() => Click(f, "button2_Click")));
                    // The second run must not overwrite the first; its folders get the next run
                    // number.
                    Assert.Empty(WithDialogs(() => Click(f, "button2_Click")));
                }
                // Folder suffixes are run then batch: runs 1 and 2, each with batches 0 and 1.
                foreach (string run in new[] { "1_0", "1_1", "2_0", "2_1" })
                    using (var wb = new XLWorkbook(Root + submit + run + "\\OZON电脑端-属性表.xlsx"))
                    {
                        var ws = wb.Worksheet("小秘书产品资料");
                        Assert.Contains(" 轻薄 ", ws.Cell(5, 3).GetString());
                        // S: 39.9 + 200 g; discounted economy price 159.11 × (1 - 0.4) = 95.46 reaches 80, so the standard fee:
                        // 3 × ((39.9 + 200 × 0.06 + 5) / (1 - 0.2) / (1 - 0.1 - 0.15 - 0.05) + 1) / (1 - 0.4)
                        Assert.Equal(513.03, ws.Cell(5, 10).GetDouble());
                    }
            }
            finally
            {
                restore();
                Directory.Delete(goods, true);
                foreach (string d in new[] { FileCatalog.ExcelTemplateDir + name, FileCatalog.ExcelOutputDir + name })
                    Directory.Delete(Root + d, true);
                // Each folder is checked with Exists first, since a failed run may not have
                // created it.
                foreach (string run in new[] { "1_0", "1_1", "2_0", "2_1" })
                    if (Directory.Exists(Root + submit + run)) Directory.Delete(Root + submit + run, true);
            }
        }
    }
}
