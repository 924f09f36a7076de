/*
 * Sends one JSON HTTP request to a base address from ra.ua plus a path and returns the response
 * body text, after rewriting its outer JSON object into one shape. A readable body from an HTTP
 * error status is returned the same way as a success, so callers must inspect the JSON rather than
 * rely on exceptions. The WebException is rethrown only when there is no response or its body
 * cannot be read. NormalizeOuterJson fills two fields from alternate names and leaves non-object
 * text unchanged.
 */
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace 客户端
{
    public static class PlcmHttpTransport
    {
        public static string Send(string method, string path, string bodyJson)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ra.ua.B() + path);
            // An empty or null method falls back to the default from ra.ua.gU().
            req.Method = string.IsNullOrEmpty(method) ? ra.ua.gU() : method;
            // Timeout (20 s) bounds getting the request stream and the response; ReadWriteTimeout
            // (30 s) bounds each stream read and write.
            req.Timeout = 20000;
            req.ReadWriteTimeout = 30000;
            req.KeepAlive = false;
            req.UserAgent = ra.ua.gu();
            req.Accept = ra.ua.gV();
            req.ContentType = ra.ua.gV();
            // Headers must be set before GetRequestStream or GetResponse runs, so identity headers
            // are added here, ahead of any body.
            AppApi.AddIdentityHeaders(req);
            byte[] body = null;
            if (!string.IsNullOrEmpty(bodyJson))
            {
                body = Encoding.UTF8.GetBytes(bodyJson);
                req.ContentLength = body.Length;
            }
            else if (req.Method == ra.ua.gv() || req.Method == ra.ua.gW())
            {
                req.ContentLength = 0;
            }
            try
            {
                if (body != null)
                {
                    using (Stream s = req.GetRequestStream())
                        s.Write(body, 0, body.Length);
                }
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    return NormalizeOuterJson(sr.ReadToEnd());
            }
            catch (WebException wex)
            {
                // A response attached to the exception means the server answered with an error
                // status; its body is normalized and returned instead of throwing.
                HttpWebResponse errResp = wex.Response as HttpWebResponse;
                if (errResp != null)
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(errResp.GetResponseStream(), Encoding.UTF8))
                            return NormalizeOuterJson(sr.ReadToEnd());
                    }
                    catch { }
                }
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>统一外层 JSON：缺少结果字段时从旧字段复制；缺少代码字段时从备用字段补齐</summary>
        private static string NormalizeOuterJson(string raw)
        {
            // Null, empty or blank text is returned as is.
            if (string.IsNullOrWhiteSpace(raw))
                return raw;
            try
            {
                JObject o = JObject.Parse(raw);
                // Copies only when the target field is missing and the source exists, so a present
                // target is never overwritten.
                if (o[ra.ua.Gj()] == null && o[ra.ua.GO()] != null)
                    o[ra.ua.Gj()] = o[ra.ua.GO()];
                if (o[ra.ua.bB()] == null)
                {
                    // Value<string> gives null for a missing key, and an empty string is also
                    // skipped, so the code field is only filled with real text.
                    string ec = o.Value<string>(ra.ua.gI());
                    if (!string.IsNullOrEmpty(ec))
                        o[ra.ua.bB()] = ec;
                }
                // Formatting.None re-emits compact JSON, so the original whitespace is lost even
                // when no field changed.
                return o.ToString(Formatting.None);
            }
            catch
            {
                // A parse failure, including a top-level JSON array or plain text, returns the raw
                // body unchanged.
                return raw;
            }
        }
    }
}
