/*
 * Plain data holders. BGCS pairs a string-keyed dictionary of WDXX values with a list of BGXX
 * items, and BGXX carries an integer index and three strings. Neither type has behavior beyond
 * getting and setting these values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace 客户端
{
    public class BGCS
    {
        private Dictionary<string, WDXX> _wdzdlist;
        private List<BGXX> _btxxlist;

        public Dictionary<string, WDXX> wdzdlist
        {
            get { return _wdzdlist; }
            set { _wdzdlist = value; }
        }

        public List<BGXX> btxxlist
        {
            get { return _btxxlist; }
            set { _btxxlist = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BGCS()
        {
            // Both collections start empty rather than null, so callers can add to them at once.
            // The setters can still replace them, including with null.
            this.wdzdlist = new Dictionary<string, WDXX>();

            this.btxxlist = new List<BGXX>();
        }
    }

    public class BGXX
    {
        private int _index;
        private string _lx;
        private string _bt;
        private string _nr;

        /// <summary>
        /// A plain integer with no range check, so any value, including a negative one, is kept as
        /// set.
        /// </summary>
        public int index
        {
            get { return this._index; }
            set { _index = value; }
        }

        public string lx
        {
            get { return _lx; }
            set { _lx = value; }
        }

        public string bt
        {
            get { return _bt; }
            set { _bt = value; }
        }

        public string nr
        {
            get { return _nr; }
            set { _nr = value; }
        }
    }
}
