/*
 * Drives the task window RWForm and the video library VideoForm by calling their private handlers
 * by name through FormDriver. The publish test first writes a temporary strategy folder, a
 * category template, a product category list, a shop list and a config pointing at the folder. It
 * then works through the form in order: choose options, filter to the clothing shops, select them,
 * load the category and tick its parameter tree, publish, cancel the first task and refresh from
 * the server. The video tests save through a private method and reopen the form to read the file
 * back, and they check the Cancel path of the close prompt.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using 客户端;
using static Client.Tests.FormDriver;

namespace Client.Tests
{
    /// <summary>
    /// 修改马帮 (RWForm) and its video library (VideoForm), driven through their own handlers
    /// against the stand-in servers.
    /// </summary>
    public class TaskTests
    {
        [Fact]
        public void Publish_SplitsStrategiesOverCheckedShops_ThenFindsAndCancels()
        {
            string msg;
            User u = Manger.Login("demo", "demo123", "test-mcode", out msg);
            // The task window needs data from PlcmServer for this account, so the test stops here
            // if the fetch returns nothing.
            Assert.NotNull(PlcmServer.Fetch(u.id, u.mcode));
            string root = AppPaths.Root, data = Path.Combine(root, "DB", "数据"), cfg = Path.Combine(root, Paths.ConfigFilePath);
            string dir = Path.Combine(Path.GetTempPath(), "rwtest-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(dir, "服装", "短袖T恤"));
            // Seven strategy lines, T1 to T7, in one .spa file under 服装/短袖T恤; these seven are
            // split into tasks on publish.
            File.WriteAllLines(Path.Combine(dir, "服装", "短袖T恤", "六月.spa"), Enumerable.Range(1, 7).Select(i => "{\"spumc\":\"T" + i + "\",\"xlmc\":\"夏季\"}"));
            Directory.CreateDirectory(Path.Combine(data, "类目模板"));
            // Keeps the four files written below so they can be restored. The temporary strategy
            // folder is not kept; it is deleted on its own.
            Action restore = Keep(Path.Combine(data, "类目模板", "测试.lmjson"), TFFAPaths.ProductCategoryFile(root), root + Paths.DPFilePath, cfg);
            File.WriteAllText(Path.Combine(data, "类目模板", "测试.lmjson"), "{\"id\":1,\"lmname\":\"测试栏目\"}");
            File.WriteAllText(TFFAPaths.ProductCategoryFile(root), "[\"服装\"]");
            // Three shops, and two of them have zysp 服装, so the clothing store type lists exactly
            // those two.
            File.WriteAllText(root + Paths.DPFilePath, "[{\"id\":1,\"dpid\":\"880001\",\"dpname\":\"一号店\",\"zysp\":\"服装\"},{\"id\":2,\"dpid\":\"880002\",\"dpname\":\"二号店\",\"zysp\":\"服装\"},{\"id\":3,\"dpid\":\"990003\",\"dpname\":\"包店\",\"zysp\":\"箱包\"}]");
            // Writes key=value lines, with 策略路径 pointing the form at the temporary strategy
            // folder.
            File.WriteAllText(cfg, "nasurl=http://nas/\n策略路径=" + dir + "\n");
            try
            {
                using (var form = new RWForm(u))
                {
                    form.Show();   // runs RWForm_Load
                    Field<ComboBox>(form, "cbbZdm").SelectedIndex = 1;
                    Field<ComboBox>(form, "cbbFblx").SelectedIndex = 1;
                    Field<ComboBox>(form, "cbbSource").Text = "24";   // typed over the selected entry, as on Windows
                    Field<TextBox>(form, "textBox2").Text = "0";   // the prompt asks for 0 when the rate does not change
                    Field<ComboBox>(form, "cbbZd").SelectedIndex = 1;
                    Field<ComboBox>(form, "cbbStoreType").SelectedIndex = 1;   // 服装: the two clothing shops
                    ListView shops = Field<ListView>(form, "listView1");
                    // Only the two clothing shops are listed; the shop with 箱包 is left out.
                    Assert.Equal(2, shops.Items.Count);
                    Click(form, "button21_Click");
                    ComboBox cat = Field<ComboBox>(form, "cbbTaskCategory");
                    // Selects the category by its text. If 服装 were not listed, IndexOf would
                    // return -1 and leave nothing selected.
                    cat.SelectedIndex = cat.Items.IndexOf("服装");
                    Click(form, "button80_Click");
                    TreeNode top = Field<TreeView>(form, "dZEleParameterTree").Nodes[0];
                    // Ticks the top node and every node below it, in the order Flat yields them.
                    foreach (TreeNode n in new[] { top }.Concat(Flat(top))) n.Checked = true;

                    ListView rows = Field<ListView>(form, "listView5");
                    WithDialogs(() => Click(form, "button17_Click"));
                    // 7 strategies at 5 per task: 5 to the first shop, 2 to the second
                    Assert.Equal(new[] { "5", "2" }, rows.Items.Cast<ListViewItem>().Select(r => r.SubItems[4].Text));
                    ListViewItem first = rows.Items[0];
                    Assert.Equal("0%", first.SubItems[6].Text);
                    Assert.Equal("未完成", first.SubItems[11].Text);
                    // Searching by the value in column 10 finds a single task on the server, and
                    // its id matches the row's column 1.
                    Assert.Equal(first.SubItems[1].Text, Manger.SearchRW("", "", first.SubItems[10].Text, u).Single().TaskId.ToString());

                    first.Selected = true;
                    // Cancel acts on the selected row, which is the first task.
                    WithDialogs(() => Click(form, "取消任务ToolStripMenuItem_Click"));
                    Assert.Equal("已取消", first.SubItems[11].Text);
                    string id = first.SubItems[1].Text;

                    Click(form, "faButton_Click");   // today's tasks, fresh from the server
                    // After the refresh the cancelled task appears exactly once, and its status
                    // comes back from the server.
                    ListViewItem found = rows.Items.Cast<ListViewItem>().Single(r => r.SubItems[1].Text == id);
                    Assert.Equal("已取消", found.SubItems[11].Text);
                }
            }
            finally
            {
                restore();
                // Recursive delete, because the strategy folder contains subfolders and a file.
                Directory.Delete(dir, true);
            }
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flat(TreeNode n)
        {
            // Depth-first in pre-order: each child, then its whole subtree. For A with children B
            // (child C) and D, this yields B, C, D.
            foreach (TreeNode c in n.Nodes) { yield return c; foreach (TreeNode d in Flat(c)) yield return d; }
        }

        [Fact]
        public void VideoLibrary_SavedEntryIsListedAgain()
        {
            // The random suffix keeps the name from matching any entry already in the library.
            var video = new Video { name = "主图视频" + Guid.NewGuid().ToString("N").Substring(0, 6), vid = "v9", vurl = "http://v/9" };
            // Keeps the library file that SaveLibrary overwrites, so the finally block can restore
            // it.
            Action restore = Keep(Path.Combine(AppPaths.Root, ra.ua.pT()));
            try
            {
                using (var form = new VideoForm())
                {
                    // Replaces the form's in-memory list with the single test video before saving.
                    var list = Field<System.Collections.Generic.List<Video>>(form, "videos");
                    list.Clear();
                    list.Add(video);
                    // SaveLibrary is private, so it is called by reflection; a true result means
                    // the save succeeded.
                    Assert.True((bool)form.GetType().GetMethod("SaveLibrary", Any).Invoke(form, new object[] { false }));
                }
                // A second form loads the library from the file, so the single listed item shows
                // what was stored.
                using (var form = new VideoForm())
                {
                    ListViewItem item = Field<ListView>(form, "lvVideo").Items.Cast<ListViewItem>().Single();
                    // The first three columns are the name, vid and vurl.
                    Assert.Equal(new[] { video.name, "v9", "http://v/9" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
                }
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void VideoLibrary_CancelInTheClosePromptKeepsTheFormOpen()
        {
            using (var form = new VideoForm())
            {
                form.Show();
                // The dirty flag makes closing the form ask whether to save first.
                Set(form, "dirty", true);
                Assert.Single(WithDialogs(() => form.Close(), cancel: true));   // Yes, No, Cancel
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);
                // Cleared so the form is no longer marked unsaved when the using block disposes
                // it.
                Set(form, "dirty", false);
            }
        }
    }
}
