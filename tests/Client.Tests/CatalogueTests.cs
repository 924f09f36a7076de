/*
 * Tests the product catalogue: TFFAPlcm validation, spreadsheet export and import through
 * TFFAPlcmIo and TFFAXlsx, and TFFAPlcmStore saving and loading through a transport delegate. Each
 * test builds its product with Tee. File tests write under unique temporary names and delete them
 * in finally. The store tests replace the network with an in-memory lambda, so they need no
 * server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using 客户端;

namespace Client.Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// Builds a product with two sizes. Only S carries price and dimensions, so M exercises the
        /// empty-field paths. The two sizes have different names, so Validate finds nothing on a
        /// fresh copy.
        /// </summary>
        static TFFAPlcm Tee()
        {
            var p = new TFFAPlcm { cpmc = "T恤", cpdm = "TS-01", xspt = "Temu", zd = "US", bl = "1:1", cptpsl = 3 };
            p.cmlist.Add(new TFFACm { cmmc = "S", price = 8.5, cun = 30, kuan = 20, gao = 2 });
            p.cmlist.Add(new TFFACm { cmmc = "M" });
            return p;
        }

        /// <summary>
        /// The GUID in "N" form makes each file name unique, so tests running in parallel never
        /// share a file.
        /// </summary>
        static string TempFile(string ext) { return Path.Combine(Path.GetTempPath(), "plcm-" + Guid.NewGuid().ToString("N") + ext); }

        [Fact]
        public void ExportWithNotes_ReadsBackAsHeaderRowsSkuRowsAndNotesSheet()
        {
            string f = TempFile(".xlsx");
            try
            {
                TFFAPlcmIo.Export(f, new List<TFFAPlcm> { Tee() }, true);
                string err;
                var sheets = TFFAXlsx.Read(f, out err);
                Assert.Equal("", err);
                Assert.Equal(2, sheets.Count);
                var want = TFFAPlcmIo.DataRows(new List<TFFAPlcm> { Tee() });
                // Three header rows come before one row per size, so two sizes give five rows.
                Assert.Equal(3 + 2, sheets[0].Rows.Count);
                for (int r = 0; r < want.Count; r++) Assert.Equal(want[r], sheets[0].Rows[r]);
                // There is a second sheet only because Export was called with true.
                Assert.Equal(TFFAPlcmIo.ExampleNotes().Count, sheets[1].Rows.Count);
            }
            finally { File.Delete(f); }
        }

        [Fact]
        public void Import_SheetMissingAColumn_IsRefusedNamingIt()
        {
            string f = TempFile(".csv");
            try
            {
                // Drops column index 1 from every row, header and data alike, so the file no
                // longer carries that column.
                var rows = TFFAPlcmIo.DataRows(new List<TFFAPlcm> { Tee() }).Select(r => r.Where((c, i) => i != 1).ToArray()).ToList();
                TFFAXlsx.WriteCsv(f, rows, true);
                string msg;
                Assert.Empty(TFFAPlcmIo.Import(f, out msg));
                // The refusal message names the missing column by both its letter and its name.
                Assert.Contains(TFFAPlcmIo.ColLetter(1) + ra.ua.cQ() + TFFAPlcmIo.Cols[1].Name + ra.ua.Lz(), msg);
            }
            finally { File.Delete(f); }
        }

        [Fact]
        public void Validate_RefusesEmptyCpmcAndDuplicateSku()
        {
            var p = Tee();
            p.cpmc = " ";
            // Renaming the second size to S duplicates the first size's name.
            p.cmlist[1].cmmc = "S";
            var issues = p.Validate();
            Assert.Contains("品牌(cpmc)不能为空", issues);
            Assert.Contains(issues, x => x.StartsWith("cmlist 存在重复 cmmc=S"));
            // A fresh Tee passes, which shows that both refusals come from the two edits above.
            Assert.Empty(Tee().Validate());
        }

        [Fact]
        public void SaveServer_PutsProductInDocument_LoadDocReadsItBack()
        {
            string products = "[]";
            int version = 1;
            // The fake server keeps the products string and bumps the version on each POST. Every
            // reply, GET or POST, returns both values.
            TFFAPlcmStore.Transport http = (method, path, body) =>
            {
                if (method == "POST") { products = JObject.Parse(body).Value<string>("products"); version++; }
                return new JObject { ["ok"] = true, ["data"] = new JObject { ["version"] = version, ["products"] = products } }.ToString();
            };
            var store = new TFFAPlcmStore(http, Path.GetTempPath());
            int v; string msg;
            Assert.True(store.SaveServer(Tee(), out v, out msg), msg);
            // The version starts at 1, and the one POST makes it 2.
            Assert.Equal(2, v);
            var back = store.LoadDoc(out msg);
            Assert.Single(back);
            Assert.Equal("TS-01", back[0].cpdm);
            Assert.Equal(new[] { "S", "M" }, back[0].CmCodes);
            // An empty list is refused while the server still has a product.
            Assert.False(store.SaveDoc(new List<TFFAPlcm>(), out v, out msg));
            Assert.Single(JObject.Parse(products).Value<JArray>("products"));
            // So is deleting the only product without allowEmpty.
            Assert.False(store.DeleteServer(0, "T恤", out msg));
            Assert.Single(JObject.Parse(products).Value<JArray>("products"));
        }

        [Fact]
        public void SaveDoc_TransportFailure_IsReportedAsSaveFailure()
        {
            // Every call throws, so both save and load take their failure branches. Load then
            // returns null rather than an empty list.
            var store = new TFFAPlcmStore((m, p, b) => { throw new System.Net.WebException("down"); }, Path.GetTempPath());
            int v; string msg;
            Assert.False(store.SaveDoc(new List<TFFAPlcm> { Tee() }, out v, out msg));
            Assert.Equal("保存失败：down", msg);
            Assert.Null(store.LoadDoc(out msg));
            Assert.Equal("读取产品库失败：down", msg);
        }
    }
}
