/*
 * Plain record pairing a site's id and name with an id, name and integer managementType.
 */
namespace 客户端
{
    public class XCK
    {
        public string siteId { get; set; }

        public string siteName { get; set; }

        public string id { get; set; }

        public string name { get; set; }

        public int managementType { get; set; }
    }
}
