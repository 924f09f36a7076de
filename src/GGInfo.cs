/*
 * Plain data holder with an int id, four string properties and a list of GGXX entries. The
 * constructor creates an empty list, so Xgglist starts non-null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace 客户端
{
    public class GGInfo
    {
        private int gid;
        private string gnameValue;
        private string dwidValue;
        private string dwmcValue;
        private string bzValue;
        private List<GGXX> xgglist;
        /// <summary>
        /// Each property reads and writes its own private field with no validation.
        /// </summary>
        public int id { get => gid; set => gid = value; }
        public string gname { get => gnameValue; set => gnameValue = value; }
        public string dwid { get => dwidValue; set => dwidValue = value; }
        public string dwmc { get => dwmcValue; set => dwmcValue = value; }
        public string bz { get => bzValue; set => bzValue = value; }
        public List<GGXX> Xgglist { get => xgglist; set => xgglist = value; }

        public GGInfo()
        {
            Xgglist = new List<GGXX>();
        }
    }
}
