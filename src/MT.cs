/*
 * Holds the data types for one product record and for per-category settings. MT maps a product
 * record's JSON keys onto properties, and GetCS renders its ClothesModel as text. OZON fills its
 * fields from text files in a category directory. LoadLMBTC rebuilds the sbt word bank from every
 * file in a folder. LoadLMSZ reads a whitelist, the traditional-character text, and a
 * pipe-delimited entry file for video and PDF links. Neither loader clears btqzlist, so calling
 * LoadLMSZ twice appends the whitelist entries again.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace 客户端 {
    /// <summary>
    /// 商品信息类
    /// </summary>
    public class MT
    {
        public bool sfgx { get; set; } = false;

        /// <summary>
        /// 记录ID
        /// </summary>
        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// 店铺平台ID
        /// </summary>
        [JsonProperty("puid")]
        public int Puid { get; set; }

        /// <summary>
        /// 自定义店铺ID
        /// </summary>
        [JsonProperty("shopId")]
        public int ShopId { get; set; }

        /// <summary>
        /// 模型ID
        /// </summary>
        [JsonProperty("modelId")]
        public long ModelId { get; set; }

        /// <summary>
        /// 模型名称
        /// </summary>
        [JsonProperty("modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        [JsonProperty("supplierId")]
        public string SupplierId { get; set; }

        /// <summary>
        /// 可否修改
        /// </summary>
        [JsonProperty("canEdit")]
        public bool CanEdit { get; set; }

        /// <summary>
        /// 有效期(服装)
        /// </summary>
        [JsonProperty("clothesModel")]
        public ClothesModel ClothesModel { get; set; }
        /// <summary>
        /// GetCS reads only ClothesModel; this property carries no JsonProperty attribute and
        /// nothing here reads it.
        /// </summary>
        public ClothesModel ClothesModel1 { get; set; }

        /// <summary>
        /// 有效期(鞋类)
        /// </summary>
        [JsonProperty("shoeModel")]
        public object ShoeModel { get; set; } // 由于 shoeModel 是 null，所以使用 object

        /// <summary>
        /// 有效期类型
        /// </summary>
        [JsonProperty("modelType")]
        public int ModelType { get; set; }

        /// <summary>
        /// 品牌头像
        /// </summary>
        [JsonProperty("headPortrait")]
        public string HeadPortrait { get; set; }

        /// <summary>
        /// Returns an empty string when ClothesModel is null. Otherwise it walks the public
        /// instance properties through reflection and adds one "Name = value" line per readable
        /// property, each ending in CRLF. For example, a property Size holding 3 adds "Size =
        /// 3\r\n".
        /// </summary>
        public string GetCS() {
            string mc = "";
            if (this.ClothesModel == null) {
                return mc;
            }
            //获取当前对象的属性
            foreach (var property in this.ClothesModel.GetType().GetProperties(System.Reflection.BindingFlags.Instance |
                                                System.Reflection.BindingFlags.Public)) {
                if (property.CanRead) {
                    // A property whose value is null, or an indexer that GetValue cannot read
                    // without arguments, throws inside this block. That property is then left out
                    // of the text without any sign.
                    try {
                        // 获取属性值
                        var propValue = property.GetValue(this.ClothesModel);
                        mc = mc + property.Name + " = " + propValue.ToString() + "\r\n";
                    } catch (Exception) {

                    }
                }
            }
            return mc;
        }
    }

    public class Names
    {
        public string en { get; set; }
        public string zh { get; set; }
    }

    public class OuterDataItem
    {
        public Dictionary<string, Dictionary<string, string>> data { get; set; }
        public int code { get; set; }
    }

    
    public class OZON
    {
        /// <summary>
        /// 类目名称
        /// </summary>
        public string lmmc { get; set; } = "";
        
        /// <summary>
        /// 视频文件名
        /// </summary>
        public string spwjmc { get; set; } = "";
        
        /// <summary>
        /// 视频下载网址
        /// </summary>
        public string spurl { get; set; } = "";
        
        /// <summary>
        /// 视频封面图片网址
        /// </summary>
        public string spfmurl { get; set; } = "";
        
        /// <summary>
        /// PDF文件名称
        /// </summary>
        public string pdfwjmc { get; set; } = "";
        
        /// <summary>
        /// PDF内容网址
        /// </summary>
        public string pdfurl { get; set; } = "";
        
        /// <summary>
        /// 白名单词句
        /// </summary>
        public List<string> btqzlist { get; set; } = new List<string>();
        
        /// <summary>
        /// 繁体处理
        /// </summary>
        public string fnr { get; set; } = "";
        
        /// <summary>
        /// 类目词库
        /// </summary>
        public SCBT sbt { get; set; }

        /// <summary>
        /// 分类处理
        /// </summary>
        public FLCS flcs { get; set; }


        /// <summary>
        /// 导入类目宝贝词库
        /// </summary>
        /// <param name="lmmc">类目名称</param>
        /// <param name="mlpt">目录位置</param>
        public void LoadLMBTC(string lmmc, string mlpt) {
            // A missing directory returns early and leaves sbt as it was before the call.
            if (!Directory.Exists(mlpt)) {
                return;
            }
            DirectoryInfo outerDir = new DirectoryInfo(mlpt);
            // Each call replaces sbt, so only the words from the latest directory remain.
            sbt = new SCBT();
            foreach (FileInfo file in outerDir.GetFiles())
            {
                // The name with the marker removed is the key in both sbt collections. The two
                // special-file checks below compare file.Name instead, so they match only the
                // exact file names.
                string wjm = file.Name.Replace("(eg_SPDL_Category_extB)","");
                // Encoding.Default is the system code page on .NET Framework and UTF-8 on .NET
                // Core. LoadLMSZ reads its files as UTF-8 instead.
                string[] lines = File.ReadAllLines(file.FullName, Encoding.Default);
                List<string> newlines = new List<string>();
                foreach (string line in lines)
                {
                    // The length test runs before trimming, so a line of only spaces still adds an
                    // empty entry. All whitespace is removed, so "a b\t c" is stored as "abc".
                    if (file.Name == "(EGS-CATEGORY-AUTONOMYcn)否定词.txt") {
                        if (line.Length > 0)
                        {
                            newlines.Add(Regex.Replace(line.Trim(), @"\s+", ""));
                        }
                        continue;
                    }
                    if (file.Name == "(EGS-CATEGORY-AUTONOMYcn)视频类型文件.txt") {
                        if (line.Length > 0)
                        {
                            newlines.Add(line.Trim());
                        }
                        continue;
                    }
                    // Every other file keeps only lines containing a backslash followed by k; all
                    // other lines are dropped.
                    if (line.IndexOf("\\k") != -1)
                    {
                        newlines.Add(line.Trim());
                    }
                }
                // These three files are stored in Btwbzdlist below but get no entry in the
                // slzdlist count map.
                if (wjm != "(EGS-CATEGORY-AUTONOMYcn)SEO禁忌词.txt" &&
                    wjm != "(EGS-CATEGORY-AUTONOMYcn)自定义产品属性使用说明.txt" &&
                    wjm != "(EGS-CATEGORY-AUTONOMYcn)自定义搜索词.txt")
                {
                    sbt.slzdlist.Add(wjm, newlines.Count);
                }
                
                sbt.Btwbzdlist.Add(wjm, newlines);
            }
        }

        internal void LoadLMSZ(string lmpt) {
            #region 相关文件读取及处理
            // The paths are built by plain concatenation, so lmpt must end with a separator:
            // "dir\" gives "dir\(EGS-CATEGORY-AUTONOMYcn)白名单设置.txt".
            string whitepath = lmpt + @"(EGS-CATEGORY-AUTONOMYcn)白名单设置.txt";
            string fnrpath = lmpt + @"(EGS-CATEGORY-AUTONOMYcn)繁体处理内容.txt";
            string flcspath = lmpt + @"(EGS-CATEGORY-AUTONOMYcn)分类处理词库.ov";

            if (File.Exists(whitepath)) {
                foreach (string line in File.ReadAllLines(whitepath, Encoding.UTF8)) {
                    // Only lines containing "->" count, and the text before the first tab is kept.
                    // A line with no tab is added whole.
                    if (line.IndexOf("->") != -1) {
                        var tomlist = line.Replace("\r","").Split(new[] { '\t' });
                        btqzlist.Add(tomlist[0]);
                    }
                }
            }

            if (File.Exists(fnrpath)) {
                // The whole file is kept as one string, line breaks included.
                fnr = File.ReadAllText(fnrpath,Encoding.UTF8);
            }

            if (File.Exists(flcspath)) {
                foreach (string line in File.ReadAllLines(flcspath, Encoding.UTF8)) {
                    // The fields are read by position. A 视频 or PDF文件 line needs at least three
                    // fields, and a 视频封面 line needs two; fewer throws IndexOutOfRangeException and
                    // ends the load.
                    if (line.IndexOf("->") != -1) {
                        var tomlist = line.Split(new[] { '|' });
                        if (tomlist[0] == "视频") {
                            spwjmc = tomlist[1];
                            // The prefixes are removed wherever they appear in the field:
                            // "sim:www:x" becomes "x". A later matching line overwrites the
                            // earlier values.
                            spurl = tomlist[2].Replace("sim:", "").Replace("es:", "");
                            spurl = spurl.Replace("www:", "");
                        } else if (tomlist[0] == "视频封面") {
                            spfmurl = tomlist[1];
                        } else if (tomlist[0] == "PDF文件") {
                            pdfwjmc = tomlist[1];
                            pdfurl = tomlist[2];
                        }
                    }
                }
            }
            #endregion
        }

    }
}
