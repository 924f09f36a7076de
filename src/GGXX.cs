using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    /// <summary>
    /// Specification attribute with its colour settings. The constructor creates both value lists
    /// empty, so callers can add to them without a null check. A setter can still replace either
    /// list with null.
    /// </summary>
    public class GGXX
    {
        private string _zdmc;

        private List<SXZItem> _sxzlist;

        private List<VL> _sxzlist1;

        private string _name;

        private string _sxid;

        private string _type;

        private int _colorMode;

        private string _colorPrefix;

        private string _lx;

        private string _bz;

        public string name
        {
            [CompilerGenerated]
            get
            {
                return _name;
            }
            [CompilerGenerated]
            set
            {
                _name = value;
            }
        }

        public string sxid
        {
            [CompilerGenerated]
            get
            {
                return _sxid;
            }
            [CompilerGenerated]
            set
            {
                _sxid = value;
            }
        }

        public string type
        {
            [CompilerGenerated]
            get
            {
                return _type;
            }
            [CompilerGenerated]
            set
            {
                _type = value;
            }
        }

        public int ColorMode
        {
            [CompilerGenerated]
            get
            {
                return _colorMode;
            }
            [CompilerGenerated]
            set
            {
                _colorMode = value;
            }
        }

        public string ColorPrefix
        {
            [CompilerGenerated]
            get
            {
                return _colorPrefix;
            }
            [CompilerGenerated]
            set
            {
                _colorPrefix = value;
            }
        }

        public string lx
        {
            [CompilerGenerated]
            get
            {
                return _lx;
            }
            [CompilerGenerated]
            set
            {
                _lx = value;
            }
        }

        public string bz
        {
            [CompilerGenerated]
            get
            {
                return _bz;
            }
            [CompilerGenerated]
            set
            {
                _bz = value;
            }
        }

        public List<SXZItem> Sxzlist
        {
            [CompilerGenerated]
            get
            {
                return _sxzlist;
            }
            [CompilerGenerated]
            set
            {
                _sxzlist = value;
            }
        }

        public string Zdmc
        {
            [CompilerGenerated]
            get
            {
                return _zdmc;
            }
            [CompilerGenerated]
            set
            {
                _zdmc = value;
            }
        }

        /// <summary>
        /// This list is kept apart from Sxzlist and holds VL rather than SXZItem. The constructor
        /// gives each its own empty list.
        /// </summary>
        public List<VL> Sxzlist1
        {
            [CompilerGenerated]
            get
            {
                return _sxzlist1;
            }
            [CompilerGenerated]
            set
            {
                _sxzlist1 = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GGXX()
        {
            global::A.e.A();
            _zdmc = ra.ua.G();
            // New instances start in colour mode 1. name, sxid, type, lx and bz stay null until
            // they are set.
            ColorMode = 1;
            ColorPrefix = ra.ua.Dd();
            _sxzlist = new List<SXZItem>();
            _sxzlist1 = new List<VL>();
        }
    }
}
