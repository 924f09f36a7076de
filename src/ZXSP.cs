/*
 * Groups the SKUs of one product under the shop details copied from a DPinfo and a ZD site. Both
 * constructors start with fhsl at 0 and an empty SKU list.
 */
namespace 客户端
{
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;

    public class ZXSP
    {
        // Methods
        public ZXSP()
        {
            fhsl = 0;
            skulist = new List<ZXSku>();
        }

        public ZXSP(JObject sp, DPinfo dp, ZD zd)
        {
            fhsl = 0;
            skulist = new List<ZXSku>();
            yylx = dp.yylx;
            dpid = dp.dpid;
            dpname = dp.dpname;
            site = zd;
            // Each element must be a JObject for the cast to succeed. The product's spuid is taken
            // from the first SKU only, and it stays null if the array is empty.
            foreach (JToken item in sp[""])
            {
                ZXSku sku = new ZXSku((JObject)item);
                if (spuid == null)
                {
                    spuid = sku.spuid;
                }
                skulist.Add(sku);
            }
        }

        // Properties
        public string bmlx { get; set; }

        public string dpid { get; set; }

        public string dpname { get; set; }

        public int fhsl { get; set; }

        public string sph { get; set; }

        public ZD site { get; set; }

        public List<ZXSku> skulist { get; set; }

        public string spuid { get; set; }

        public string yylx { get; set; }
    }
}
