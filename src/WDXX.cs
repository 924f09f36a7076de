/*
 * Plain holder for three strings and an int-keyed string dictionary. The constructor creates the
 * dictionary, so entries can be added right after construction.
 */
using System.Collections.Generic;

namespace 客户端
{
    public class WDXX
    {
        public Dictionary<int, string> dbzdlist { get; set; }

        public string wd { get; set; }

        public string cc { get; set; }

        public string xh { get; set; }

        public WDXX()
        {
            this.dbzdlist = new Dictionary<int, string>();
        }
    }
}
