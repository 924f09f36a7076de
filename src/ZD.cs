/*
 * Pairs a site name with a siteIds value held as one string.
 */
namespace 客户端
{
    public class ZD
    {
        public string siteName { get; set; }

        public string siteIds { get; set; }
    }
}
