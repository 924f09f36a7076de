/*
 * Carries a set of string fields, a colour mode and prefix, and two lists of values as plain
 * get/set properties that store whatever they are given without checks. The constructor supplies
 * the defaults: ColorMode is 1, Zdmc and ColorPrefix come from calls on ra.ua, and both lists
 * start empty. Every other string stays null until a caller assigns it.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace 客户端
{
    public class GGXX
    {
        private string _zdmc;

        /// <summary>
        /// Sxzlist and Sxzlist1 are separate lists of SXZItem and VL. Their setters replace the
        /// list instance, so a caller still holding the old reference keeps editing a list this
        /// object no longer uses.
        /// </summary>
        private List<SXZItem> _sxzlist;

        private List<VL> _sxzlist1;

        private string _name;

        private string _sxid;

        private string _type;

        /// <summary>
        /// ColorMode is an int with no range check here; the constructor sets it to 1.
        /// </summary>
        private int _colorMode;

        private string _colorPrefix;

        private string _lx;

        private string _bz;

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

        public string sxid
        {
            get
            {
                return _sxid;
            }
            set
            {
                _sxid = value;
            }
        }

        public string type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public int ColorMode
        {
            get
            {
                return _colorMode;
            }
            set
            {
                _colorMode = value;
            }
        }

        public string ColorPrefix
        {
            get
            {
                return _colorPrefix;
            }
            set
            {
                _colorPrefix = value;
            }
        }

        public string lx
        {
            get
            {
                return _lx;
            }
            set
            {
                _lx = value;
            }
        }

        public string bz
        {
            get
            {
                return _bz;
            }
            set
            {
                _bz = value;
            }
        }

        public List<SXZItem> Sxzlist
        {
            get
            {
                return _sxzlist;
            }
            set
            {
                _sxzlist = value;
            }
        }

        public string Zdmc
        {
            get
            {
                return _zdmc;
            }
            set
            {
                _zdmc = value;
            }
        }

        public List<VL> Sxzlist1
        {
            get
            {
                return _sxzlist1;
            }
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
            // ColorMode and ColorPrefix are set through their properties while Zdmc is written to
            // its backing field. Both paths store the same value because the setters only assign.
            ColorMode = 1;
            ColorPrefix = ra.ua.Dd();
            // Both lists start empty rather than null, so Sxzlist.Add and Sxzlist1.Add work on a
            // new object without a null check. Assigning null through a property removes that
            // guarantee.
            _sxzlist = new List<SXZItem>();
            _sxzlist1 = new List<VL>();
        }
    }
}
