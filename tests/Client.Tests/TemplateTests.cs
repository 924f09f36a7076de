/*
 * Exercises the category template editor LMForm, its search, value-type and web dialogs, the title
 * prefix editor BtEditForm, and CMB's size-chart parsing. Template builds a one-attribute template
 * in memory, and Open binds it into the form's list the way Load would, then opens it with the
 * edit menu's handler, so several tests start from an editor filled from one template. Private
 * fields, methods and handlers are reached by name through FormDriver. The messages a handler
 * shows come back from WithDialogs and are compared with StringSource texts chosen by number, and
 * some dialogs are operated from inside the callback passed to WithDialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using 客户端;
using static Client.Tests.FormDriver;

namespace Client.Tests
{
    /// <summary>The category template editor (LMForm) and its dialogs, driven through their own handlers.</summary>
    public class TemplateTests
    {
        /// <summary>A template of one attribute (sizes S and M, no unit) as a fetch would make it.</summary>
        static LMInfo Template(string name)
        {
            // The values JSON holds two sizes, S (vid 11) and M (vid 12); templatePid 7 shows up
            // later in the attribute grid.
            var tlm = new TLM { id = 1, templatePid = 7, name = "尺码", controlType = 2, values = "[{\"vid\":11,\"value\":\"S\"},{\"vid\":12,\"value\":\"M\"}]" };
            // GetVL is called before the TLM is wrapped in an SXItem, as a fetch does.
            tlm.GetVL();
            // lmid "12345" has five characters, which the attribute fetch accepts, while the
            // shorter "12" is refused.
            return new LMInfo { lmid = "12345", lmname = name, Categorytype = "1", bzxx = new BZXX("1-a", "2-b", "http://x/p.png"), Sxlist = { new SXItem(tlm) } };
        }

        /// <summary>Lists the template as Load does and opens it with the menu's edit item.</summary>
        static LMForm Open(LMInfo t)
        {
            var f = new LMForm();
            Field<ComboBox>(f, "cbx_btqz").Items.Add(StringSource.G(19712));   // Load's "no prefix" entry
            ((List<LMInfo>)Get(f, "TFFALIST")).Add(t);
            // Binds the list from TFFALIST, so the added template appears as the first row.
            Call(f, "BindTableTFFA");
            ListView list = Field<ListView>(f, "dg_TFFALIST");
            IntPtr h = list.Handle;   // selection needs the list's window
            list.Items[0].Selected = true;
            // With the first row selected, the edit handler loads that template into the editor
            // fields.
            Click(f, "menu_edit_Click");
            return f;
        }

        [Fact]
        public void SaveOpenDelete_RefusesShortNameAndRoundTripsTheFile()
        {
            LMForm f = Open(Template("连衣裙"));       // saved without gg: opens with no spec rows
            // The list row shows the template name, a fixed separator text and then the lmid.
            Assert.Equal("连衣裙" + StringSource.G(19778) + "12345", Field<ListView>(f, "dg_TFFALIST").Items[0].SubItems[1].Text);
            Assert.Empty(Field<ListView>(f, "dg_AttrSizeGrpList").Items);
            // Index 1 is chosen in the three combos so that the save gets past these choices.
            Field<ComboBox>(f, "cbx_bzlx").SelectedIndex = 1;
            Field<ComboBox>(f, "cbx_bzxz").SelectedIndex = 1;
            Field<ComboBox>(f, "cbx_PARENTTPSC").SelectedIndex = 1;
            Field<TextBox>(f, "txt_cat_name").Text = "裙";
            // A one-character name is refused with exactly one message, and no file is written.
            Assert.Equal(new[] { StringSource.G(22428) }, WithDialogs(() => Click(f, "btn_save_Click")));

            Field<TextBox>(f, "txt_cat_name").Text = "长裙";
            // The saved file path is made from the name and the lmid, with fixed texts around
            // them.
            string file = AppPaths.Root + ra.ua.FG() + "长裙" + StringSource.G(22670) + "12345" + StringSource.G(22722);
            WithDialogs(() => Record.Exception(() => Click(f, "btn_save_Click")));   // the reload after it reads a hidden folder
            // Reads the file back and opens it in a fresh editor, so the checks cover the round
            // trip through disk.
            LMInfo saved = JsonConvert.DeserializeObject<LMInfo>(File.ReadAllText(file));
            LMForm g = Open(saved);
            Assert.Equal("长裙", Field<TextBox>(g, "txt_cat_name").Text);
            // Column 1 of the attribute row shows templatePid 7.
            Assert.Equal("7", Field<ListView>(g, "dg_AttrList").Items[0].SubItems[1].Text);

            WithDialogs(() => Record.Exception(() => Click(g, "menu_delete_Click")));
            // Deleting the opened template also removes its file.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void Login_UsesTheChosenShopAfterAValueEdit()
        {
            var f = new LMForm();
            // The wrong shop is first in the list and the right one second, so index 1 picks the
            // shop whose login should be used.
            var bad = new DPinfo { dpname = "A", dxmzh = "nobody", dxmpass = "x" };
            var good = new DPinfo { dpname = "B", dxmzh = "dxm_demo", dxmpass = "dxm123" };
            Set(f, "DPLIST", new List<DPinfo> { bad, good });
            ComboBox shops = Field<ComboBox>(f, "cbx_W_DianPuCN");
            shops.Items.AddRange(new object[] { "A", "B" });
            shops.SelectedIndex = 1;
            Call(f, "SwitchEditPanel", StringSource.G(21870));   // the value editor must leave the shop combo alone
            // RegisterThread is called directly with a null argument, so the login finishes before
            // the asserts run.
            Call(f, "RegisterThread", (object)null);
            // The login client must hold the chosen shop's own object, not a copy and not the
            // first shop.
            Assert.Same(good, ((DLXX)Get(f, "CLIENT_DLXX")).dp);
            // The status label shows the same result as a fresh login made with the chosen shop.
            Assert.Equal(new DLXX { dp = good }.Login(), Field<Label>(f, "lbl_LoginStatus").Text);
        }

        [Fact]
        public void Search_PickedCategoryFillsTheForm()
        {
            var f = new LMForm();
            var dl = new DLXX { dp = new DPinfo { dxmzh = "dxm_demo", dxmpass = "dxm123" } };
            dl.Login();
            Set(f, "CLIENT_DLXX", dl);
            Field<Button>(f, "btn_register").Text = StringSource.G(20398);   // the logged-in state the button checks
            // The second argument runs against the search dialog that the handler opens, while
            // that dialog is showing.
            WithDialogs(() => Click(f, "btn_search_Click"), d =>
            {
                Field<TextBox>(d, "txt_keyword").Text = "卫衣";
                Click(d, "btn_search_Click");
                Field<ListView>(d, "lv_lm").Items[0].Selected = true;
                Click(d, "btn_pick_Click");
            });
            // The picked category's id and path are copied into the editor's id and name boxes.
            Assert.Equal("30003", Field<TextBox>(f, "txt_cat_id").Text);
            Assert.Equal("男装/卫衣", Field<TextBox>(f, "txt_cat_name").Text);
        }

        [Fact]
        public void FetchAttributes_RefusesNoLoginAndShortIdAndReportsAFailedRequest()
        {
            var f = new LMForm();
            Field<TextBox>(f, "txt_cat_id").Text = "12345";
            Assert.Equal(new[] { StringSource.G(20410) }, WithDialogs(() => Click(f, "btn_classAttrList_Click")));   // no shop logged in yet
            Set(f, "CLIENT_DLXX", new DLXX { dp = new DPinfo { dpid = "880001" } });
            // An id of two characters is refused before any request is sent.
            Field<TextBox>(f, "txt_cat_id").Text = "12";
            Assert.Equal(new[] { StringSource.G(20770) }, WithDialogs(() => Click(f, "btn_classAttrList_Click")));
            Field<TextBox>(f, "txt_cat_id").Text = "12345";
            // With a shop set and a five-character id, the request is sent, and its failure is
            // reported in one message that begins with a fixed text.
            List<string> shown = WithDialogs(() => Click(f, "btn_classAttrList_Click"));
            Assert.StartsWith(StringSource.G(21316), Assert.Single(shown));
        }

        [Fact]
        public void TitlePrefixEditor_CreatesAFileOnceAndRefusesTheSameName()
        {
            var b = new BtEditForm();
            string name = "p" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The expected file path is the form's templateFolder plus the name and the extension
            // that ra.ua.aj() returns.
            string file = Path.Combine((string)Get(b, "templateFolder"), name + ra.ua.aj());
            Field<TextBox>(b, "newNameBox").Text = name;
            WithDialogs(() => Click(b, "CreateButton_Click"));
            Assert.True(File.Exists(file));
            // A second create with the same name is refused with one message: a fixed text
            // followed by the name.
            Assert.Equal(new[] { ra.ua.aL() + name }, WithDialogs(() => Click(b, "CreateButton_Click")));

            File.WriteAllText(file, "前缀");
            ListBox list = Field<ListBox>(b, "templateList");
            list.Items.Add(name);
            // FileShare.None locks the file, so the read triggered by selecting the item fails.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                WithDialogs(() => list.SelectedItem = name);   // the read fails while the file is locked
            // Saving after the failed read leaves the file text as it was, so no empty content is
            // written over it.
            WithDialogs(() => Click(b, "SaveButton_Click"));
            Assert.Equal("前缀", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void SizeChart_ReadsGroupsAndDimensionsFromTheListing()
        {
            // One size group with two dimensions; only 胸围 is marked necessary.
            var groups = new JObject
            {
                ["groups"] = new JArray(new JObject
                {
                    ["sizeGroup"] = new JArray(new JObject { ["id"] = 1, ["name"] = "常规" }),
                    ["version"] = 2,
                    ["groupDims"] = new JArray(new JObject { ["id"] = 5, ["name"] = "胸围", ["necessary"] = true }, new JObject { ["id"] = 6, ["name"] = "衣长" })
                }),
                ["name"] = "上衣"
            };
            var sizemap = new JObject
            {
                ["size_group_name"] = "上衣",
                ["sizeMapData"] = new JObject { ["sizeGroups"] = groups.ToString(Formatting.None) },
                ["sizeOptions"] = new JObject { ["sizeOptions"] = new JArray("S", "M") }
            };
            var listing = new JObject { ["data"] = new JObject { ["item"] = new JObject { ["cat_id"] = 30003, ["class_id"] = "9" }, ["sizemap"] = sizemap } };
            var c = new CMB(listing.ToString(Formatting.None));
            Assert.Equal("常规", Assert.Single(c.Cmgrplist).name);
            // The dimensions keep their listed order, and only the first one carries the necessary
            // flag.
            Assert.Equal(new[] { "胸围", "衣长" }, c.Cmsxlist.Select(x => x.name));
            Assert.True(c.Cmsxlist[0].necessary);
        }

        [Fact]
        public void ValueTypeDialog_WritesTheTickedValuesBackToTheGrid()
        {
            LMForm f = Open(Template("连衣裙"));
            string[] shown = null;
            WithDialogs(() => Click(f, "menu_editInputType_Click"), d =>
            {
                var all = new List<Control>();
                // Walks the dialog's controls breadth-first, so controls nested inside containers
                // are found too.
                for (var q = new Queue<Control>(new[] { (Control)d }); q.Count > 0;) { Control c = q.Dequeue(); all.Add(c); foreach (Control k in c.Controls) q.Enqueue(k); }
                all.OfType<CheckBox>().First().Checked = true;
                CheckedListBox clb = all.OfType<CheckedListBox>().First();
                // Records the first two item texts before ticking them, so the shown values can be
                // compared later.
                shown = clb.Items.Cast<object>().Take(2).Select(clb.GetItemText).ToArray();
                clb.SetItemChecked(0, true);
                clb.SetItemChecked(1, true);
                // The first button in the walk order confirms the dialog.
                all.OfType<Button>().First().PerformClick();
            });
            ListViewItem row = Field<ListView>(f, "dg_AttrList").Items[0];
            Assert.True(row.Checked);
            // The ticked values are written back joined by a comma, and the row is checked.
            Assert.Equal("S,M", row.SubItems[5].Text);
            Assert.Equal(new[] { "S", "M" }, shown);
        }

        [Fact]
        public void WebEditor_FailsWithoutRuntimeAndTheBridgeRoundTrips()
        {
            LMForm f = Open(Template("连衣裙"));
            using (var w = new LMWebForm(f))
            {
                DialogResult r = DialogResult.None;
                // Without the web runtime the dialog reports one message with the init-failure
                // prefix and closes with Cancel.
                List<string> shown = WithDialogs(() => r = w.ShowDialog());
                Assert.StartsWith(协议常量.WebInitFailPrefix, Assert.Single(shown));
                Assert.Equal(DialogResult.Cancel, r);
            }
            // The bridge JSON is round-tripped without the web view, through BuildWebBridgeJson
            // and ApplyWebBridgeJson.
            JObject data = JObject.Parse(f.BuildWebBridgeJson());
            // Takes the second value entry, M, of the first attribute in the bridge data.
            JObject m = (JObject)data[ra.ua.Fd()][0][ra.ua.Fv()][1];
            m[ra.ua.Ft()] = true;
            m[ra.ua.FU()] = "52";
            f.ApplyWebBridgeJson(data.ToString());
            ListViewItem row = Field<ListView>(f, "dg_AttrList").Items[0];
            Assert.True(row.Checked);
            // The row shows the value, a fixed separator text, then the entered 52.
            Assert.Equal("M" + StringSource.G(22232) + "52", row.SubItems[5].Text);
        }
    }
}
