/*
 * Seals text into one line for storage on disk and opens it again. SealToText takes the UTF-8
 * bytes and gzips them. It writes the marker, the Base64 of the compressed bytes, a dot, and a
 * 16-hex-digit digest of the uncompressed bytes. UnsealText undoes each step and returns null on
 * any mismatch. SealFile and UnsealFile only wrap these around ConfigIO.WriteText and
 * File.ReadAllText.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace 客户端
{
    /// <summary>
    /// 本地落盘的封存格式：一行文本 = 标记 + Base64(压缩正文) + "." + 正文 SHA-256 的前 16 位十六进制。
    /// 标记或校验不符即视为未封存/已损坏，UnsealFile 返回 null。
    /// </summary>
    public static class TFFASealed
    {
        private const string Mark = "TFFA-SEALED-1:";

        public static string SealToText(string text)
        {
            // A null text seals as the empty string, so unsealing it gives "" and not null.
            byte[] raw = Encoding.UTF8.GetBytes(text ?? "");
            using (var ms = new MemoryStream())
            {
                // The gzip stream is disposed before ms.ToArray so its final block is flushed into
                // ms; reading earlier would give truncated data.
                using (var gz = new GZipStream(ms, CompressionMode.Compress)) gz.Write(raw, 0, raw.Length);
                return Mark + Convert.ToBase64String(ms.ToArray()) + "." + Hash(raw);
            }
        }

        public static string UnsealText(string sealedText)
        {
            if (sealedText == null || !sealedText.StartsWith(Mark)) return null;
            // Trim drops a trailing newline, so a file that ends with a line break still unseals.
            string body = sealedText.Substring(Mark.Length).Trim();
            // The last dot is the separator because Base64 and the hex digest never contain one.
            int dot = body.LastIndexOf('.');
            if (dot < 0) return null;
            try
            {
                using (var src = new MemoryStream(Convert.FromBase64String(body.Substring(0, dot))))
                using (var gz = new GZipStream(src, CompressionMode.Decompress))
                using (var dst = new MemoryStream())
                {
                    gz.CopyTo(dst);
                    byte[] raw = dst.ToArray();
                    // The digest is compared as exact text, so uppercase hex would fail.
                    return Hash(raw) == body.Substring(dot + 1) ? Encoding.UTF8.GetString(raw) : null;
                }
            }
            catch { return null; }
        }

        public static void SealFile(string path, string text)
        {
            ConfigIO.WriteText(path, SealToText(text));
        }

        public static string UnsealFile(string path)
        {
            if (!File.Exists(path)) return null;
            return UnsealText(File.ReadAllText(path, Encoding.UTF8));
        }

        private static string Hash(byte[] raw)
        {
            // Only the first 8 hash bytes are used; BitConverter gives "0A-FF-…", which becomes
            // "0aff…", 16 characters.
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(raw), 0, 8).Replace("-", "").ToLowerInvariant();
        }
    }
}
