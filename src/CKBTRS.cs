/*
 * Holds a success flag and a list of CKData cookie records, each a read-write property over its
 * own private field.
 */
using System.Collections.Generic;
using A;

namespace 客户端
{
	public class CKBTRS
	{
		private bool isSuccess;

		private List<CKData> cookieList;

		public bool success
		{
			get
			{
				return isSuccess;
			}
			set
			{
				isSuccess = value;
			}
		}

		public List<CKData> data
		{
			get
			{
				return cookieList;
			}
			set
			{
				cookieList = value;
			}
		}

		public CKBTRS()
		{
			global::A.e.A();
		}
	}
}
