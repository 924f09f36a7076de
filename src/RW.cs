/*
 * Carries one record's settings and linked objects as public properties. GetBT derives the title
 * and sz text from them, so fbdp, lm and zd must be set first.
 */
using System.Collections.Generic;
using A;

namespace 客户端
{
	public class RW
	{
		public LMInfo lm { get; set; }

		public bool cnbt { get; set; }

		public bool enbt { get; set; }

		public string ztsyms { get; set; }

		public string btcscms { get; set; }

		public string title { get; set; }

		public string nasurl { get; set; }

		public string xq { get; set; }

		public string sz { get; set; }

		public DPinfo fbdp { get; set; }

		public string fblx { get; set; }

		public Video sp { get; set; }

		public ZD zd { get; set; }

		public JGJS jgjs { get; set; }

		public PLCM plcm { get; set; }

		public int scsl { get; set; }

		public int fhqx { get; set; }

		public int uid { get; set; }

		public string uzh { get; set; }

		public double zlblv { get; set; }

		public DZCS dzcs { get; set; }

		public bool sfdpp { get; set; }

		public bool sfcmtj { get; set; }

		public bool sfykj { get; set; }

		public bool sfdz { get; set; }

		public Video msjsp { get; set; }

		public string xqms { get; set; }

		public string rwbh { get; set; }

		public List<XSp> splist { get; set; }

		public void GetBT()
		{
			// Joins fbdp.dpname, lm.lmname, zd.siteName and xq between fixed text pieces; a null
			// fbdp, lm or zd throws NullReferenceException.
			this.title = F.A(46128) + this.fbdp.dpname + F.A(46134) + this.lm.lmname + F.A(46142) + this.zd.siteName + F.A(46150) + this.xq + F.A(46158);
			// bool values render as True or False, and zlblv follows the current culture's number
			// format.
			this.sz = this.fblx + F.A(46164) + this.scsl.ToString() + F.A(46170) + this.fhqx.ToString() + F.A(46176) + this.zlblv.ToString() + F.A(46182) + this.sfdpp.ToString() + F.A(46188) + this.sfcmtj.ToString() + F.A(46194) + this.sfdz.ToString();
		}

		public RW()
		{
			e.A();
			this.ztsyms = ra.ua.G();
			this.btcscms = ra.ua.G();
			this.nasurl = ra.ua.G();
			this.sp = null;
			// splist starts empty rather than null, unlike sp, so items can be added directly.
			this.splist = new List<XSp>();
		}
	}
}
