/*
 * Holds one record as a plain property bag of identifiers, text fields, numeric rates and values,
 * and activity dates. The constructor is the only logic: it creates a new DPCS instance and fills
 * four string properties, so every other reference property stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace 客户端
{
    public class DPinfo
    {
        public int id { get; set; }
        public int kid { get; set; }

        // 仓库名称与 ID
        public string Ckmc { get; set; }
        public string Ckid { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public string Ckno { get; set; }
        public string kname { get; set; }
        public string zysp { get; set; }

        public string dpid { get; set; }
        public string btgdpid { get; set; }
        public string dpname { get; set; }
        public string dxmzh { get; set; }
        public string dxmpass { get; set; }
        public string smtzh { get; set; }
        public string smtpass { get; set; }
        public double dpcqzk { get; set; }
        public double lrlv { get; set; }
        public double btglrlv { get; set; }
        public double zylrlv { get; set; }
        public double smtyj { get; set; }
        public double lmyj { get; set; }
        public double hlv { get; set; }
        public string hbzl { get; set; }
        public double mkyf { get; set; }
        public string jcyf { get; set; }
        public string yylx { get; set; }
        public int pfsl { get; set; }
        public int pfyh { get; set; }
        public double dpyhq { get; set; }
        public double wcypbc { get; set; }
        /// <summary>
        /// These DateTime values start at DateTime.MinValue, because the constructor never sets
        /// them.
        /// </summary>
        public DateTime hdbegtm { get; set; }
        public DateTime hdendtm { get; set; }
        public int dphdts { get; set; }
        public int dphdmints { get; set; }
        public string usedmb { get; set; }
        public string usedbjys { get; set; }
        public DateTime addtm { get; set; }
        public string Yfmbid { get; set; }

        // 平台名称
        public string pt { get; set; }
        // 平台编号
        public string ptid { get; set; }


        public string gsmc { get; set; }
        public string fhdz { get; set; }

        /// <summary>
        /// Not null right after construction, since the constructor assigns a new instance, though
        /// a caller can still set it to null.
        /// </summary>
        public DPCS dPCS { get; set; }

        /// <summary>
        /// 上月利润率
        /// </summary>
        public double syrl { get; set; } = 0.0;
        /// <summary>
        /// The constructor does not create zdlist or zd, so code that reads them must handle null
        /// until they are set.
        /// </summary>
        public List<ZD> zdlist { get; set; }

        public ZD zd { get; set; }

        public DPinfo()
        {
            // The static call A.e.A runs before the property assignments on every construction.
            global::A.e.A(); dPCS = new DPCS(); 
            // Each of these four properties gets the result of a separate call to ra.ua.G.
            Ckmc = ra.ua.G(); Ckid = ra.ua.G(); Ckno = ra.ua.G();
            Yfmbid = ra.ua.G();
        }
    }
}
