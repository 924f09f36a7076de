/*
 * Holds a name, a boolean flag and a content string; the array constructor fills only name and
 * content from the first two elements.
 */
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace 客户端
{
    public class DZCS
    {
        public string dzmc { get; set; }

        public bool sfdz { get; set; }

        public string dznr { get; set; }

        public DZCS()
        {
        }

        public DZCS(string[] arr)
        {
            this.dzmc = arr[0];

            this.dznr = arr[1];
        }
    }
}
