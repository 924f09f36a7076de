/*
 * Response holder pairing an integer code and message strings with a ZDCKData list.
 */
using System.Collections.Generic;
using A;

namespace 客户端
{
	public class RSZDCK
	{
		public int code { get; set; }

		public string msg { get; set; }

		public string msgCode { get; set; }

		public List<ZDCKData> data { get; set; }

		public RSZDCK()
		{
			e.A();
		}
	}
}
