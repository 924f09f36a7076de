/*
 * Response holder pairing an integer code and message strings with a YFMB list.
 */
using System.Collections.Generic;
using A;

namespace 客户端
{
	public class RSYFMB
	{
		public int code { get; set; }

		public string msg { get; set; }

		public string msgCode { get; set; }

		public List<YFMB> data { get; set; }

		public RSYFMB()
		{
			e.A();
		}
	}
}
