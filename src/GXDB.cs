/*
 * Groups a record of five strings, a directory reference and three separate lists of TPXX, all
 * exposed as plain get/set properties. The constructor only creates the three lists. The strings
 * and hhml stay null until a caller assigns them, so readers of those members must allow for null
 * on a fresh instance.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    public class GXDB
    {
        private string _cpmc;

        private string _yhh;

        private string _xhh;

        private string _cpdm;

        private string _tah;

        /// <summary>
        /// hhml is a DirectoryInfo, which wraps a path. Nothing here checks that the directory
        /// exists, and it is null until set.
        /// </summary>
        private DirectoryInfo _hhml;

        /// <summary>
        /// ztlist, xqlist and skulist are independent lists; nothing here merges or cross-checks
        /// them.
        /// </summary>
        private List<TPXX> _ztlist;

        private List<TPXX> _xqlist;

        private List<TPXX> _skulist;

        public string cpmc
        {
            get
            {
                return _cpmc;
            }
            set
            {
                _cpmc = value;
            }
        }

        public string yhh
        {
            get
            {
                return _yhh;
            }
            set
            {
                _yhh = value;
            }
        }

        public string xhh
        {
            get
            {
                return _xhh;
            }
            set
            {
                _xhh = value;
            }
        }

        public string cpdm
        {
            get
            {
                return _cpdm;
            }
            set
            {
                _cpdm = value;
            }
        }

        public string tah
        {
            get
            {
                return _tah;
            }
            set
            {
                _tah = value;
            }
        }

        public DirectoryInfo hhml
        {
            get
            {
                return _hhml;
            }
            set
            {
                _hhml = value;
            }
        }

        public List<TPXX> ztlist
        {
            get
            {
                return _ztlist;
            }
            set
            {
                _ztlist = value;
            }
        }

        public List<TPXX> xqlist
        {
            get
            {
                return _xqlist;
            }
            set
            {
                _xqlist = value;
            }
        }

        public List<TPXX> skulist
        {
            get
            {
                return _skulist;
            }
            set
            {
                _skulist = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GXDB()
        {
            global::A.e.A();
            // The lists are created through the property setters, so each new object gets its own
            // three distinct empty lists instead of null.
            ztlist = new List<TPXX>();
            xqlist = new List<TPXX>();
            skulist = new List<TPXX>();
        }
    }
}
