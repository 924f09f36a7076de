/*
 * Holds one product line, either read from server JSON or built from a spreadsheet row, with
 * static helpers that split a full name string into its display name (the text inside 【】) and its
 * code (the text after 】). The JSON setter for plmc keeps the raw string and fills cpmc only when
 * cpmc is still blank. Normalize must run afterwards to reduce cpmc to that display name and to
 * derive cpdm from the kept raw string. SameName then checks directory names against the
 * normalized cpmc and cpdm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OfficeOpenXml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>产品线（与服务端 plcm 表一致）</summary>
    public class PLCM
    {
        /// <summary>
        /// Raw plmc text from JSON; only Normalize reads it, to recover the code when cpdm is
        /// empty.
        /// </summary>
        private string _cpmcFromServer = "";

        /// <summary>与服务端 plcm.id 一致；非 Excel 列</summary>
        public int id { get; set; }

        /// <summary>大货名称【编码】可选；展示为大货名（列表 Plname）；本地落盘键仍为全称串</summary>
        [JsonProperty("cpmc")]
        public string cpmc { get; set; } = "";

        [JsonProperty("plmc")]
        public string plmcLegacy
        {
            // The property has no getter, so it takes part in deserialization only and
            // serialization does not write plmc back out.
            set
            {
                _cpmcFromServer = value;
                // A cpmc already set from JSON is kept; otherwise, for example, "x【A】B" gives cpmc
                // "A".
                if (string.IsNullOrWhiteSpace(cpmc))
                    cpmc = Plname(value);
            }
        }

        public string cpdm { get; set; } = "";

        public string bl { get; set; } = "";
        public string tpbl { get; set; }
        public int cptpsl { get; set; }
        public List<string> gdtplist { get; set; } = new List<string>();
        public List<CMinfo> cmlist { get; set; } = new List<CMinfo>();

        /// <summary>商品线名称：焦点在【】内；无【】则整串；与【编码】成对时返回按钮/目录上的大货名</summary>
        public static string Plname(string v)
        {
            if (string.IsNullOrWhiteSpace(v))
                return "";
            string t = v.Trim();
            int i = t.IndexOf('【');
            int j = t.IndexOf('】');
            // Both brackets must be present with 】 after 【; for "  Red【Shoe】S01 ", i=3 and j=8,
            // giving "Shoe".
            if (i >= 0 && j > i)
            {
                string inner = t.Substring(i + 1, j - i - 1).Trim();
                if (inner.Length > 0)
                    return inner;
            }
            // No brackets, reversed brackets or an empty "【】" all return the whole trimmed string.
            return t;
        }

        /// <summary>与 Plname 配对的【编码】，无则空串；供比较目录名或写入 cpdm</summary>
        public static string CodeOf(string v)
        {
            if (string.IsNullOrEmpty(v))
                return "";
            int j = v.IndexOf('】');
            // Uses the first 】 and does not need a 【; for "A【B】 C1 " this gives "C1", while "A【B】"
            // gives "" because nothing follows 】.
            if (j >= 0 && j + 1 < v.Length)
                return v.Substring(j + 1).Trim();
            return "";
        }

        public void Normalize()
        {
            if (cpmc == null) cpmc = "";
            // A bare name without brackets passes through Plname unchanged apart from trimming, so
            // calling Normalize twice is harmless.
            cpmc = Plname(cpmc);
            if (cpdm == null) cpdm = "";
            // The code is derived only when cpdm is still empty, so an explicit cpdm always wins
            // over the server's full string.
            if (cpdm.Length == 0 && !string.IsNullOrEmpty(_cpmcFromServer))
                cpdm = CodeOf(_cpmcFromServer);
            if (gdtplist == null) gdtplist = new List<string>();
            if (cmlist == null) cmlist = new List<CMinfo>();
        }

        /// <summary>
        /// 判断目录名是否属于本产品线：整串、Plname 后的名称或含编码的全称与本线一致即为同一线。
        /// </summary>
        public bool SameName(string dirName)
        {
            if (string.IsNullOrWhiteSpace(dirName))
                return false;
            string t = dirName.Trim();
            if (t == cpmc)
                return true;
            if (Plname(t) == cpmc)
                return true;
            // The third accepted form rebuilds a full string from cpmc and cpdm, joined with the
            // ra.ua pieces; it is tried only when cpdm is non-empty.
            if (!string.IsNullOrEmpty(cpdm) && t == ra.ua.Bo() + cpmc + ra.ua.BP() + cpdm)
                return true;
            return false;
        }
    }
}
