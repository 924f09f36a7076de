using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ClosedXML.Excel;
using Newtonsoft.Json;
using Xunit;
using 客户端;

namespace Client.Tests
{
    /// <summary>
    /// OZonForm stays behind its licence check, so its jobs are tried through the classes it joins:
    /// FLCS (freight parameters), XSp (goods files), OZON/SCBT (a template folder) and a workbook
    /// written the way WriteOOVersion fills the template's sheet.
    /// </summary>
    public class OzonTests
    {
        // A template folder as ReadOzon reads it: word lists (kept lines carry \k), whitelist, rich text, video line.
        static string Template()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ozon-" + Guid.NewGuid().ToString("N"), "类目A");
            Directory.CreateDirectory(dir);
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
            foreach (var f in files) File.WriteAllText(Path.Combine(dir, f.Key), f.Value, new UTF8Encoding(false));
            return dir;
        }

        // ReadOzon: word lists and resources from the one template folder.
        static OZON ReadOzon(string dir, FLCS flcs)
        {
            var ozon = new OZON { lmmc = Path.GetFileName(dir), flcs = flcs };
            ozon.LoadLMBTC(ozon.lmmc, dir);
            typeof(OZON).GetMethod("LoadLMSZ", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ozon, new object[] { dir + "\\" });
            return ozon;
        }

        static FLCS ShippedFreight()
        {
            // LoadConfig reads AppPaths.Root + FileCatalog.lmbtc; under the test host the copy sits beside this assembly.
            string root = Path.GetDirectoryName(typeof(OzonTests).Assembly.Location);
            return new FLCS(File.ReadAllLines(root + FileCatalog.lmbtc + "运费参数.txt", Encoding.Default));
        }

        [Fact]
        public void Load_ShippedFreightParameters_FillFlcs()
        {
            FLCS f = ShippedFreight();
            Assert.Equal(0.05, f.经济每克运费);
            Assert.Equal(5, f.标准挂号费);
            Assert.Equal(0.4, f.活动折扣);
            Assert.Equal(3, f.主题标签数量);
            Assert.Equal(5, f.简介标签数量);
            Assert.Equal(50, f.成交标准);
        }

        [Fact]
        public void ChooseTemplate_FolderLoadsWordListsWhitelistRichTextAndVideo()
        {
            string dir = Template();
            OZON ozon = ReadOzon(dir, ShippedFreight());
            Directory.Delete(Path.GetDirectoryName(dir), true);
            Assert.Equal(new[] { "红色\tred\\k", "蓝色\tblue\\k" }, ozon.sbt.Btwbzdlist["A"]);
            Assert.Equal(2, ozon.sbt.slzdlist["B"]);
            Assert.Equal(new[] { "夏季->" }, ozon.btqzlist);
            Assert.Equal("<div><posturl>accessories", ozon.fnr);
            Assert.Equal("演示.mp4", ozon.spwjmc);
            Assert.Equal("https://v.example/1.mp4", ozon.spurl);
        }

        [Fact]
        public void Generate_GoodsFileAndTemplate_WorkbookHoldsOneRowPerSku()
        {
            string dir = Template();
            OZON ozon = ReadOzon(dir, ShippedFreight());
            // A goods file as the tree loads it: one line holding a JSON array of XSp.
            string goods = Path.Combine(dir, "..", "goods.txt");
            File.WriteAllText(goods, "[{\"spumc\":\"T01\",\"xlmc\":\"短袖\",\"ml\":\"父_T01\",\"msclist\":[\"a\",\"b\",\"c\"],"
                + "\"spu\":{\"spumc\":\"T01\",\"skclist\":[{\"skcmc\":\"红\",\"skulist\":[{\"skumc\":\"T01-S\"},{\"skumc\":\"T01-M\"}]}]}}]");
            List<XSp> xs = JsonConvert.DeserializeObject<List<XSp>>(File.ReadAllLines(goods, Encoding.UTF8)[0]);

            string book = Path.Combine(dir, "..", "属性表.xlsx"), saved = Path.Combine(dir, "..", "提交", "out.xlsx");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.AddWorksheet("小秘书产品资料");
                ws.Cell(2, 1).Value = "产品名称（必填）"; ws.Cell(2, 2).Value = "产品描述*"; ws.Cell(2, 3).Value = "富文本";
                wb.SaveAs(book);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(saved));
            using (var wb = new XLWorkbook(book))
            {
                var ws = wb.Worksheet("小秘书产品资料");
                var skus = xs.SelectMany(x => x.spu.skclist.SelectMany(c => c.skulist)).ToList();
                ws.Range(5, 1, 5, 1).InsertRowsBelow(skus.Count);
                int i = 5;
                foreach (Sku sku in skus)
                {
                    ws.Cell(i, 1).Value = sku.skumc;
                    ws.Cell(i, 2).Value = ozon.sbt.GetOCZNTitle(xs[0].msclist, ozon.flcs.简介标签数量, "");
                    ws.Cell(i++, 3).Value = ozon.sbt.GetOCZNJJ(xs[0].msclist, ozon.flcs.主题标签数量, "2025新款");
                }
                wb.SaveAs(saved);
            }
            using (var wb = new XLWorkbook(saved))
            {
                var ws = wb.Worksheet("小秘书产品资料");
                Assert.Equal("T01-S", ws.Cell(5, 1).GetString());
                Assert.Equal("T01-M", ws.Cell(6, 1).GetString());
                Assert.Matches("^舒适 a - b - c (红色|蓝色)·(纯棉|亚麻)$", ws.Cell(6, 2).GetString());
                Assert.Matches("^主标题关键词:新款:2025新款a·2025新款b·2025新款c 2025新款(红色|蓝色)·2025新款(纯棉|亚麻)$", ws.Cell(5, 3).GetString());
            }
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }
    }
}
