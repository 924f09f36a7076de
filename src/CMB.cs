/*
 * Builds a size-chart model from a JSON response string. The parsing constructor reads the
 * category id, class id and size group name from data.item and data.sizemap. It deserializes two
 * CMSX lists from bracketed fragments of the sizeGroups text and numbers each entry of sizeOptions
 * into Cmindexlist. The parameterless constructor gives the same defaults with empty lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace 客户端
{
	public class CMB
	{
		private string _catId;

		private string _classId;

		private string _sizeGroupName;

		private bool _hascmb;

		private bool _dcmb;

		private List<CMSX> _cmsxlist = new List<CMSX>();

		private List<CMSX> _cmindexlist = new List<CMSX>();

		private List<CMSX> _cmgrplist = new List<CMSX>();

		public string catId
		{
			get
			{
				return this._catId;
			}
			set
			{
				this._catId = value;
			}
		}

		public string classId
		{
			get
			{
				return this._classId;
			}
			set
			{
				this._classId = value;
			}
		}

		public string SizeGroupName
		{
			get
			{
				return this._sizeGroupName;
			}
			set
			{
				this._sizeGroupName = value;
			}
		}

		public bool hascmb
		{
			get
			{
				return this._hascmb;
			}
			set
			{
				this._hascmb = value;
			}
		}

		public bool dcmb
		{
			get
			{
				return this._dcmb;
			}
			set
			{
				this._dcmb = value;
			}
		}

		public List<CMSX> Cmsxlist
		{
			get
			{
				return this._cmsxlist;
			}
			set
			{
				this._cmsxlist = value;
			}
		}

		public List<CMSX> Cmindexlist
		{
			get
			{
				return this._cmindexlist;
			}
			set
			{
				this._cmindexlist = value;
			}
		}

		public List<CMSX> Cmgrplist
		{
			get
			{
				return this._cmgrplist;
			}
			set
			{
				this._cmgrplist = value;
			}
		}

		/// <summary>
		/// Defaults are hascmb true, dcmb false and three fresh empty lists, so callers can add to
		/// any list without a null check.
		/// </summary>
		public CMB()
		{
			this.hascmb = true;
			this.dcmb = false;
			this.Cmgrplist = new List<CMSX>();
			this.Cmsxlist = new List<CMSX>();
			this.Cmindexlist = new List<CMSX>();
		}

		public CMB(string jsnr)
		{
			this.hascmb = true;
			this.dcmb = false;
			this.Cmgrplist = new List<CMSX>();
			this.Cmsxlist = new List<CMSX>();
			this.Cmindexlist = new List<CMSX>();
			HttpHelper http = new HttpHelper();
			JObject json = JObject.Parse(jsnr);
			this.catId = http.JieQu(jsnr, "cat_id\":", ",");
			this.classId = http.JieQu(jsnr, "class_id\":\"", "\"");
			_ = (JObject)json["data"];
			// The JObject indexer returns null for an absent key, so a missing data, item or
			// sizemap object ends in a NullReferenceException rather than an empty value.
			this.catId = json["data"]["item"]["cat_id"].ToString();
			this.classId = json["data"]["item"]["class_id"].ToString();
			this.SizeGroupName = json["data"]["sizemap"]["size_group_name"].ToString();
			http.JieQu(jsnr, "sizeMapData\": ", ",\"styleNo\"");
			string cmggs = json["data"]["sizemap"]["sizeMapData"]["sizeGroups"].ToString();
			// Both fragments are wrapped in square brackets so that the text between the markers
			// deserializes as a JSON array of CMSX.
			string cmszs = "[" + http.JieQu(cmggs, "sizeGroup\":[", "],\"version\"") + "]";
			string cmmcs = "[" + http.JieQu(cmggs, "groupDims\":[", "]}],\"name\":") + "]";
			string cmgzs = json["data"]["sizemap"]["sizeOptions"]["sizeOptions"].ToString();
			this.Cmgrplist = JsonConvert.DeserializeObject<List<CMSX>>(cmszs);
			this.Cmsxlist = JsonConvert.DeserializeObject<List<CMSX>>(cmmcs);
			int index = 0;
			if (cmgzs != null && !(cmgzs == ""))
			{
				// sizeOptions must be a JSON array of strings. Each string becomes a CMSX whose id
				// is its position, so ["S","M","L"] yields ids 0, 1 and 2.
				List<string> chimus = JsonConvert.DeserializeObject<List<string>>(cmgzs);
				foreach (string chimu in chimus)
				{
					CMSX cm = new CMSX
					{
						id = index,
						name = chimu
					};
					this.Cmindexlist.Add(cm);
					index++;
				}
			}
		}
	}
}
