/*
 * Plain data holder for one account record: an int id and point count, several strings, one bool
 * and two DateTime values, with no logic of its own.
 */
using System;
using System.Security.Cryptography;

namespace 客户端
{
    public class User
    {
        public int id { get; set; }
        public string zh { get; set; }
        public string pass { get; set; }
        public string email { get; set; }
        public string pno { get; set; }
        public string mcode { get; set; }
        public int point { get; set; }
        public string nick { get; set; }
        public string token { get; set; }
        public string lxfs { get; set; }
        public string dlrs { get; set; }
        public string bz { get; set; }
        public bool sfdq { get; set; }
        public DateTime addtm { get; set; }
        public DateTime viptm { get; set; }
        /// <summary>
        /// Kept as a separate string; nothing in this class derives it from viptm.
        /// </summary>
        public string viptmshow { get; set; }

    }
}
