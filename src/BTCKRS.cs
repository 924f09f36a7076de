/*
 * Holds a success flag and one Data payload, each a read-write property over its own private
 * field.
 */
using A;

namespace 客户端
{
	public class BTCKRS
	{
		private bool isSuccess;

		private Data dataValue;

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

		public Data data
		{
			get
			{
				return dataValue;
			}
			set
			{
				dataValue = value;
			}
		}

		public BTCKRS()
		{
			global::A.e.A();
		}
	}
}
