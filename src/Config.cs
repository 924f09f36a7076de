/*
 * Config reads a key=value file into a dictionary once, at construction, so later edits to the
 * file are not seen. ConfigIO writes text files and creates their directory first.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace 客户端
{
    /// <summary>
    /// key=value 配置文件（UTF-8）。相对路径接在程序目录之后；文件或键不存在时 get 返回空串。
    /// </summary>
    public class Config
    {
        private readonly Dictionary<string, string> kv = new Dictionary<string, string>();

        public Config(string file)
        {
            string path = Path.IsPathRooted(file) ? file : Path.Combine(AppPaths.Root, file);
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                // i <= 0 skips lines without '=' and lines that start with it; lines that begin
                // with # after leading spaces are treated as comments.
                if (i <= 0 || line.TrimStart().StartsWith("#")) continue;
                // The line is split at the first '=', so "url = a=b" gives key url and value a=b;
                // a repeated key keeps its last value.
                kv[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
        }

        public string get(string key)
        {
            string v;
            return kv.TryGetValue(key, out v) ? v : "";
        }
    }

    /// <summary>写文本文件（UTF-8），目录不存在时先建（路径里的 \ 也当作分隔符）。</summary>
    public static class ConfigIO
    {
        public static void WriteText(string path, string text)
        {
            string dir = Path.GetDirectoryName(path.Replace('\\', Path.DirectorySeparatorChar));
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(path, text, new UTF8Encoding(false));
        }
    }

    public static class Tools
    {
        /// <summary>空字符串。</summary>
        public static string stringkj() { return ""; }
    }
}
