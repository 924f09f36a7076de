using System.IO;
using System.Text;

namespace 客户端
{
    /// <summary>
    /// 数据目录（TFFAPaths.DataPath）下的字典文件：站点表、价格区间、规格表等。
    /// 文件不存在时 Text 返回空串、Lines 返回空数组。
    /// </summary>
    public static class TFFADict
    {
        public static bool Exists(string name) { return File.Exists(TFFAPaths.DataPath(name)); }

        public static string Text(string name)
        {
            string path = TFFAPaths.DataPath(name);
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : "";
        }

        public static string[] Lines(string name)
        {
            string path = TFFAPaths.DataPath(name);
            return File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : new string[0];
        }
    }
}
