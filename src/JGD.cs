/*
 * Holds one band of a lookup table: an integer range from begdb to enddb plus three double values,
 * jg, phf and xjf. JGJS reads one of these values from the first band whose range contains the
 * number it is given.
 */
using System.Runtime.CompilerServices;

namespace 客户端 {
    public class JGD {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JGD() { }
        /// <summary>
        /// Inclusive lower bound, compared by JGJS against a double with &gt;=.
        /// </summary>
        private int _begdb;
        public int begdb {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _begdb;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _begdb = value;
            }
        }
        /// <summary>
        /// Exclusive upper bound. With bands [0,10) and [10,20), exactly 10 falls in the second
        /// band.
        /// </summary>
        private int _enddb;
        public int enddb {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _enddb;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _enddb = value;
            }
        }
        private double _jg;
        public double jg {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _jg;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _jg = value;
            }
        }
        private double _phf;
        public double phf {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _phf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _phf = value;
            }
        }
        private double _xjf;
        public double xjf {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _xjf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _xjf = value;
            }
        }
    }
}
