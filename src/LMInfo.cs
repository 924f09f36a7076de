/*
 * Holds the settings and helper data for one category entry as public settable properties, with no
 * behaviour beyond the constructor, which gives flags, lists and three text fields their starting
 * values before callers fill in the rest.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using ClosedXML.Excel;
using System.Net.Http;
using System.Web;
using System.Web.UI.WebControls;

namespace 客户端
{
    public class LMInfo
    {
        public int id { get; set; }
        public string pt { get; set; }

        public string lmbcmc { get; set; }
        public bool hascmb { get; set; }
        public bool dcmb { get; set; }

        public string lmid { get; set; }
        public string tpbl { get; set; }
        public bool enabledModel { get; set; }
        public string lmname { get; set; }
        public string lmpath { get; set; }
        public string btqzwbmc { get; set; }

        //类目辅助信息
        public bool needCMB { get; set; }
        public JObject webMeta { get; set; }
        public string Categorytype { get; set; }
        public List<string> btqzlist { get; set; } = new List<string>();

        public BZXX bzxx { get; set; }

        public CMB cmbxx { get; set; }

        public CMB cmbxx2 { get; set; }

        public string mtid { get; set; }

        public int cmindex { get; set; } = 0;
        /// <summary>
        /// Unlike btqzlist and Sxlist, cmblist and gdtplist have no initializer and the constructor
        /// leaves them unset, so they stay null until assigned and readers must check them first.
        /// </summary>
        public List<CMB> cmblist { get; set; }
        public GGInfo gg { get; set; }

        public List<string> gdtplist { get; set; }
        public List<SXItem> Sxlist { get; set; } = new List<SXItem>();

        /// <summary>
        /// hascmb starts true and the other two flags start false; tpbl, Categorytype and btqzwbmc
        /// each get their own call to ra.ua.G().
        /// </summary>
        public LMInfo()
        {
            hascmb = true;
            dcmb = false;
            tpbl = ra.ua.G();
            enabledModel = false;
            Categorytype = ra.ua.G();
            btqzwbmc = ra.ua.G();
            btqzlist = new List<string>();
            cmindex = 0;
            Sxlist = new List<SXItem>();
        }
    }

}
