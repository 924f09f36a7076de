/*
 * Holds one record's fields and its image data for Newtonsoft.Json. Two write-only properties map
 * the JSON keys plmc and kh onto cpmc and cplb, but only while those are still empty, so values
 * under cpmc and cplb take precedence. GetMSC loads a UTF-8 text file into msclist line by line.
 * GetSize converts alltpsize to megabytes with two decimals and stores the result in tpsumsize.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace 客户端
{
    public class XSp
    {
        public void GetMSC(string mscpt)
        {
            // A missing file leaves msclist unchanged, keeping its empty default or an earlier
            // load.
            if (File.Exists(mscpt))
            {
                msclist = File.ReadAllLines(mscpt, Encoding.UTF8).ToList<string>();
            }
        }

        public string GetSize()
        {
            // Divides by 1048576 (2^20), so 1572864 gives 1.5. Rounding to two places turns
            // 1234567 into 1.18.
            double sizeMb = alltpsize / 1048576.0;
            tpsumsize = Math.Round(sizeMb, 2);
            return tpsumsize.ToString();
        }

        public int id { get; set; }

        public string spumc { get; set; }

        public string ml { get; set; }

        public List<string> tpmclist = new List<string>();

        public string rq { get; set; }

        public int uid { get; set; }

        public string bjs { get; set; }

        public string cpdm { get; set; }

        [JsonProperty("cpmc")]
        public string cpmc { get; set; }

        [JsonProperty("plmc")]
        public string plmcLegacy
        {
            set
            {
                // A non-empty cpmc is never overwritten here, whichever JSON key is read first.
                if (cpmc == null || cpmc.Length == 0)
                {
                    cpmc = value;
                }
            }
        }

        [JsonProperty("cplb")]
        public string cplb { get; set; }

        [JsonProperty("kh")]
        public string cplbLegacy
        {
            set
            {
                if (cplb == null || cplb.Length == 0)
                {
                    cplb = value;
                }
            }
        }

        public string xlmc { get; set; }

        public int fbcs { get; set; }

        public int ztcs { get; set; }

        public double tpsumsize { get; set; }

        public Spu spu { get; set; }

        public List<string> msclist { get; set; } = new List<string>();

        public List<CMinfo> cmlist { get; set; }

        public double alltpsize { get; set; }

        public Dictionary<string, SPTP> tpdzlist { get; set; } = new Dictionary<string, SPTP>();
    }
}
