/*
 * Represents one measurement line and builds its display text, zsnr, from the English name plus
 * the value. The three-argument constructor appends an inch conversion. The four-argument one
 * reads the CMinfo's ycc or yck for two named measurements and, when that value is positive,
 * appends a 预裁 note instead.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace 客户端
{
    public class CMItem
    {

        private string _enmc;

        private string _cnmc;

        private string _values;

        private string _zsnr;


        public string enmc
        {
            get { return this._enmc; }
            set { this._enmc = value; }
        }

        public string cnmc
        {
            get { return this._cnmc; }
            set { this._cnmc = value; }
        }

        public string values
        {
            get { return this._values; }
            set { this._values = value; }
        }

        public string zsnr
        {
            get { return this._zsnr; }
            set { this._zsnr = value; }
        }

        public CMItem()
        {
        }

        public CMItem(string enName, string cnName, string value)
        {
            enmc = enName;
            cnmc = cnName;
            values = value;
            GetZSNR();
        }

        public CMItem(string enName, string cnName, string value, CMinfo cm)
        {
            enmc = enName;
            cnmc = cnName;
            values = value;
            // cm is read only when cnmc matches one of the two names, so a null cm is tolerated
            // for every other measurement.
            if (cnmc == "后计算中心距" && cm.ycc > 0)
            {
                GetZSNR(cm.ycc);
            }
            else if (cnmc == "前备料长度" && cm.yck > 0)
            {
                GetZSNR(cm.yck);
            }
            else
            GetZSNR();
        }

        public void GetZSNR(int yc)
        {
            zsnr = enmc + values + "(预裁" + yc.ToString()+")";
        }


        public void GetZSNR()
        {
            try
            {
                // 0.3937 converts centimetres to inches, rounded to one decimal. For example,
                // values "30" gives 11.811 and is shown as 30(11.8英寸). A non-numeric value lands
                // in the catch and gets no suffix.
                double yctz = Convert.ToDouble(values) * 0.3937;
                this.zsnr = enmc + values + "(" + Math.Round(yctz, 1).ToString() + "英寸)";
            }
            catch
            {
                this.zsnr = enmc + values;
            }

        }




    }
}
