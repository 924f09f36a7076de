/*
 * Two plain data holders with no logic: HDCS carries the settings of one check run (shop and field
 * objects, assembled strings, a result string, two counts and two flags), and HDJG carries one
 * result row of a name, a code and two prices. Each property only reads or writes its private
 * field without checks, so null or negative values pass through unchanged.
 */
namespace 客户端
{
    public class HDCS
    {
        private DPinfo info;//店铺类
        private ZD ZDinfo;//字段类
        private string bmmc;//拼接核对字段名称
        private string bmzs;//拼接MDM字段
        private string jgbmcValue;//结果字段

        private int bmslValue;//核对字段数量
        private int zdhsValue;//字段个数
        private bool DDFS;//是否订单赋分
        private bool DCMS;//是否导出明细
        /// <summary>
        /// Property names differ from their backing fields: dp wraps info, bmhd wraps bmmc, scms
        /// wraps bmzs and dyssx wraps DDFS, so trace uses by field.
        /// </summary>
        public DPinfo dp
        {
            get { return info; }
            set { info = value; }
        }

        public ZD zd
        {
            get { return ZDinfo; }
            set { ZDinfo = value; }
        }

        public string bmhd
        {
            get { return bmmc; }
            set { bmmc = value; }
        }

        public string scms
        {
            get { return bmzs; }
            set { bmzs = value; }
        }

        public string jgbmc
        {
            get { return jgbmcValue; }
            set { jgbmcValue = value; }
        }



        public int bmsl
        {
            get { return bmslValue; }
            set { bmslValue = value; }
        }

        public int zdhs
        {
            get { return zdhsValue; }
            set { zdhsValue = value; }
        }

        public bool dyssx
        {
            get { return DDFS; }
            set { DDFS = value; }
        }

        public bool dcmsx
        {
            get { return DCMS; }
            set { DCMS = value; }
        }

        /// <summary>
        /// Both flags start false; reference fields stay null and counts 0 until set.
        /// </summary>
        public HDCS()
        {
            dyssx = false;
            dcmsx = false;

        }
    }

    public class HDJG
    {
        private string _ccmc;
        private string _ccbm;
        private double _cbprice;
        private double _ykjprice;

        public string ccmc
        {
            get { return _ccmc; }
            set { _ccmc = value; }

        }

        public string ccbm
        {
            get { return _ccbm; }
            set { _ccbm = value; }

        }

        public double cbprice
        {
            get { return _cbprice; }
            set { _cbprice = value; }

        }

        public double ykjprice
        {
            get { return _ykjprice; }
            set { _ykjprice = value; }

        }

        /// <summary>
        /// Strings stay null and both prices 0 until set.
        /// </summary>
        public HDJG()
        {

        }
    }
}
