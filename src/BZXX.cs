/*
 * Describes one option with an id and a name, one type with an id and a name, and an image URL.
 * The three-string constructor splits each raw text into its id and its name.
 */
using A;
using ra;

namespace 客户端
{
	public class BZXX
	{
		private int optionId;

		private string optionName;

		private int typeId;

		private string typeName;

		private string imageUrl;

		public int bzxzid
		{
			get
			{
				return optionId;
			}
			set
			{
				optionId = value;
			}
		}

		public string bzxzmc
		{
			get
			{
				return optionName;
			}
			set
			{
				optionName = value;
			}
		}

		public int bzlxid
		{
			get
			{
				return typeId;
			}
			set
			{
				typeId = value;
			}
		}

		public string bzlxmc
		{
			get
			{
				return typeName;
			}
			set
			{
				typeName = value;
			}
		}

		public string bztpurl
		{
			get
			{
				return imageUrl;
			}
			set
			{
				imageUrl = value;
			}
		}

		public BZXX()
		{
			global::A.e.A();
		}

		public BZXX(string bzxznr, string bzlxnr, string tpurl)
		{
			global::A.e.A();
			int xzid;
			string xzmc;
			ParseIdAndName(bzxznr, out xzid, out xzmc);
			int lxid;
			string lxmc;
			ParseIdAndName(bzlxnr, out lxid, out lxmc);
			bzxzid = xzid;
			bzxzmc = xzmc;
			bzlxid = lxid;
			bzlxmc = lxmc;
			bztpurl = tpurl;
		}

		/// <summary>
		/// Splits source on '-'. If the first piece parses as an integer, that is the id and the
		/// trimmed second piece, if any, is the name, so "12-Red" gives 12 and "Red". Otherwise id
		/// stays 0 and the whole trimmed text is the name, so "Red" gives 0 and "Red".
		/// </summary>
		private static void ParseIdAndName(string source, out int id, out string name)
		{
			id = 0;
			name = ua.G();
			if (!string.IsNullOrEmpty(source))
			{
				string[] parts = source.Split('-');
				if (parts.Length != 0)
				{
					if (int.TryParse(parts[0].Trim(), out var parsedId))
					{
						id = parsedId;
						name = ((parts.Length > 1) ? parts[1].Trim() : ua.G());
					}
					else
					{
						name = source.Trim();
					}
				}
			}
		}
	}
}
