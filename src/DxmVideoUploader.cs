/*
 * Uploads a video file as a raw POST body carrying the stored cookie. The file is streamed in 64
 * KB chunks while progress is reported, and then the JSON reply is read for the video id and URL.
 * TestCookie checks a cookie with a GET before any upload. Any failure in Upload, including
 * cancellation, HTTP errors and bad JSON, ends in a result with Ok false and Error set, not an
 * exception.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    /// <summary>一次上传的结果：Ok 为真时 VideoId / Url 为店小秘返回的视频编号与地址，否则 Error 为原因。</summary>
    public class DxmUploadResult
    {
        public bool Ok { get; set; }
        public string Error { get; set; } = "";
        public string VideoId { get; set; } = "";
        public string Url { get; set; } = "";
    }

    /// <summary>用已存的店小秘 cookie 上传视频文件。</summary>
    public static class DxmVideoUploader
    {
        public const string CheckUrl = "https://www.dianxiaomi.com/api/userInfo.json";
        public const string UploadUrl = "https://www.dianxiaomi.com/api/video/upload.json";

        /// <summary>cookie 是否仍是有效的登录态。</summary>
        public static bool TestCookie(string ck, string ua)
        {
            HttpHelper http = new HttpHelper();
            if (!string.IsNullOrEmpty(ua)) http.UserAgentText = ua;
            string body = http.DoGetBT(CheckUrl, ck, 1, "");
            // A body that is not JSON makes Parse throw, and the cookie then counts as invalid.
            try { JObject j = JObject.Parse(body); return j["code"] != null && j["code"].ToString() == "0"; }
            catch { return false; }
        }

        /// <summary>上传文件，progress 报 0-100 的百分比；token 取消时停止写入。</summary>
        public static DxmUploadResult Upload(string file, IProgress<int> progress, CancellationToken token, string ck, string ua)
        {
            var res = new DxmUploadResult();
            try
            {
                var fi = new FileInfo(file);
                if (!fi.Exists) { res.Error = "文件不存在：" + file; return res; }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(UploadUrl);
                req.Method = "POST";
                req.Timeout = 30000;
                req.ReadWriteTimeout = 300000;
                // With buffering off and ContentLength set, the body is sent as it is read,
                // instead of being held in memory first.
                req.AllowWriteStreamBuffering = false;
                req.ContentType = "application/octet-stream";
                req.ContentLength = fi.Length;
                // When no ua is given, the default UserAgentText of a new HttpHelper is used.
                req.UserAgent = string.IsNullOrEmpty(ua) ? new HttpHelper().UserAgentText : ua;
                req.Headers["Cookie"] = ck ?? "";
                req.Headers["X-File-Name"] = Uri.EscapeDataString(fi.Name);
                TFFAHttp.ApplyIdentity(req);
                using (Stream src = fi.OpenRead())
                using (Stream dst = req.GetRequestStream())
                {
                    byte[] buf = new byte[65536];
                    long sent = 0;
                    int n;
                    while ((n = src.Read(buf, 0, buf.Length)) > 0)
                    {
                        // Cancellation is checked before each chunk is written; the
                        // OperationCanceledException lands in the catch below, which sets Error to
                        // 上传失败： plus its message.
                        token.ThrowIfCancellationRequested();
                        dst.Write(buf, 0, n);
                        sent += n;
                        // sent is a long, so sent * 100 does not overflow for large files; for
                        // example, a 200,000-byte file reports 32 after the first 65,536-byte
                        // chunk.
                        if (progress != null) progress.Report(fi.Length == 0 ? 100 : (int)(sent * 100 / fi.Length));
                    }
                }
                string text;
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    text = sr.ReadToEnd();
                JObject j = JObject.Parse(text);
                if (j["code"] == null || j["code"].ToString() != "0")
                {
                    res.Error = j["msg"] != null ? j["msg"].ToString() : "上传失败";
                    return res;
                }
                res.VideoId = (string)j["data"]?["videoId"] ?? "";
                res.Url = (string)j["data"]?["url"] ?? "";
                // A reply with code 0 but no data.videoId still fails, so Ok is true only when
                // VideoId is non-empty.
                res.Ok = res.VideoId.Length > 0;
                if (!res.Ok) res.Error = "店小秘未返回视频编号";
            }
            catch (Exception ex)
            {
                res.Error = "上传失败：" + ex.Message;
            }
            return res;
        }
    }
}
