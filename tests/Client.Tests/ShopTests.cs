/*
 * Drives the shop admin and shop settings windows over real list and settings files, then reads
 * the saved JSON back to check what was kept. Where a test overwrites files, it captures them
 * first with FormDriver.Keep and puts them back in a finally block, so the order is keep, write,
 * run, restore. The fetch test chains login, shop id fetch, binding, save, sheet export, an edited
 * sheet and reimport. The last two tests call ShopSheetIO.NormalizeYylx and ShopIdSync.Apply
 * directly with inline inputs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using Newtonsoft.Json;
using Xunit;
using 客户端;

namespace Client.Tests
{
    /// <summary>
    /// 订单识别插件: the shop admin (DPForm) and a shop's settings (DPXXForm). The fetch test needs
    /// stubs/start-servers.
    /// </summary>
    public class ShopTests
    {
        [Fact]
        public void FetchedDxmId_IsSavedByTheAdmin_AndKeptByAReimport()
        {
            // A random file name in the temp folder keeps repeated runs from sharing a sheet, and
            // the finally block deletes it.
            string sheet = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            // Keep returns an action that restores the list file, and it runs in finally so the
            // shop list comes back even when an assert fails.
            Action restore = FormDriver.Keep(DPForm.ListFile);
            try
            {
                var site = new ZD { siteName = "US站", siteIds = "US站" };
                // The seeded shop has no dpid, so the id asserted at the end can only have come
                // from the fetch.
                ConfigIO.WriteText(DPForm.ListFile, JsonConvert.SerializeObject(new List<DPinfo>
                {
                    new DPinfo { id = 1, dpname = "演示二号店", pt = "temu", zysp = "箱包", yylx = "运营", dxmzh = "dxm_demo", dxmpass = "dxm123", lrlv = 0.3, hlv = 1, zdlist = new List<ZD> { site } }
                }));
                using (var form = new DPForm())
                {
                    // The form reads the list file when it is built and tags each row with its
                    // DPinfo, so binding this instance changes the object the form saves.
                    var dp = (DPinfo)((ListView)form.Controls["listView1"]).Items[0].Tag;
                    var d = new DLXX { dp = dp };
                    // The fetch below uses d.Http, so the login has to succeed first for the
                    // request to carry the session.
                    Assert.Equal("登录成功", d.Login());
                    string error;
                    // Bound counts the listed shops that got an id from the fetched shops, and the
                    // list here has one shop.
                    Assert.Equal(1, ShopIdSync.Apply(new List<DPinfo> { dp }, ShopIdSync.Fetch(d.Http, out error)).Bound);
                    // The fetched id is written to the list file before the import, so the
                    // reimport must keep an id it was never given.
                    form.SaveList();
                    ShopSheetIO.ExportTemplate(sheet, new List<DPinfo> { dp });
                    using (var wb = new XLWorkbook(sheet))   // 利润率 left blank, 主营商品 changed, 平台 left out
                    {
                        IXLWorksheet ws = wb.Worksheet(1);
                        // Maps a header to its 1-based column; for example, a header at index 2 of
                        // TemplateHeaders gives column 3.
                        Func<string, int> col = h => Array.IndexOf(ShopSheetIO.TemplateHeaders, h) + 1;
                        ws.Cell(2, col("利润率")).Clear();
                        ws.Cell(2, col("主营商品")).Value = "服装";
                        // Deleting a column shifts the columns after it to the left, so this runs
                        // after the cells found by header position have been edited.
                        ws.Column(col("平台")).Delete();
                        wb.Save();
                    }
                    // The report is passed as the assert message, so a failed import shows its own
                    // reasons.
                    ShopSheetResult result = form.ImportSheet(sheet);
                    Assert.True(result.Ok, result.BuildReport());
                }
                // Reading the file instead of the in-memory dp checks what was stored, and Single
                // also fails if the import added a second shop.
                DPinfo back = JsonConvert.DeserializeObject<List<DPinfo>>(File.ReadAllText(DPForm.ListFile, Encoding.UTF8)).Single();
                Assert.Equal("880002", back.dpid);
                Assert.Equal("US站", back.zdlist.Single().siteName);
                // The blank rate and the missing platform column keep the stored 0.3 and "temu",
                // while the edited cell replaces 箱包 with 服装.
                Assert.Equal(new object[] { 0.3, "temu", "服装" }, new object[] { back.lrlv, back.pt, back.zysp });
            }
            finally
            {
                File.Delete(sheet);
                restore();
            }
        }

        [Fact]
        public void SettingsWindow_OffersTheShopsSites_FirstChosen()
        {
            // Two sites, so the site combo should offer one leading entry plus one entry per site.
            var dp = new DPinfo { dpid = "880001", dpname = "演示一号店", zdlist = new List<ZD> { new ZD { siteName = "美国站", siteIds = "美国站" }, new ZD { siteName = "英国站", siteIds = "英国站" } } };
            using (var form = new DPXXForm { dp = dp })
            {
                form.Show();
                // After Show, the site combo is picked as the only ComboBox with items, and Single
                // fails if any other combo was filled.
                ComboBox sites = form.Controls.OfType<ComboBox>().Single(c => c.Items.Count > 0);
                Assert.Equal(3, sites.Items.Count);
                // Index 1 is the first of the shop's sites, because index 0 is the extra leading
                // entry.
                Assert.Equal(1, sites.SelectedIndex);
                form.Close();
            }
        }

        [Fact]
        public void SettingsWindow_SiteWithEmptySavedLists_DropsThePreviousSitesChoices()
        {
            var dp = new DPinfo { dpid = "880003", dpname = "演示三号店", zdlist = new List<ZD> { new ZD { siteName = "美国站", siteIds = "美国站" }, new ZD { siteName = "英国站", siteIds = "英国站" } } };
            // Builds one saved-settings path per site from the shop id and that site's siteIds, in
            // the same order as zdlist.
            string[] files = dp.zdlist.Select(z => AppPaths.Root + ra.ua.BR() + dp.dpid + A001.a002.A("070") + z.siteIds + ".txt").ToArray();
            Action restore = FormDriver.Keep(files);
            try
            {
                // The first site's file has a "{}" line followed by JSON with one entry in each of
                // the four lists and each index set to 1.
                File.WriteAllText(files[0], "{}\n{\"cklist\":[{\"name\":\"美国仓\"}],\"yfmblist\":[{\"templateName\":\"模板\"}],\"pplist\":[{\"ppmc\":\"品牌\"}],\"mtlist\":[{\"ModelName\":\"尺码表\"}],\"ckindex\":1,\"yfmbindex\":1,\"ppindex\":1,\"mtindex\":1}", Encoding.UTF8);
                // The second site's file holds a default DPALLCS, so its saved lists are empty.
                File.WriteAllText(files[1], "{}\n" + JsonConvert.SerializeObject(new DPALLCS()), Encoding.UTF8);
                using (var form = new DPXXForm { dp = dp })
                {
                    form.Show();
                    ComboBox[] lists = new[] { "comboBox2", "comboBox3", "comboBox4", "comboBox5" }.Select(n => FormDriver.Field<ComboBox>(form, n)).ToArray();
                    // The four list combos show the first site's saved choices, index 1 in each.
                    Assert.All(lists, c => Assert.Equal(1, c.SelectedIndex));
                    FormDriver.Field<ComboBox>(form, "comboBox1").SelectedIndex = 2;
                    // Text plus all items joins to "" only when a combo is both blank and empty,
                    // so any leftover entry from the first site fails the check.
                    Assert.All(lists, c => Assert.Equal("", c.Text + string.Concat(c.Items.Cast<object>())));
                    form.Close();
                }
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void NormalizeYylx_RecognisesTheTypesItsMessageAccepts()
        {
            // "本地运营" is folded into "运营", and "自营" is not recognised, so it maps to null.
            Assert.Equal(new[] { "运营", "运营", "代加工", "返佣", null },
                new[] { "运营", "本地运营", "代加工", "返佣", "自营" }.Select(ShopSheetIO.NormalizeYylx).ToArray());
        }

        [Fact]
        public void ShopIdSync_MatchesFullAndHalfWidthBrackets()
        {
            // The stored name uses full-width brackets and the fetched name half-width ones; Apply
            // still matches them and copies ShopId.
            var dp = new DPinfo { dpname = "演示一号店（A）" };
            ShopIdSync.Apply(new List<DPinfo> { dp }, new List<RemoteShop> { new RemoteShop { ShopId = "7", Name = "演示一号店(A)" } });
            Assert.Equal("7", dp.dpid);
        }
    }
}
