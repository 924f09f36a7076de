/*
 * Gets the list of platforms visible to a logged-in user and keeps the last fetched list in
 * memory. It also keeps a sealed copy of the raw content on disk so the list can be rebuilt later.
 * Fetch sends the request, keeps only active entries, and stores both LastList and the local file.
 * LoadLocal reads that file, or an older data file, through ParseContent. Fetch and SaveLocal
 * report failures through the shared LastError rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text;


namespace 客户端
{
    public static class PlcmServer
    {
        public const string BaseUrl = "https://www.evdefen.example";

        /// <summary>
        /// Set only by a Fetch that reaches the platform list. LoadLocal does not update it, and a
        /// failed Fetch leaves the previous list in place.
        /// </summary>
        public static List<PLCM> LastList;

        /// <summary>拉取用户可见平台列表；mcode 非空时随请求头发送。</summary>
        public static List<PLCM> Fetch(int uid, string mcode)
        {
            // Reset on each call so an earlier message is not reported again. On full success it
            // stays at this default.
            LastError = AppText.DefaultError();
            if (uid <= 0) { LastError = AppText.NotLoggedIn(); return null; }
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(AppText.PlcmListUrl());
                req.Method = AppText.HttpGet();
                // Both values are in milliseconds: Timeout covers getting the response, and
                // ReadWriteTimeout limits reading the body.
                req.Timeout = 20000;
                req.ReadWriteTimeout = 30000;
                req.KeepAlive = false;
                req.UserAgent = AppText.UserAgent();
                req.Headers[AppText.UidHeader()] = uid.ToString();
                if (!string.IsNullOrEmpty(mcode)) req.Headers[AppText.McodeHeader()] = mcode;

                string body;
                using (var resp = (HttpWebResponse)req.GetResponse())
                using (var sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    body = sr.ReadToEnd();

                var jo = JObject.Parse(body);
                // A missing or null success flag counts as failure. The server's message, when
                // present, becomes LastError.
                if (!(jo.Value<bool?>(AppText.SuccessKey()) ?? false))
                {
                    LastError = jo.Value<string>(AppText.MessageKey()) ?? AppText.ReceiveFailed();
                    return null;
                }
                var dataObj = jo[AppText.DataKey()] as JObject;
                var contentJson = dataObj == null ? null : dataObj.Value<string>(AppText.ContentKey());
                // A successful reply with no content string returns an empty list rather than
                // null, so callers can tell no platforms from a failed request. LastList and the
                // local file stay unchanged in this case.
                if (string.IsNullOrWhiteSpace(contentJson))
                {
                    LastError = AppText.NoPlatforms();
                    return new List<PLCM>();
                }
                var doc = JObject.Parse(contentJson);
                var arr = doc[AppText.PlatformsKey()] as JArray ?? new JArray();
                var list = new List<PLCM>();
                foreach (JObject o in arr)
                {
                    // Entries without platformState count as active, and only state 1 is kept.
                    // Example: states 1, 0 and absent keep the first and third entries.
                    if ((o.Value<int?>(AppText.PlatformStateKey()) ?? 1) == 1)
                    {
                        // pinCode is always overwritten with platformCode, or with 0 when
                        // platformCode is missing, before the object is converted.
                        o[AppText.PinCodeKey()] = o.Value<int?>(AppText.PlatformCodeKey()) ?? 0;
                        var p = o.ToObject<PLCM>(); p.Normalize(); list.Add(p);
                    }
                }
                LastList = list;
                try
                {
                    // The raw content string is sealed, not the filtered list, so later parsing
                    // applies the same platformState filter again. A save failure still returns
                    // the list but leaves its message in LastError.
                    TFFASealed.SealFile(Path.Combine(AppPaths.Root, AppText.LocalPlcmFile()), contentJson);
                }
                catch (Exception ex) { LastError = AppText.SaveLocalFailed() + ex.Message; }
                return list;
            }
            catch (Exception ex) { LastError = AppText.FetchFailed() + ex.Message; return null; }
        }

        /// <summary>把“旧 PlmcData.json”那种 {content:"[ {...}, ... ]"} 字符串解析成 PLCM 列表。</summary>
        public static List<PLCM> ParseContent(string text)
        {
            // Accepts a bare array, an object holding a platforms array, or an object whose content
            // string holds either. Empty or unparsable text gives an empty list, never null.
            var list = new List<PLCM>(); if (string.IsNullOrWhiteSpace(text)) return list;
            JToken tok; try { tok = JToken.Parse(text); } catch { return list; }
            JArray arr = null;
            if (tok is JArray) arr = (JArray)tok;
            else { var o = tok as JObject; if (o != null) arr = o[AppText.PlatformsKey()] as JArray; }
            var c = tok is JObject ? tok[AppText.ContentKey()] as JValue : null;
            // A content string is parsed again by recursion, so {content:"[...]"} and
            // {content:"{platforms:[...]}"} both work. A platforms array, when present, takes
            // precedence over content.
            if (arr == null && c != null && c.Type == JTokenType.String) return ParseContent((string)c);
            if (arr == null) return list;
            foreach (JObject o in arr)
            {
                if ((o.Value<int?>(AppText.PlatformStateKey()) ?? 1) == 1)
                {
                    // Unlike Fetch, an existing pinCode is kept when platformCode is absent.
                    if (o[AppText.PlatformCodeKey()] != null) o[AppText.PinCodeKey()] = o.Value<int?>(AppText.PlatformCodeKey()) ?? 0;
                    var p = o.ToObject<PLCM>(); p.Normalize(); list.Add(p);
                }
            }
            return list;
        }
        public static List<PLCM> LoadLocal()
        {
            // The sealed copy written by Fetch is tried first. An empty or unparsable copy, or one
            // with no active platforms, falls back to the older data file.
            var enc = TFFASealed.UnsealFile(Path.Combine(AppPaths.Root, AppText.LocalPlcmFile()));
            if (!string.IsNullOrWhiteSpace(enc))
            {
                try
                {
                    var list = ParseContent(enc);
                    if (list.Count > 0) return list;
                }
                catch { }
            }
            try
            {
                var dataFile = Path.Combine(AppPaths.Root, AppText.PlmcDataFile());
                if (File.Exists(dataFile))
                {
                    // A data file that exists but cannot be unsealed is logged and ends the search
                    // with null.
                    var dataContent = TFFASealed.UnsealFile(dataFile); if (dataContent == null) { AppGuard.Log(AppText.UnsealFailed(), null); return null; }
                    var dataList = ParseContent(dataContent);
                    if (dataList.Count > 0) return dataList;
                }
            }
            catch { }
            // Null, not an empty list, means no local source yielded any active platform.
            return null;
        }

        /// <summary>
        /// Writes the same sealed file as Fetch. Blank input returns false without touching
        /// LastError or the file.
        /// </summary>
        public static bool SaveLocal(string contentJson)
        {
            if (string.IsNullOrWhiteSpace(contentJson)) return false;
            try
            {
                TFFASealed.SealFile(Path.Combine(AppPaths.Root, AppText.LocalPlcmFile()), contentJson);
                return true;
            }
            catch (Exception ex) { LastError = AppText.SaveFailed() + ex.Message; return false; }
        }

        /// <summary>
        /// Holds the latest problem message. SaveLocal changes it only on failure, so read it right
        /// after the call it belongs to.
        /// </summary>
        public static string LastError = AppText.DefaultError();
    }
}
