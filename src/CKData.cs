/*
 * Holds the fields of one browser cookie: name, value, domain, path, expiry and the HttpOnly,
 * Secure, session and SameParty flags. Each is a read-write property over a private field, with no
 * checks.
 */
using A;

namespace 客户端
{
	public class CKData
	{
		private string cookieName;

		private string cookieValue;

		private string cookieDomain;

		private string cookiePath;

		/// <summary>
		/// The expiry is kept as an int. The code sets no unit and no range for it, so callers
		/// decide what it counts.
		/// </summary>
		private int expiresValue;

		private bool isHttpOnly;

		private bool isSecure;

		/// <summary>
		/// The session flag and expires are stored independently; nothing here ties one to the
		/// other.
		/// </summary>
		private bool isSession;

		private bool isSameParty;

		public string name
		{
			get
			{
				return cookieName;
			}
			set
			{
				cookieName = value;
			}
		}

		public string value
		{
			get
			{
				return cookieValue;
			}
			set
			{
				cookieValue = value;
			}
		}

		public string domain
		{
			get
			{
				return cookieDomain;
			}
			set
			{
				cookieDomain = value;
			}
		}

		public string path
		{
			get
			{
				return cookiePath;
			}
			set
			{
				cookiePath = value;
			}
		}

		public int expires
		{
			get
			{
				return expiresValue;
			}
			set
			{
				expiresValue = value;
			}
		}

		public bool httpOnly
		{
			get
			{
				return isHttpOnly;
			}
			set
			{
				isHttpOnly = value;
			}
		}

		public bool secure
		{
			get
			{
				return isSecure;
			}
			set
			{
				isSecure = value;
			}
		}

		public bool session
		{
			get
			{
				return isSession;
			}
			set
			{
				isSession = value;
			}
		}

		public bool sameParty
		{
			get
			{
				return isSameParty;
			}
			set
			{
				isSameParty = value;
			}
		}

		public CKData()
		{
			global::A.e.A();
		}
	}
}
