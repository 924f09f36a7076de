/*
 * Holds one site's id and name, together with the list of that site's XCK warehouse entries.
 */
namespace 客户端
{
    using System.Collections.Generic;

    public class ZDCKData
    {
        // Properties
        public int siteId { get; set; }

        public string siteName { get; set; }

        public List<XCK> warehouseList { get; set; }
    }
}
