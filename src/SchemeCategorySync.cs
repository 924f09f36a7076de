using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace 客户端
{
    /// <summary>已同步到本地的商品类目名（TFFAPaths.ProductCategoryFile：JSON 字符串数组）。</summary>
    public static class SchemeCategorySync
    {
        /// <summary>去重后的类目名；文件缺失或无法解析时为空表。</summary>
        public static List<string> GetCached()
        {
            try
            {
                string path = TFFAPaths.ProductCategoryFile(AppPaths.Root);
                if (!File.Exists(path)) return new List<string>();
                var names = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(path, Encoding.UTF8));
                return (names ?? new List<string>()).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct().ToList();
            }
            catch { return new List<string>(); }
        }
    }
}
