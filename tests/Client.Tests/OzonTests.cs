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
        static readonly string Root = AppPaths.Root, Freight = Root + FileCatalog.lmbtc + "运费参数.txt";

        static OZonForm Open()
        {
            string msg;
            User u = Manger.Login("demo", "demo123", "test-mcode", out msg);
            Assert.NotNull(PlcmServer.Fetch(u.id, u.mcode));   // as the main window does, so LoadConfig finds the sizes
            // The shipped freight parameters, where the program reads them
            File.Copy(Path.GetDirectoryName(typeof(OzonTests).Assembly.Location) + FileCatalog.lmbtc + "运费参数.txt", Freight, true);
            var f = (OZonForm)FormatterServices.GetUninitializedObject(typeof(OZonForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(f, null);
            Set(f, "xslist", new Dictionary<string, List<XSp>>());
            Set(f, "plcmlist", new List<PLCM>());
            Set(f, "lmbtcDic", Root + FileCatalog.lmbtc);
            Set(f, "descDic", "");
            Set(f, "flcs", new FLCS());
            Set(f, "dplist", new List<DPinfo>());
            Set(f, "ctclist", new Dictionary<string, string>());
            Set(f, "usedDescKeys", new HashSet<string>());
            Set(f, "random", new Random());
            Call(f, "InitializeComponent");
            f.user = u;
            return f;
        }

        // A template folder as ReadOzon reads it: word lists (kept lines carry \k), whitelist, rich text, video line.
        static string Template()
        {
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
            foreach (var f in files) ConfigIO.A(dir + "\\" + f.Key, f.Value);
            return name;
        }

        static void Choose(ComboBox box, string text) => box.SelectedIndex = box.Items.IndexOf(text);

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
                    Choose(C<ComboBox>(f, "comboBox5"), name);
                    var ozon = (OZON)Get(f, "ozon");
                    Assert.Equal(new[] { "红色\tred\\k", "蓝色\tblue\\k" }, ozon.sbt.Btwbzdlist["A"]);
                    Assert.Equal(2, ozon.sbt.slzdlist["B"]);
                    Assert.Equal(new[] { "夏季->" }, ozon.btqzlist);
                    Assert.Equal("<div><posturl>accessories", ozon.fnr);
                    Assert.Equal("https://v.example/1.mp4", ozon.spurl);
                    Assert.Equal("演示.mp4", C<Label>(f, "label13").Text);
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
            string submit = FileCatalog.ExcelSubmitDir + DateTime.Now.ToString("yyyy-MM-dd") + name + "1";
            string cfg = Path.Combine(Root, Paths.ConfigFilePath), cats = TFFAPaths.ProductCategoryFile(Root);
            Action restore = Keep(cfg, cats, Freight);
            File.WriteAllText(cfg, "商品目录=" + goods + "\n图片地址=http://img\n");
            File.WriteAllText(cats, "[\"服装\"]");
            // Goods: category 服装, directory 短袖T恤 (a platform of the stand-in), one file, one SPU; XL has no size.
            Directory.CreateDirectory(Path.Combine(goods, "服装", "短袖T恤"));
            File.WriteAllText(Path.Combine(goods, "服装", "短袖T恤", "六月.txt"), "[{\"spumc\":\"T01\",\"cpdm\":\"T\",\"xlmc\":\"短袖\",\"ml\":\"父_T01\","
                + "\"spu\":{\"spumc\":\"T01\",\"skclist\":[{\"skcmc\":\"红\",\"skulist\":[{\"skumc\":\"T01-S\"},{\"skumc\":\"T01-M\"},{\"skumc\":\"T01-XL\"}]}]}}]");
            // The attribute table: titles in row 2, column numbers in row 5, types in row 6, defaults and rows from row 7.
            string table = Root + FileCatalog.ExcelOutputDir + name + "\\OZON电脑端-属性表.xlsx";
            ConfigIO.A(table, "");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.AddWorksheet("小秘书产品资料");
                wb.AddWorksheet("视频详情页");
                string[] titles = { "产品名称（必填）", "型号", "产品描述*", "卖家sku编码 (Offer ID)（必填）", "宽(cm)*", "深(cm)*", "高(cm)*" };
                for (int c = 1; c <= titles.Length; c++)
                {
                    ws.Cell(2, c).Value = titles[c - 1];
                    ws.Cell(5, c).Value = c;
                    ws.Cell(6, c).Value = c == 2 ? "单个值" : "默认值";
                }
                ws.Cell(7, 2).Value = "T01-S"; ws.Cell(8, 2).Value = "T01-M"; ws.Cell(9, 2).Value = "T01-XL";
                ws.Cell(7, 3).Value = "纯棉短袖。";
                wb.SaveAs(table);
            }
            try
            {
                using (OZonForm f = Open())
                {
                    f.Show();
                    Choose(C<ComboBox>(f, "comboBox1"), "服装");
                    Click(f, "button5_Click");
                    TreeNode top = C<TreeView>(f, "treeView1").Nodes[0];
                    top.Checked = top.Nodes[0].Checked = top.Nodes[0].Nodes[0].Checked = top.Nodes[0].Nodes[0].Nodes[0].Checked = true;
                    Choose(C<ComboBox>(f, "comboBox5"), name);
                    C<ComboBox>(f, "comboBox2").SelectedIndex = 2;   // the set freight: the size's ykj
                    Assert.Empty(WithDialogs(() => Click(f, "button2_Click")));
                }
                string saved = Root + submit + "\\OZON电脑端-属性表.xlsx";
                using (var wb = new XLWorkbook(saved))
                {
                    var ws = wb.Worksheet("小秘书产品资料");
                    Assert.Equal(new[] { "T01-S", "T01-M", "" }, new[] { 5, 6, 7 }.Select(r => ws.Cell(r, 1).GetString()));
                    Assert.StartsWith("纯棉短袖。舒适 ", ws.Cell(5, 3).GetString());
                    // (ykj 30 / (1 - 0.15 - 0.05 - 0.1) + 1) / (1 - 0.4); the stand-in's S is 30 × 25 × 2 cm
                    Assert.Equal(new[] { 73.1, 300, 250, 20 }, new[] { 4, 5, 6, 7 }.Select(c => ws.Cell(5, c).GetDouble()));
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
    }
}
