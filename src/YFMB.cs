/*
 * Links a freight template id and name to a shop, site and ckid. New instances start with sfgx
 * false and siteName from ra.ua.G().
 */
namespace 客户端
{
    public class YFMB
    {
        public string id { get; set; }

        public string puid { get; set; }

        public bool sfgx { get; set; }

        public string shopId { get; set; }

        public string site { get; set; }

        public string siteName { get; set; }

        public string freightTemplateId { get; set; }

        public string templateName { get; set; }

        public string ckid { get; set; }

        public YFMB()
        {
            this.sfgx = false;
            this.siteName = ra.ua.G();
        }
    }
}
