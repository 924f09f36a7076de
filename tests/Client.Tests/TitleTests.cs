using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using 客户端;

namespace Client.Tests
{
    /// <summary>
    /// The title builders (SCBT) that the OZON generator fills from a template folder. A builder that
    /// loops for ever fails here instead of hanging the run.
    /// </summary>
    public class TitleTests
    {
        // One template; a words in slot A ("word10", ...) and b in slot B ("bead10", ...), six characters each.
        static SCBT Words(string template, int a, int b)
        {
            Func<string, int, List<string>> words = (p, n) => Enumerable.Range(10, n).Select(i => p + i + "\t" + p + i).ToList();
            var s = new SCBT();
            s.Btwbzdlist = new Dictionary<string, List<string>>
            {
                ["标题"] = new List<string> { template }, ["extend_content"] = new List<string> { template },
                ["型号词汇"] = new List<string>(), ["后缀词汇"] = new List<string>(), ["主标题关键词"] = new List<string>(),
                ["效果"] = new List<string> { "舒适\tcomfy" }, ["cx"] = new List<string> { "新款\tnew" },
                ["A"] = words("word", a), ["B"] = words("bead", b),
            };
            s.slzdlist = new Dictionary<string, int> { ["A"] = a, ["B"] = b };
            return s;
        }

        static string Within(Func<string> build)
        {
            Task<string> t = Task.Run(build);
            Assert.True(t.Wait(5000), "the title builder did not return");
            return t.Result;
        }

        static void SlotWords(IEnumerable<string> words, int count)
        {
            Assert.Equal(count, words.Count());
            Assert.Equal(count, words.Distinct().Count());
            Assert.All(words, w => Assert.Matches("^word[0-9]{2}$", w));
        }

        [Fact]
        public void TitlesWithOneKeyword_LeadWithItAndCarryOnlySlotWords()
        {
            var one = new List<string> { "kw" };
            string[] tm = Within(() => Words("AAAAAAAAAA", 40, 0).GetTMTitle(one, new List<string>())).Split(' ');
            Assert.Equal("kw", tm[0]);
            SlotWords(tm.Skip(1), 10);
            // The template as the loader keeps it, with its \k marker
            string[] x = Within(() => Words("AAAAAAAAAA\\k", 40, 0).GetTitleX(one, new List<string>())).Trim().Split(' ');
            Assert.Equal("kw", x[0]);
            SlotWords(x.Skip(1), 10);
        }

        [Fact]
        public void TitleX_PrefixLeavingUnder50ForSlots_StopsAtTheBudget()
        {
            // 180 - " kw" - 120 - 15 leaves 42 characters; seven slot words take 48.
            string btqz = new string('p', 120);
            string title = Within(() => Words("AAAAAAAAAA", 40, 0).GetTitleX(new List<string> { "kw" }, btqz));
            Assert.StartsWith(btqz + "  kw ", title);
            SlotWords(title.Substring(btqz.Length + 5).Split(' '), 7);
        }

        [Fact]
        public void OzonTitleAndIntro_AskingMoreWordsThanTheTemplateHas_GiveAllThereAre()
        {
            // Template AB with two words in each slot: four words at most, five asked for.
            string seo = Within(() => Words("AB", 2, 2).GetOCZNTitle(new List<string> { "kw" }, 5, ""));
            Assert.StartsWith("舒适 kw ", seo);
            Assert.Equal(4, seo.Substring(6).Split('·').Distinct().Count());
            string jj = Within(() => Words("AB", 2, 2).GetOCZNJJ(new List<string> { "kw" }, 5, ""));
            Assert.StartsWith("主标题关键词:新款:kw ", jj);
            Assert.Equal(4, jj.Substring(13).Split('·').Distinct().Count());
        }
    }
}
