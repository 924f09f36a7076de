/*
 * Holds four body measurements as doubles, each a read-write property over a private field.
 */
using Newtonsoft.Json;
using A;

namespace 客户端
{
	public class ClothesModel
	{
		private double hipline;

		private double bust;

		private double waist;

		private double height;

		/// <summary>
		/// JsonProperty pins each property to its lowercase JSON key, so Newtonsoft.Json reads and
		/// writes hipline, bust, waist and height under those names.
		/// </summary>
		[JsonProperty("hipline")]
		public double Hipline
		{
			get
			{
				return hipline;
			}
			set
			{
				hipline = value;
			}
		}

		[JsonProperty("bust")]
		public double Bust
		{
			get
			{
				return bust;
			}
			set
			{
				bust = value;
			}
		}

		[JsonProperty("waist")]
		public double Waist
		{
			get
			{
				return waist;
			}
			set
			{
				waist = value;
			}
		}

		[JsonProperty("height")]
		public double Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public ClothesModel()
		{
			global::A.e.A();
		}
	}
}
