/*
 * Holds name strings, a price, three dimensions, counts and sizing fields, together with a list of
 * CMItem measurements. GetYCCK parses yccmmc into the integer ycc and yck fields. CMItem's
 * four-argument constructor reads those fields, so GetYCCK must run before the items are built for
 * the 预裁 notes to appear. GetCMItemValue looks a measurement up by its Chinese name, and GetCMNR
 * joins each item's zsnr into one multi-line text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace 客户端
{
    public class CMinfo
    {

        private string _spumc;

        private string _skcmc;

        private string _skumc;

        private double _price;

        private double _zl;

        private double _cun;

        private double _kuan;

        private double _gao;

        private int _kcs;

        private double _tcjpl;

        private string _ghs;

        private int _sku1;

        private int _sku2;

        private int _sku3;

        private int _sku4;

        private string _cmmc;

        private string _yccmmc;

        private int _ycc;

        private int _yck;

        private double _ykj;

        private List<CMItem> _cmsxlist;

        private VL _vl;

        public string spumc
        {
            get { return this._spumc; }
            set { this._spumc = value; }
        }
        public string skcmc
        {
            get { return this._skcmc; }
            set { this._skcmc = value; }
        }
        public string skumc
        {
            get { return this._skumc; }
            set { this._skumc = value; }
        }
        public double price
        {
            get { return this._price; }
            set { this._price = value; }
        }
        public double zl
        {
            get { return this._zl; }
            set { this._zl = value; }
        }
        /// <summary>
        /// cun, kuan and gao serialize under the short JSON keys c, k and g; the other properties
        /// keep their own names.
        /// </summary>
        [JsonProperty("c")]
        public double cun
        {
            get { return this._cun; }
            set { this._cun = value; }
        }
        [JsonProperty("k")]
        public double kuan
        {
            get { return this._kuan; }
            set { this._kuan = value; }
        }
        [JsonProperty("g")]
        public double gao
        {
            get { return this._gao; }
            set { this._gao = value; }
        }

        public int kcs
        {
            get { return this._kcs; }
            set { this._kcs = value; }
        }
        public double tcjpl
        {
            get { return this._tcjpl; }
            set { this._tcjpl = value; }
        }

        public string ghs
        {
            get { return this._ghs; }
            set { this._ghs = value; }
        }
        public int sku1
        {
            get { return this._sku1; }
            set { this._sku1 = value; }
        }
        public int sku2
        {
            get { return this._sku2; }
            set { this._sku2 = value; }
        }
        public int sku3
        {
            get { return this._sku3; }
            set { this._sku3 = value; }
        }
        public int sku4
        {
            get { return this._sku4; }
            set { this._sku4 = value; }
        }

        public string cmmc
        {
            get { return this._cmmc; }
            set { this._cmmc = value; }
        }

        public string yccmmc
        {
            get { return this._yccmmc; }
            set { this._yccmmc = value; }
        }

        public int ycc
        {
            get { return this._ycc; }
            set { this._ycc = value; }
        }
        public int yck
        {
            get { return this._yck; }
            set { this._yck = value; }
        }

        public double ykj
        {
            get { return this._ykj; }
            set { this._ykj = value; }
        }

        public List<CMItem> cmsxlist
        {
            get { return this._cmsxlist; }
            set { this._cmsxlist = value; }
        }

        public VL vl
        {
            get { return this._vl; }
            set { this._vl = value; }
        }


        /// <summary>
        /// Two display names are first mapped to the names the items are stored under, so "体重Kg" is
        /// looked up as "体重". The first item with a matching cnmc wins, and a name with no match
        /// returns an empty string rather than null.
        /// </summary>
        public string GetCMItemValue(string cnmc)
        {
            string storedName = cnmc;

            if (cnmc == "后中心距")
            {
                storedName = "后计算中心距";
            }
            else if (cnmc == "体重Kg")
            {
                storedName = "体重";
            }

            string value = "";

            foreach (CMItem item in cmsxlist)
            {
                if (item.cnmc == storedName)
                {
                    value = item.values;
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// Items are joined with a newline in list order, so zsnr A followed by B gives A, newline,
        /// B. An empty list returns an empty string. While the accumulated text is still empty, the
        /// next item is placed with no leading newline.
        /// </summary>
        public string GetCMNR()
        {
            string cmbnr = "";

            foreach (CMItem item in cmsxlist)
            {
                if (cmbnr == "")
                    cmbnr =item.zsnr;
                else
                cmbnr = cmbnr + "\n" + item.zsnr;
            }

            return cmbnr;
        }

        public void GetYCCK()
        {
            // Parsing runs only when yccmmc holds both x and *, and no 体重. "cm" is stripped and
            // the text is split on either separator, so "30x20*1cm" sets ycc to 30 and yck to 20
            // and ignores later parts. A non-integer part throws FormatException; otherwise the
            // fields keep their earlier values.
            if (yccmmc != null && yccmmc.IndexOf("x") != -1 && yccmmc.IndexOf("*") != -1 && yccmmc.IndexOf("体重") == -1)
            {
                string[] parts = yccmmc.Replace("cm", "").Split('x', '*');
                this.ycc = Convert.ToInt32(parts[0]);
                this.yck = Convert.ToInt32(parts[1]);
            }

        }


        /// <summary>
        /// Strings start empty rather than null, and sku4 defaults to 1. cmsxlist starts as an
        /// empty list so GetCMItemValue and GetCMNR work before any item is added. ycc and yck stay
        /// 0 until GetYCCK sets them.
        /// </summary>
        public CMinfo()
        {
            this.spumc = "";
            this.skcmc = "";
            this.skumc = "";
            this.ghs = "";
            this.sku4 = 1;

            this.cmmc = "";
            this.yccmmc = "";
            this.cmsxlist = new List<CMItem>();
        }


    }
}
