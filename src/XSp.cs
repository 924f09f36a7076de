using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace 客户端
{
    // Token: 0x02000051 RID: 81
    public class XSp
    {
        // Token: 0x00002818 File Offset: 0x00000A18
        public void GetMSC(string mscpt)
        {
            // A missing file is not an error: msclist keeps what it held, which is an empty list
            // on a new object.
            if (File.Exists(mscpt))
            {
                // Replaces msclist rather than appending to it. Each UTF-8 line becomes one entry,
                // and blank lines are kept as empty strings.
                msclist = File.ReadAllLines(mscpt, Encoding.UTF8).ToList<string>();
            }
        }

        // Token: 0x00002868 File Offset: 0x00000A68
        public string GetSize()
        {
            // Treats alltpsize as bytes; 1048576 = 1024 × 1024 gives megabytes, e.g. 3670016 /
            // 1048576 = 3.5.
            double num = alltpsize / 1048576.0;
            // Also stores the rounded value in tpsumsize. Math.Round sends exact midpoints to the
            // even digit by default.
            tpsumsize = Math.Round(num, 2);
            // Uses the current culture, so the decimal separator can be a comma, and trailing
            // zeros are dropped (1.50 shows as 1.5).
            return tpsumsize.ToString();
        }

        // Token: 0x17000037 RID: 55
        // (get) Token: 0x06000050 RID: 80 RVA: 0x00002891 File Offset: 0x00000A91
        // (set) Token: 0x06000051 RID: 81 RVA: 0x00002899 File Offset: 0x00000A99
        public int id { get; set; }

        // Token: 0x17000038 RID: 56
        // (get) Token: 0x06000052 RID: 82 RVA: 0x000028A2 File Offset: 0x00000AA2
        // (set) Token: 0x06000053 RID: 83 RVA: 0x000028AA File Offset: 0x00000AAA
        public string spumc { get; set; }

        // Token: 0x17000039 RID: 57
        // (get) Token: 0x06000054 RID: 84 RVA: 0x000028B3 File Offset: 0x00000AB3
        // (set) Token: 0x06000055 RID: 85 RVA: 0x000028BB File Offset: 0x00000ABB
        public string ml { get; set; }

        // Token: 0x0400006F RID: 111
        public List<string> tpmclist = new List<string>();

        // Token: 0x1700003A RID: 58
        // (get) Token: 0x06000056 RID: 86 RVA: 0x000028C4 File Offset: 0x00000AC4
        // (set) Token: 0x06000057 RID: 87 RVA: 0x000028CC File Offset: 0x00000ACC
        public string rq { get; set; }

        // Token: 0x1700003B RID: 59
        // (get) Token: 0x06000058 RID: 88 RVA: 0x000028D5 File Offset: 0x00000AD5
        // (set) Token: 0x06000059 RID: 89 RVA: 0x000028DD File Offset: 0x00000ADD
        public int uid { get; set; }

        // Token: 0x1700003C RID: 60
        // (get) Token: 0x0600005A RID: 90 RVA: 0x000028E6 File Offset: 0x00000AE6
        // (set) Token: 0x0600005B RID: 91 RVA: 0x000028EE File Offset: 0x00000AEE
        public string bjs { get; set; }

        // Token: 0x1700003D RID: 61
        // (get) Token: 0x0600005C RID: 92 RVA: 0x000028F7 File Offset: 0x00000AF7
        // (set) Token: 0x0600005D RID: 93 RVA: 0x000028FF File Offset: 0x00000AFF
        public string cpdm { get; set; }

        // Token: 0x1700003E RID: 62
        // (get) Token: 0x0600005E RID: 94 RVA: 0x00002908 File Offset: 0x00000B08
        // (set) Token: 0x0600005F RID: 95 RVA: 0x00002910 File Offset: 0x00000B10
        [JsonProperty("cpmc")]
        public string cpmc { get; set; }

        // Token: 0x06000060 RID: 96 RVA: 0x00002A3E File Offset: 0x00000C3E
        [JsonProperty("plmc")]
        public string plmcLegacy
        {
            // With no getter, only JSON input under "plmc" reaches this, and it is never written
            // back out on serialization.
            set
            {
                // Fills cpmc only while it is empty, so a non-empty "cpmc" value wins whichever
                // key is read first.
                if (cpmc == null || cpmc.Length == 0)
                {
                    // If "plmc" comes first, a later non-empty "cpmc" simply overwrites this.
                    cpmc = value;
                }
            }
        }

        // Token: 0x1700003F RID: 63
        // (get) Token: 0x06000062 RID: 98 RVA: 0x00002A6B File Offset: 0x00000C6B
        // (set) Token: 0x06000061 RID: 97 RVA: 0x00002A2F File Offset: 0x00000C2F
        [JsonProperty("cplb")]
        public string cplb { get; set; }

        // Token: 0x06000064 RID: 100 RVA: 0x00002A78 File Offset: 0x00000C78
        [JsonProperty("kh")]
        public string cplbLegacy
        {
            // Setter-only like plmcLegacy: only the JSON key "kh" reaches it, and it is not
            // serialized.
            set
            {
                // Fills cplb only while it is empty, so a non-empty "cplb" value wins whichever
                // key is read first.
                if (cplb == null || cplb.Length == 0)
                {
                    // If "kh" comes first, a later "cplb" overwrites this.
                    cplb = value;
                }
            }
        }

        // Token: 0x17000040 RID: 64
        // (get) Token: 0x06000065 RID: 101 RVA: 0x00002AA5 File Offset: 0x00000CA5
        // (set) Token: 0x06000066 RID: 102 RVA: 0x00002AAD File Offset: 0x00000CAD
        public string xlmc { get; set; }

        // Token: 0x17000041 RID: 65
        // (get) Token: 0x06000067 RID: 103 RVA: 0x00002AB6 File Offset: 0x00000CB6
        // (set) Token: 0x06000068 RID: 104 RVA: 0x00002ABE File Offset: 0x00000CBE
        public int fbcs { get; set; }

        // Token: 0x17000042 RID: 66
        // (get) Token: 0x06000069 RID: 105 RVA: 0x00002AC7 File Offset: 0x00000CC7
        // (set) Token: 0x0600006A RID: 106 RVA: 0x00002ACF File Offset: 0x00000CCF
        public int ztcs { get; set; }

        // Token: 0x17000043 RID: 67
        // (get) Token: 0x0600006B RID: 107 RVA: 0x00002AD8 File Offset: 0x00000CD8
        // (set) Token: 0x0600006C RID: 108 RVA: 0x00002AE0 File Offset: 0x00000CE0
        public double tpsumsize { get; set; }

        // Token: 0x17000044 RID: 68
        // (get) Token: 0x0600006D RID: 109 RVA: 0x00002AE9 File Offset: 0x00000CE9
        // (set) Token: 0x0600006E RID: 110 RVA: 0x00002AF1 File Offset: 0x00000CF1
        public Spu spu { get; set; }

        // Token: 0x17000045 RID: 69
        // (get) Token: 0x0600006F RID: 111 RVA: 0x00002AFA File Offset: 0x00000CFA
        // (set) Token: 0x06000070 RID: 112 RVA: 0x00002B02 File Offset: 0x00000D02
        public List<string> msclist { get; set; } = new List<string>();

        // Token: 0x17000046 RID: 70
        // (get) Token: 0x06000071 RID: 113 RVA: 0x00002B0B File Offset: 0x00000D0B
        // (set) Token: 0x06000072 RID: 114 RVA: 0x00002B13 File Offset: 0x00000D13
        public List<CMinfo> cmlist { get; set; }

        // Token: 0x17000047 RID: 71
        // (get) Token: 0x06000073 RID: 115 RVA: 0x00002B1C File Offset: 0x00000D1C
        // (set) Token: 0x06000074 RID: 116 RVA: 0x00002B24 File Offset: 0x00000D24
        public double alltpsize { get; set; }

        // Token: 0x17000048 RID: 72
        // (get) Token: 0x06000075 RID: 117 RVA: 0x00002B2D File Offset: 0x00000D2D
        // (set) Token: 0x06000076 RID: 118 RVA: 0x00002B35 File Offset: 0x00000D35
        public Dictionary<string, SPTP> tpdzlist { get; set; } = new Dictionary<string, SPTP>();
    }
}
