/*
 * Carries an integer code, two message strings and a list of TLM items as data.
 */
using System.Collections.Generic;

namespace 客户端
{
    public class XRS
    {
        public int code { get; set; }

        public string msg { get; set; }

        public string msgCode { get; set; }

        public List<TLM> data { get; set; }
    }
}
