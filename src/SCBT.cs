/*
 * Builds randomized text lines, such as titles and keyword lines, from word lists held in
 * Btwbzdlist. A template string is drawn from a list such as "标题" or "extend_content", and each of
 * its characters names a field whose entries each supply one word. Entries have "##" collapsed to
 * "#" and are split on a tab or on '^', and the first part is the word. The generators differ in
 * how they avoid repeated words, what prefixes they take from the caller's lists, whether they add
 * suffixes from "后缀词汇", and what length they accept before returning. GetTMTitle and both
 * GetTitleX overloads also leave, in zwbt, the second parts of the entries they chose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace 客户端
{
    public class SCBT
    {
        private string xlmc;
        /// <summary>
        /// Maps a key to a list of entries. Template lists sit under keys such as "标题" and
        /// "extend_content", and the other keys are one-character fields that template characters
        /// look up. On every attempt, GetTMTitle replaces the lists of slzdlist's keys with
        /// shuffled copies, so their stored order changes from call to call.
        /// </summary>
        private Dictionary<string, List<string>> btwbzdlist;
        private string zwbtValue;
        /// <summary>
        /// Only its keys are read in this class. They choose which fields GetTMTitle walks in
        /// shuffled order, and with no keys GetTMTitle's templates add no words.
        /// </summary>
        private Dictionary<string, int> slzdValue;

        /// <summary>
        /// Written as a side effect by GetTMTitle and both GetTitleX overloads. It holds the second
        /// tab-separated parts of the chosen entries, joined with no separator, for the last
        /// attempt made.
        /// </summary>
        public string zwbt { get => zwbtValue; set => zwbtValue = value; }
        public Dictionary<string, int> slzdlist { get => slzdValue; set => slzdValue = value; }
        public string Xlmc { get => xlmc; set => xlmc = value; }
        public Dictionary<string, List<string>> Btwbzdlist { get => btwbzdlist; set => btwbzdlist = value; }

        /// <summary>
        /// Loops until a title of 60 to 480 characters comes out. Each attempt takes the slzdlist
        /// fields' entries in a freshly shuffled order, so a character repeated in a template gets
        /// successive different entries rather than independent random draws.
        /// </summary>
        public string GetTMTitle(List<string> msclist, List<string> zdyqzlist)
        {
            // Seeds System.Random from four cryptographically random bytes, so each call gets its
            // own sequence no matter when it runs.
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            // These lookups sit outside any try, so a missing key throws KeyNotFoundException to
            // the caller.
            List<string> btlist = btwbzdlist["标题"];
            List<string> xhcplist = btwbzdlist["型号词汇"];
            List<string> htchlist = btwbzdlist["后缀词汇"];
            string tcci = ra.ua.G();
            if (xhcplist.Count > 0)
            {
                // One random "型号词汇" entry is used whole, without splitting, as part of the prefix,
                // and it stays the same for every retry.
                tcci = xhcplist[rd.Next(0, xhcplist.Count)];
            }
            string tm = ra.ua.G();
            string qz = ra.ua.G();
            if (zdyqzlist.Count > 0)
            {
                // qz is chosen once from the caller's list and kept across all retries.
                qz = zdyqzlist[rd.Next(0, zdyqzlist.Count)];
                tm = qz + "款";
            }
            while (true)
            {
                Dictionary<string, int> bhsl = new Dictionary<string, int>();
                // Each attempt shuffles every slzdlist field in btwbzdlist and resets its read
                // position in bhsl to 0. This runs before the try, so a slzdlist key that
                // btwbzdlist lacks throws out of the method.
                foreach (string zdk in slzdlist.Keys)
                {
                    btwbzdlist[zdk] = btwbzdlist[zdk].OrderBy(d => Guid.NewGuid()).ToList();
                    bhsl.Add(zdk, 0);
                }
                // Any exception inside an attempt is swallowed, and the loop starts a new attempt.
                try
                {
                    string zjyt = ra.ua.G();
                    zwbt = ra.ua.G();
                    tm = ra.ua.G();
                    int bti = rd.Next(0, btlist.Count);
                    string bt = btlist[bti];
                    HashSet<string> qcsc = new HashSet<string>();
                    foreach (char pyk in bt)
                    {
                        string[] tcslzl;
                        try
                        {
                            // A character that is not one of slzdlist's keys, or a read position
                            // past the end of its list, throws before anything is added, and the
                            // empty catch skips that character.
                            tcslzl = btwbzdlist[pyk.ToString()][bhsl[pyk.ToString()]].Replace("##", "#").Split(new char[] { '\t' });
                            // tm was just reset to the ra.ua.G() value, so while it still equals
                            // that value the word replaces it. Later words follow a space, and
                            // their second parts are joined with ';' in zjyt.
                            if (tm == ra.ua.G())
                            {
                                tm = tcslzl[0];
                                zjyt = tcslzl[1];
                                zwbt = zwbt + tcslzl[1];
                            }
                            else
                            {
                                tm = tm + " " + tcslzl[0];
                                zjyt = zjyt + ";" + tcslzl[1];
                                zwbt = zwbt + tcslzl[1];
                            }
                            // The position moves only after a successful read. For template "aab"
                            // with field a shuffled to [p, q, r], the a's yield p and then q.
                            bhsl[pyk.ToString()]++;
                        }
                        catch (Exception ee)
                        {
                        }
                    }
                    string mscchx = ra.ua.G();
                    if (msclist.Count > 0)
                    {
                        mscchx = msclist[0];
                        // Next's upper bound is exclusive, so this is 1 or 2. Entry 0 always
                        // leads, followed by entry 1 or entry 2 where the list has them.
                        if (msclist.Count > 1)
                        {
                            int tczs = rd.Next(1, Math.Min(3, msclist.Count));
                            mscchx = mscchx + " " + msclist[tczs];
                        }
                    }
                    string hzci = ra.ua.G();
                    // The prefix joins qz, tcci and mscchx in that order with single spaces and
                    // skips any part of zero length. A non-empty prefix gets a trailing space
                    // before the trimmed body.
                    if (qz.Length > 0)
                    {
                        hzci = hzci == ra.ua.G() ? qz : hzci + " " + qz;
                    }
                    if (tcci.Length > 0)
                    {
                        hzci = hzci == ra.ua.G() ? tcci : hzci + " " + tcci;
                    }
                    if (mscchx.Length > 0)
                    {
                        hzci = hzci == ra.ua.G() ? mscchx : hzci + " " + mscchx;
                    }
                    if (hzci.Length > 0)
                    {
                        hzci = hzci + " ";
                    }
                    tm = hzci + tm.Trim();
                    // Only titles of 101 to 220 characters get suffixes. They are drawn from a
                    // shuffled local copy, so the stored "后缀词汇" list keeps its order.
                    if (tm.Length > 100 && tm.Length <= 220)
                    {
                        htchlist = htchlist.OrderBy(d => Guid.NewGuid()).ToList();
                        // Branches on the room left up to 190. At length 180, 10 ≤ 18, so one
                        // suffix of 10 to 17 characters is added. At 150, 40 > 18, so one suffix
                        // of 9 to 14 characters and one of 4 to 6 are added, joined by ';'. The
                        // two ranges do not overlap, so the two suffixes cannot be the same word.
                        if (190 - tm.Length <= 18)
                        {
                            string ddci = PickByLength(10, 17, htchlist);
                            tm = tm + " " + ddci;
                        }
                        else
                        {
                            string ddci1 = PickByLength(9, 14, htchlist);
                            string ddci2 = PickByLength(4, 6, htchlist);
                            tm = tm + " " + ddci1 + ";" + ddci2;
                        }
                    }
                    // A title outside 60 to 480 characters is discarded and a new template is
                    // tried. Apart from exceptions thrown before the try, this loop has no other
                    // exit.
                    if (tm.Length >= 60 && tm.Length <= 480)
                    {
                        return tm;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns btqz, then every msclist entry, then template words, joined by spaces. The
        /// template words are sized so that the whole line stays near 180 characters.
        /// </summary>
        public string GetTitleX(List<string> msclist, string btqz)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["标题"];
            List<string> xhcplist = btwbzdlist["型号词汇"];
            List<string> htchlist = btwbzdlist["后缀词汇"];
            string tm = ra.ua.G();
            string mscchx = ra.ua.G();
            // Each entry that differs from the ra.ua.G() value is appended after a space, and an
            // entry equal to that value replaces the text gathered so far.
            foreach (string pdmsc in msclist)
            {
                mscchx = pdmsc != ra.ua.G() ? mscchx + " " + pdmsc : pdmsc;
            }
            tm = ra.ua.G();
            // zszs is the room left for template words. For example, a 30-character mscchx and a
            // 20-character btqz give 180 − 30 − 20 − 15 = 115.
            int zszs = 180 - mscchx.Length - btqz.Length - 15;
            // Any exception outside the inner try, such as a template character that has no field
            // in btwbzdlist, leaves the do-while and returns the line built so far.
            try
            {
                do
                {
                    string zjyt = ra.ua.G();
                    zwbt = ra.ua.G();
                    tm = ra.ua.G();
                    int bti = rd.Next(0, btlist.Count);
                    string bt = btlist[bti];
                    // qcsc is rebuilt on every attempt, so words are unique within one title but
                    // can repeat across retries.
                    HashSet<string> qcsc = new HashSet<string>();
                    foreach (char pyk in bt)
                    {
                        while (true)
                        {
                            // Draws random entries from the field until one whose word is new in
                            // this attempt turns up.
                            int jxs = rd.Next(0, btwbzdlist[pyk.ToString()].Count);
                            string[] tcslzl = btwbzdlist[pyk.ToString()][jxs].Replace("##", "#").Split(new char[] { '\t' });
                            try
                            {
                                if (qcsc.Add(tcslzl[0]))
                                {
                                    if (tm == ra.ua.G())
                                    {
                                        tm = tcslzl[0];
                                        zjyt = tcslzl[1];
                                        zwbt = zwbt + tcslzl[1];
                                    }
                                    else
                                    {
                                        tm = tm + " " + tcslzl[0];
                                        zjyt = zjyt + ";" + tcslzl[1];
                                        zwbt = zwbt + tcslzl[1];
                                    }
                                    break;
                                }
                                Thread.Sleep(5);
                            }
                            catch (Exception ee)
                            {
                            }
                        }
                        // The word that crosses a limit stays in tm, so the returned line can run
                        // past 180 characters. Generation is retried only when tm is shorter than
                        // min(50, zszs) or is itself longer than 180; with zszs 115 that means
                        // under 50 characters, and with zszs 30 under 30.
                        if ((btqz + " " + mscchx + " " + tm).Length > 180 || tm.Length > zszs)
                        {
                            break;
                        }
                    }
                }
                while (tm.Length < Math.Min(50, zszs) || tm.Length > 180);
            }
            catch (Exception ee)
            {
            }
            return btqz + " " + mscchx + " " + tm;
        }

        /// <summary>
        /// Has the same outer retry, suffix and length rules as GetTMTitle, but each word is a
        /// random draw checked against this attempt's earlier words, instead of a walk through
        /// shuffled lists.
        /// </summary>
        public string GetTitleX(List<string> msclist, List<string> zdyqzlist)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["标题"];
            List<string> xhcplist = btwbzdlist["型号词汇"];
            List<string> htchlist = btwbzdlist["后缀词汇"];
            string tcci = ra.ua.G();
            if (xhcplist.Count > 0)
            {
                tcci = xhcplist[rd.Next(0, xhcplist.Count)];
            }
            string tm = ra.ua.G();
            string qz = ra.ua.G();
            if (zdyqzlist.Count > 0)
            {
                qz = zdyqzlist[rd.Next(0, zdyqzlist.Count)];
                tm = qz + "款";
            }
            while (true) {
                try
                {
                    string zjyt = ra.ua.G();
                    zwbt = ra.ua.G();
                    tm = ra.ua.G();
                    int bti = rd.Next(0, btlist.Count);
                    string bt = btlist[bti];
                    HashSet<string> qcsc = new HashSet<string>();
                    foreach (char pyk in bt)
                    {
                        // Zero-width spaces in a template, and letters that name no field (the
                        // kept lines' \k marker), are skipped rather than looked up as a field.
                        if (pyk.ToString() != ra.ua.G() && pyk != '\u200B' && btwbzdlist.ContainsKey(pyk.ToString()))
                        {
                            // qjxs counts repeated draws for this character, and once it reaches
                            // the field's entry count the character is given up. It counts draws,
                            // not distinct entries, so with 5 entries, five repeated hits skip the
                            // character even if some entries were never drawn.
                            int qjxs = 0;
                            while (true)
                            {
                                int jxs = rd.Next(0, btwbzdlist[pyk.ToString()].Count);
                                string[] tcslzl = btwbzdlist[pyk.ToString()][jxs].Replace("##", "#").Split(new char[] { '\t' });
                                // An exception here is caught, and the while loop draws again for
                                // the same character.
                                try
                                {
                                    if (qcsc.Add(tcslzl[0]))
                                    {
                                        if (tm == ra.ua.G())
                                        {
                                            tm = tcslzl[0];
                                            zjyt = tcslzl[1];
                                            zwbt = zwbt + tcslzl[1];
                                        }
                                        else
                                        {
                                            tm = tm + " " + tcslzl[0];
                                            zjyt = zjyt + ";" + tcslzl[1];
                                            zwbt = zwbt + tcslzl[1];
                                        }
                                    }
                                    else
                                    {
                                        qjxs++;
                                        if (qjxs != btwbzdlist[pyk.ToString()].Count)
                                        {
                                            Thread.Sleep(5);
                                            continue;
                                        }
                                    }
                                    break;
                                }
                                catch (Exception ee)
                                {
                                }
                            }
                        }
                    }
                    string btqz = ra.ua.G();
                    if (msclist.Count > 0)
                    {
                        btqz = msclist[0];
                        if (msclist.Count > 1)
                        {
                            // rd.Next's upper bound is exclusive, so msclist[0] is always followed
                            // by msclist[1], or by msclist[2] when that entry exists.
                            int tczs = rd.Next(1, Math.Min(3, msclist.Count));
                            btqz = btqz + " " + msclist[tczs];
                        }
                    }
                    // The parts are joined with single spaces whether or not each one was filled,
                    // unlike GetTMTitle's prefix, which skips parts of zero length.
                    tm = qz + " " + tcci + " " + btqz + " " + tm;

                    if (tm.Length>100&& tm.Length <= 220)
                    {
                        htchlist = htchlist.OrderBy(d => Guid.NewGuid()).ToList();
                        if (190 - tm.Length <= 18)
                        {
                            string ddci = PickByLength(10, 17, htchlist);
                            tm = tm + " " + ddci;
                        }
                        else
                        {
                            string ddci1 = PickByLength(9, 14, htchlist);
                            string ddci2 = PickByLength(4, 6, htchlist);
                            tm = tm + " " + ddci1 + ";" + ddci2;
                        }
                    }
                    if (tm.Length >= 60 && tm.Length <= 480)
                    {
                        return tm;
                    }
                }
                catch (Exception ee)
                {
                }
            }
        }

        /// <summary>
        /// Returns one "效果" word, then the msclist entries, then up to mscsl distinct template
        /// words. Each list entry and template word is trimmed and prefixed with xh.
        /// </summary>
        public string GetOCZNTitle(List<string> msclist, int mscsl, string xh)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["标题"];
            List<string> xhcplist = btwbzdlist["型号词汇"];
            List<string> htchlist = btwbzdlist["后缀词汇"];
            string tcci = ra.ua.G();
            string qzci = ra.ua.G();
            string tm = ra.ua.G();
            int lbsl = 0;
            foreach (string mscn in msclist)
            {
                // For example, msclist [" A ", "B"] with xh "x" gives "xA - xB".
                tm = tm == ra.ua.G() ? xh + mscn.TrimStart().TrimEnd() : tm + " - " + xh + mscn.TrimStart().TrimEnd();
                lbsl = lbsl + 1;
            }
            // This lookup is outside the try, so a missing "效果" key throws to the caller.
            qzci = btwbzdlist["效果"][rd.Next(0, btwbzdlist["效果"].Count)].Replace("##", "#").Split(new char[] { '\t' })[0];
            int bti = rd.Next(0, btlist.Count);
            string bt = btlist[bti];
            HashSet<string> qcsc = new HashSet<string>();
            int qcsl;
            // A template character that has no field throws KeyNotFoundException, and the catch
            // keeps the words gathered so far.
            try
            {
                do
                {
                    // qcsl records the count at the start of a pass. For a two-field template and
                    // mscsl 5, the passes add 2, then 2, then 1, and stop at 5. A pass that adds
                    // nothing ends the loop short of mscsl. An mscsl of zero or less still gives
                    // one word, because the count is checked after the first character's pick.
                    qcsl = qcsc.Count;
                    foreach (char pyk in bt)
                    {
                        // Each character reshuffles its whole field and takes the first entry
                        // whose word is new. If every word is already used, the character adds
                        // nothing.
                        List<string> btcic = btwbzdlist[pyk.ToString()].OrderBy(d => Guid.NewGuid().GetHashCode()).ToList();
                        for (int i = 0; i < btcic.Count; i++)
                        {
                            string wzjg = btcic[i].Replace("##", "#").Split(new char[] { '\t' })[0];
                            if (qcsc.Add(wzjg))
                            {
                                // Template words are joined by "·", while the msclist entries
                                // above are joined by " - ".
                                tcci = tcci == ra.ua.G() ? xh + wzjg.TrimStart().TrimEnd() : tcci + "·" + xh + wzjg.TrimStart().TrimEnd();
                                break;
                            }
                        }
                        // Stops as soon as mscsl distinct words have been collected. If the
                        // template ends first, the do-while runs through the template again,
                        // keeping the words already chosen, until a pass adds no new word.
                        if (qcsc.Count >= mscsl)
                        {
                            break;
                        }
                    }

                } while (qcsc.Count < mscsl && qcsc.Count > qcsl);
            }
            catch (Exception ee)
            {
            }
            // The result reads: the "效果" word, a space, the joined msclist entries, a space, then
            // the joined template words.
            tm = "" + qzci + " " + tm + "" + " " + tcci;
            return tm;
        }

        /// <summary>
        /// Collects words the same way as GetOCZNTitle but has no "效果" lead word. The msclist
        /// entries are joined by the literal "小红书真实实拍", and the template words follow after " · ".
        /// </summary>
        public string GetOCZNTitle1(List<string> msclist, int mscsl, string xh)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["标题"];
            List<string> xhcplist = btwbzdlist["型号词汇"];
            List<string> htchlist = btwbzdlist["后缀词汇"];
            string tcci = ra.ua.G();
            string tm = ra.ua.G();
            foreach (string mscn in msclist)
            {
                // For example, msclist ["A", "B"] with xh "x" gives "xA小红书真实实拍xB".
                tm = tm == ra.ua.G() ? xh + mscn.TrimStart().TrimEnd() : tm + "小红书真实实拍" + xh + mscn.TrimStart().TrimEnd();
            }
            int bti = rd.Next(0, btlist.Count);
            string bt = btlist[bti];
            HashSet<string> qcsc = new HashSet<string>();
            int qcsl;
            try
            {
                do
                {
                    qcsl = qcsc.Count;
                    foreach (char pyk in bt)
                    {
                        List<string> btcic = btwbzdlist[pyk.ToString()].OrderBy(d => Guid.NewGuid().GetHashCode()).ToList();
                        for (int i = 0; i < btcic.Count; i++)
                        {
                            string wzjg = btcic[i].Replace("##", "#").Split(new char[] { '\t' })[0];
                            if (qcsc.Add(wzjg))
                            {
                                tcci = tcci == ra.ua.G() ? xh + wzjg.TrimStart().TrimEnd() : tcci + "·" + xh + wzjg.TrimStart().TrimEnd();
                                break;
                            }
                        }
                        if (qcsc.Count >= mscsl)
                        {
                            break;
                        }
                    }

                } while (qcsc.Count < mscsl && qcsc.Count > qcsl);
            }
            catch (Exception ee)
            {
            }
            tm = "" + tm + "" + " · " + tcci;
            return tm;
        }

        /// <summary>
        /// Templates come from "extend_content". The keys "主标题关键词" and "cx" must also exist, or the
        /// lookups throw to the caller.
        /// </summary>
        public string GetOCZNJJ(List<string> msclist, int mscsl, string xh)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["extend_content"];
            List<string> xhcplist = btwbzdlist["主标题关键词"];
            List<string> htchlist = btwbzdlist["cx"];

            string tcci = ra.ua.G();
            string tm = ra.ua.G();
            int lbsl = 0;
            foreach (string mscn in msclist)
            {
                // Each '#' becomes '♡' without "##" being collapsed first, so "a##b" becomes
                // "a♡♡b". Only the first three msclist entries are used.
                tm = tm == ra.ua.G() ? xh + mscn.TrimStart().TrimEnd().Replace("#", "♡") : tm + "·" + xh + mscn.TrimStart().TrimEnd().Replace("#", "♡");
                lbsl = lbsl + 1;
                if (lbsl >= 3)
                {
                    break;
                }
            }
            // Here "##" is collapsed before the replacement, so "a##b" from a "cx" entry becomes
            // "a♡b".
            string qzci = btwbzdlist["cx"][rd.Next(0, btwbzdlist["cx"].Count)].Replace("##", "#").Split(new char[] { '\t' })[0];
            qzci = qzci.Replace("#", "♡");
            int bti = rd.Next(0, btlist.Count);
            string bt = btlist[bti];
            HashSet<string> qcsc = new HashSet<string>();
            int qcsl;
            try
            {
                do
                {
                    qcsl = qcsc.Count;
                    foreach (char pyk in bt)
                    {
                        List<string> btcic = btwbzdlist[pyk.ToString()].OrderBy(d => Guid.NewGuid().GetHashCode()).ToList();
                        for (int i = 0; i < btcic.Count; i++)
                        {
                            string wzjg = btcic[i].Replace("##", "#").Split(new char[] { '\t' })[0];
                            if (qcsc.Add(wzjg))
                            {
                                // Template words get the same '#' to '♡' replacement and "·"
                                // joining as the msclist entries.
                                tcci = tcci == ra.ua.G() ? xh + wzjg.TrimStart().TrimEnd().Replace("#", "♡") : tcci + "·" + xh + wzjg.TrimStart().TrimEnd().Replace("#", "♡");
                                break;
                            }
                        }
                        if (qcsc.Count >= mscsl)
                        {
                            break;
                        }
                    }

                } while (qcsc.Count < mscsl && qcsc.Count > qcsl);
            }
            catch (Exception ee)
            {
            }
            // The result reads: "主标题关键词:", the "cx" word, ':', up to three msclist entries, a
            // space, then the template words.
            return "主标题关键词:" + qzci + "" + ":" + tm + " " + tcci;
        }

        /// <summary>
        /// Works like GetOCZNJJ, but it joins every msclist entry with no cap of three, has no "cx"
        /// lead word, and needs the "商品标题" key.
        /// </summary>
        public string GetOCZNJJ1(List<string> msclist, int mscsl, string xh)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["extend_content"];
            List<string> xhcplist = btwbzdlist["商品标题"];
            List<string> htchlist = btwbzdlist["cx"];
            string tcci = ra.ua.G();
            string tm = ra.ua.G();
            foreach (string mscn in msclist)
            {
                tm = tm == ra.ua.G() ? xh + mscn.TrimStart().TrimEnd().Replace("#", "♡") : tm + "·" + xh + mscn.TrimStart().TrimEnd().Replace("#", "♡");
            }
            int bti = rd.Next(0, btlist.Count);
            string bt = btlist[bti];
            HashSet<string> qcsc = new HashSet<string>();
            int qcsl;
            try
            {
                do
                {
                    qcsl = qcsc.Count;
                    foreach (char pyk in bt)
                    {
                        List<string> btcic = btwbzdlist[pyk.ToString()].OrderBy(d => Guid.NewGuid().GetHashCode()).ToList();
                        for (int i = 0; i < btcic.Count; i++)
                        {
                            string wzjg = btcic[i].Replace("##", "#").Split(new char[] { '\t' })[0];
                            if (qcsc.Add(wzjg))
                            {
                                tcci = tcci == ra.ua.G() ? xh + wzjg.TrimStart().TrimEnd().Replace("#", "♡") : tcci + "·" + xh + wzjg.TrimStart().TrimEnd().Replace("#", "♡");
                                break;
                            }
                        }
                        if (qcsc.Count >= mscsl)
                        {
                            break;
                        }
                    }

                } while (qcsc.Count < mscsl && qcsc.Count > qcsl);
            }
            catch (Exception ee)
            {
            }
            // The result reads: the msclist entries, ':', then the template words.
            return tm + ":" + tcci;
        }

        /// <summary>
        /// Returns the first entry, in list order, whose part before the first '^' is minLength to
        /// maxLength characters long, bounds included. Callers shuffle the list first, so the pick
        /// is random. With no match, the ra.ua.G() value is returned.
        /// </summary>
        private string PickByLength(int minLength, int maxLength, List<string> words)
        {
            string tmh = ra.ua.G();
            foreach (string tm in words)
            {
                string tm1 = tm.Replace("##", "#").Split(new char[] { '^' })[0];
                if (tm1.Length >= minLength && tm1.Length <= maxLength)
                {
                    tmh = tm1;
                    break;
                }
            }
            return tmh;
        }

        /// <summary>
        /// Loops until the title, including its one- or two-entry msclist prefix, is 50 to 118
        /// characters long. No try wraps this loop, so any exception reaches the caller.
        /// </summary>
        public string GetTitle(List<string> msclist)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> btlist = btwbzdlist["标题"];

            string title = ra.ua.G();
            string gjcjc = ra.ua.G();
            do
            {
                title = ra.ua.G();
                int bti = rd.Next(0, btlist.Count);
                string bt = btlist[bti];
                // Hashtable.Add throws on a repeated word. The catch then draws again, so words
                // are distinct within an attempt.
                Hashtable hs = new Hashtable();
                foreach (char pyk in bt)
                {
                    while (true)
                    {
                        int bchj = rd.Next(0, btwbzdlist[pyk.ToString()].Count);
                        // Entries here are split on '^' rather than on a tab.
                        string[] tcslzl = btwbzdlist[pyk.ToString()][bchj].Replace("##", "#").Split(new char[] {'^'});
                        try
                        {
                            hs.Add(tcslzl[0], ra.ua.G());
                            if (title == ra.ua.G())
                            {
                                title = tcslzl[0];
                                gjcjc = tcslzl[1];
                            }
                            else
                            {
                                title = title + " " + tcslzl[0];
                                gjcjc = gjcjc + " " + tcslzl[1];
                            }
                        }
                        catch (Exception ee)
                        {
                            continue;
                        }
                        break;
                    }
                }
                int xj = 1;
                // rd.Next(0, 100) returns 0 to 99, so values 51 to 99 pick two prefixes: 49
                // chances in 100.
                if (rd.Next(0, 100) > 50)
                {
                    xj = 2;
                }
                string s = ra.ua.G();
                // For an empty msclist, rd.Next(0, 0) returns 0 and msclist[0] throws.
                int shu = rd.Next(0, msclist.Count);
                s = msclist[shu];
                if (xj == 2 && msclist.Count > 1)
                {
                    int shu1;
                    // Redraws until the index differs from the first one. The Count > 1 check
                    // above makes a different index possible.
                    while (true)
                    {
                        shu1 = rd.Next(0, msclist.Count);
                        if (shu != shu1)
                        {
                            break;
                        }
                        Thread.Sleep(10);
                    }
                    s = s + " " + msclist[shu1];
                }
                title = s + " " + title;
            } while (title.Length < 50 || title.Length > 118);
            return title;
        }

        /// <summary>
        /// gsnr is a space-separated list of patterns, and one pattern is picked at random. Each of
        /// its characters inserts either msc, for '*', or a distinct random word from the field it
        /// names.
        /// </summary>
        public string GetGLTitle(string msc, string gsnr)
        {
            byte[] bts = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bts);
            Random rd = new Random(BitConverter.ToInt32(bts, 0));
            List<string> nrarray = gsnr.Split(new char[] { ' '}).ToList();
            string title = ra.ua.G();
            string gjcjc = ra.ua.G();
            string nr = nrarray[rd.Next(0, nrarray.Count)];
            Hashtable hs = new Hashtable();
            foreach (char pyk in nr)
            {
                // msc is joined with "·" without spaces, while field words are joined with " · ".
                if (pyk.ToString() == "*")
                {
                    if (title == ra.ua.G())
                    {
                        title = msc;
                        gjcjc = msc;
                    }
                    else
                    {
                        title = title + "·" + msc;
                        gjcjc = gjcjc + "·" + msc;
                    }
                }
                else
                {
                    // Redraws on a repeated word, since Hashtable.Add throws on it. A character
                    // that has no field throws from the lookup straight to the caller.
                    while (true)
                    {
                        int bchj = rd.Next(0, btwbzdlist[pyk.ToString()].Count);
                        string[] tcslzl = btwbzdlist[pyk.ToString()][bchj].Replace("##", "#").Split(new char[] { '^' });
                        try
                        {
                            hs.Add(tcslzl[0], ra.ua.G());
                            if (title == ra.ua.G())
                            {
                                title = tcslzl[0];
                                gjcjc = tcslzl[1];
                            }
                            else
                            {
                                title = title + " · " + tcslzl[0];
                                gjcjc = gjcjc + " · " + tcslzl[1];
                            }
                        }
                        catch (Exception ee)
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            // msc leads the result a second time. For example, pattern "*a" with drawn word w
            // returns "msc · msc · w".
            return msc + " · " + title;
        }

        /// <summary>
        /// Starts with empty dictionaries, so Btwbzdlist must be filled, and slzdlist too for
        /// GetTMTitle, before any generator is called.
        /// </summary>
        public SCBT()
        {
            global::A.e.A();
            this.xlmc = ra.ua.G();
            this.btwbzdlist = new Dictionary<string, List<string>>();
            this.slzdlist = new Dictionary<string, int>();
        }
    }
}
