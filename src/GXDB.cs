using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    /// <summary>
    /// Per-product record holding text fields, a folder and three TPXX image lists. The constructor
    /// creates all three lists empty so images can be appended at once. The strings and hhml stay
    /// null until set.
    /// </summary>
    public class GXDB
    {
        private string _cpmc;

        private string _yhh;

        private string _xhh;

        private string _cpdm;

        private string _tah;

        private DirectoryInfo _hhml;

        private List<TPXX> _ztlist;

        private List<TPXX> _xqlist;

        private List<TPXX> _skulist;

        public string cpmc
        {
            [CompilerGenerated]
            get
            {
                return _cpmc;
            }
            [CompilerGenerated]
            set
            {
                _cpmc = value;
            }
        }

        public string yhh
        {
            [CompilerGenerated]
            get
            {
                return _yhh;
            }
            [CompilerGenerated]
            set
            {
                _yhh = value;
            }
        }

        public string xhh
        {
            [CompilerGenerated]
            get
            {
                return _xhh;
            }
            [CompilerGenerated]
            set
            {
                _xhh = value;
            }
        }

        public string cpdm
        {
            [CompilerGenerated]
            get
            {
                return _cpdm;
            }
            [CompilerGenerated]
            set
            {
                _cpdm = value;
            }
        }

        public string tah
        {
            [CompilerGenerated]
            get
            {
                return _tah;
            }
            [CompilerGenerated]
            set
            {
                _tah = value;
            }
        }

        /// <summary>
        /// This is only a DirectoryInfo. Nothing here checks that the folder exists.
        /// </summary>
        public DirectoryInfo hhml
        {
            [CompilerGenerated]
            get
            {
                return _hhml;
            }
            [CompilerGenerated]
            set
            {
                _hhml = value;
            }
        }

        public List<TPXX> ztlist
        {
            [CompilerGenerated]
            get
            {
                return _ztlist;
            }
            [CompilerGenerated]
            set
            {
                _ztlist = value;
            }
        }

        public List<TPXX> xqlist
        {
            [CompilerGenerated]
            get
            {
                return _xqlist;
            }
            [CompilerGenerated]
            set
            {
                _xqlist = value;
            }
        }

        public List<TPXX> skulist
        {
            [CompilerGenerated]
            get
            {
                return _skulist;
            }
            [CompilerGenerated]
            set
            {
                _skulist = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GXDB()
        {
            global::A.e.A();
            // Each list gets its own instance, so adding to one does not affect the others unless
            // a setter later shares a list.
            ztlist = new List<TPXX>();
            xqlist = new List<TPXX>();
            skulist = new List<TPXX>();
        }
    }
}
