/*
 * Builds two lookup tables from a UTF-8 text file, using only the lines that contain a marker
 * string. Each marked line is split on '|'. In the first two lines of the file, the second field
 * is split on spaces and each resulting key is mapped to the first field. In later lines, the
 * whole second field is the key, mapped both to the first field and to the third field. The
 * parameterless constructor leaves both tables empty and name null.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
namespace 客户端
{
    public class GXFL
    {
        /// <summary>
        /// flzdlist maps a key to the first-field values seen with it. It is a public field, not a
        /// property, and both constructors start it empty.
        /// </summary>
        public Dictionary<string, List<string>> flzdlist;

        private string _name;

        /// <summary>
        /// skuzdlist maps the same key to third-field values. It is filled only from the third file
        /// line onward, and duplicates are kept.
        /// </summary>
        private Dictionary<string, List<string>> _skuzdlist;

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public Dictionary<string, List<string>> skuzdlist
        {
            get
            {
                return _skuzdlist;
            }
            set
            {
                _skuzdlist = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GXFL()
        {
            global::A.e.A();
            flzdlist = new Dictionary<string, List<string>>();
            skuzdlist = new Dictionary<string, List<string>>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GXFL(FileInfo wbpt)
        {
            global::A.e.A();
            flzdlist = new Dictionary<string, List<string>>();
            skuzdlist = new Dictionary<string, List<string>>();
            // Keeps the file name up to its first dot. For example, report.v2.txt gives report,
            // and a name that starts with a dot gives an empty string.
            name = wbpt.Name.Split('.')[0];
            string[] lines = File.ReadAllLines(wbpt.FullName, Encoding.UTF8);
            int lineIndex = 0;
            foreach (string line in lines)
            {
                if (line.IndexOf(global::A.F.A(6966)) != -1)
                {
                    // A marked line needs at least two '|' fields, and three after the header
                    // lines, or the indexing throws IndexOutOfRangeException.
                    string[] parts = line.Split('|');
                    string[] keys = parts[1].Split(' ');
                    // In the header lines, a line such as X|a b yields a→[X] and b→[X]. Repeats
                    // are not removed at this stage.
                    if (lineIndex < 2)
                    {
                        foreach (string key in keys)
                        {
                            if (flzdlist.ContainsKey(key))
                            {
                                flzdlist[key].Add(parts[0]);
                                continue;
                            }
                            List<string> list = new List<string>();
                            list.Add(parts[0]);
                            flzdlist.Add(key, list);
                        }
                    }
                    else
                    {
                        // In later lines, the same header followed by Y|a|S1 makes flzdlist a→[X,
                        // Y] and skuzdlist a→[S1].
                        if (flzdlist.ContainsKey(parts[1]))
                        {
                            flzdlist[parts[1]].Add(parts[0]);
                            // Distinct rebuilds the list after each add, which also drops any
                            // repeats that header lines left under this key.
                            flzdlist[parts[1]] = flzdlist[parts[1]].Distinct().ToList();
                        }
                        else
                        {
                            List<string> flList = new List<string>();
                            flList.Add(parts[0]);
                            flzdlist.Add(parts[1], flList);
                        }
                        if (skuzdlist.ContainsKey(parts[1]))
                        {
                            skuzdlist[parts[1]].Add(parts[2]);
                            continue;
                        }
                        List<string> skuList = new List<string>();
                        skuList.Add(parts[2]);
                        skuzdlist.Add(parts[1], skuList);
                    }
                }
                lineIndex++;
            }
        }
    }
}
