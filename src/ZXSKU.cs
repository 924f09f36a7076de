/*
 * Builds one SKU record from a JSON object. String fields are copied as text, the stock count is
 * parsed to an int, and the price is scaled down from hundredths. Fields such as cbprice, hdprice,
 * jgxx, showprice and pjyy are not set by either constructor and are left for other code to fill.
 */
namespace 客户端
{
    using Newtonsoft.Json.Linq;
    using System;

    public class ZXSku
    {
        // Methods
        public ZXSku()
        {
        }

        public ZXSku(JObject skux)
        {
            spuid = skux[""].ToString();
            skcid = skux[""].ToString();
            skcno = skux[""].ToString();
            skuid = skux[""].ToString();
            skuno = skux[""].ToString();
            skczt = skux[""].ToString();
            // Any failure while reading or parsing the stock count is discarded, so kcsl keeps its
            // default of 0.
            try
            {
                skux[""].ToString();
                kcsl = Convert.ToInt32(skux[""].ToString());
            }
            catch
            {
            }
            skux[""].ToString();
            price = GetJG(skux[""].ToString());
            yssx = skux[""].ToString();
            cmsx = skux[""].ToString();
            bz = skux[""].ToString();
        }

        /// <summary>
        /// Parses the text as a double and divides it by 100, so "1999" gives 19.99.
        /// </summary>
        public double GetJG(string jg)
        {
            return Convert.ToDouble(jg) / 100d;
        }

        // Properties
        public double cbprice { get; set; }

        public string bz { get; set; }

        public string cmsx { get; set; }

        public HDJG jgxx { get; set; }

        public int kcsl { get; set; }

        public double price { get; set; }

        public string pjyy { get; set; }

        public string showprice { get; set; }

        public string skcid { get; set; }

        public string skcno { get; set; }

        public string skczt { get; set; }

        public double hdprice { get; set; }

        public string skuid { get; set; }

        public string skuno { get; set; }

        public string spuid { get; set; }

        public string yssx { get; set; }
    }
}
