/*
 * Plain data holders with no logic, filled and read elsewhere: shop site parameters, size entries,
 * category search results, and account and browser listings.
 */
using System.Collections.Generic;

namespace 客户端
{
    /// <summary>店铺在某站点选定的默认参数：仓库、运费模板、品牌、模特。</summary>
    public class DPCS
    {
        public XCK ck { get; set; }
        public YFMB yfmb { get; set; }
        public PP pp { get; set; }
        public MT mt { get; set; }
    }

    /// <summary>店铺在某站点拉取到的全部候选参数，及各自选中的下拉框序号。</summary>
    public class DPALLCS
    {
        public List<XCK> cklist { get; set; }
        public List<YFMB> yfmblist { get; set; }
        public List<PP> pplist { get; set; }
        public List<MT> mtlist { get; set; }
        /// <summary>
        /// Each index is the selected position in the matching list above. It reads 0 until set,
        /// which is the first entry whenever that list has any.
        /// </summary>
        public int ckindex { get; set; }
        public int yfmbindex { get; set; }
        public int ppindex { get; set; }
        public int mtindex { get; set; }

        /// <summary>
        /// The lists start empty rather than null, so callers can Add without checking.
        /// </summary>
        public DPALLCS()
        {
            cklist = new List<XCK>();
            yfmblist = new List<YFMB>();
            pplist = new List<PP>();
            mtlist = new List<MT>();
        }
    }

    /// <summary>尺码表里的一项：尺码组、尺码名或尺码序号。</summary>
    public class CMSX
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool necessary { get; set; }
    }

    /// <summary>商品图片。</summary>
    public class TPXX
    {
    }

    /// <summary>类目搜索结果中的一个类目。</summary>
    public class DataSSLM
    {
        public string catId { get; set; }
        public string catName { get; set; }
        public string catType { get; set; }
        public bool enabledModel { get; set; }
    }

    /// <summary>店小秘账号信息：店铺 ID → 店铺。</summary>
    public class DataXX
    {
        /// <summary>
        /// shopMap stays null until set, unlike the lists in DPALLCS.
        /// </summary>
        public Dictionary<string, Shop> shopMap { get; set; }
    }

    /// <summary>浏览器环境列表。</summary>
    public class Data
    {
        public List<BTCK> list { get; set; }
    }
}
