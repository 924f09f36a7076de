/*
 * Computes a price from scalar settings and two tables of JGD bands. The get methods scan
 * Czjtxxlist or Yf2jtxxlist for the first band containing a value and return one of its fields,
 * also writing the match into czf or yf2. GetPrice chains these lookups with mkyf, ccft and the
 * caller's arguments, and leaves yf1 and cbprice set on the instance. CloneFor derives an instance
 * with a different mkyf that shares both band tables.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace 客户端 {
    public class JGJS {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JGJS() {
            // Both tables start empty, so the lookups on a new instance return 0 instead of
            // iterating a null list.
            Czjtxxlist = new List<JGD>();
            Yf2jtxxlist = new List<JGD>();
        }
        private List<JGD> _czjtxxlist;
        private List<JGD> _yf2jtxxlist;
        private string _cmmc;
        public string cmmc {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _cmmc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _cmmc = value;
            }
        }
        private double _mkyf;
        public double mkyf {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _mkyf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _mkyf = value;
            }
        }
        private double _ccft;
        public double ccft {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ccft;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _ccft = value;
            }
        }
        private double _price;
        public double price {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _price;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _price = value;
            }
        }
        private double _cbprice;
        public double cbprice {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _cbprice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _cbprice = value;
            }
        }
        private double _zl;
        public double zl {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _zl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _zl = value;
            }
        }
        private double _tcft;
        public double tcft {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _tcft;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _tcft = value;
            }
        }
        private double _yf1;
        public double yf1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _yf1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _yf1 = value;
            }
        }
        private double _yf2;
        public double yf2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _yf2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _yf2 = value;
            }
        }
        private double _czf;
        public double czf {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _czf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _czf = value;
            }
        }
        private double _zzprice;
        public double zzprice {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _zzprice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _zzprice = value;
            }
        }
        public List<JGD> Czjtxxlist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _czjtxxlist;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _czjtxxlist = value;
            }
        }
        public List<JGD> Yf2jtxxlist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _yf2jtxxlist;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _yf2jtxxlist = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double getCZF(Double zl) {
            // Returns 0 and leaves czf untouched when no band matches. Bands are checked in list
            // order and the first hit wins, so overlapping bands resolve to the earlier one.
            // Example: bands [0,5) with jg 12 and [5,10) with jg 20 give 20 for zl 5 and 0 for zl
            // 10.
            double fee = 0;
            foreach (JGD itemJGD in Czjtxxlist) {
                if (zl >= itemJGD.begdb && zl < itemJGD.enddb) {
                    czf = itemJGD.jg;
                    fee = czf;
                    break;
                }
            }
            return fee;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double getXJF(Double zl) {
            // Runs the same band search over Czjtxxlist as getCZF but returns the band's xjf,
            // which is also stored in czf.
            double fee = 0;
            foreach (JGD itemJGD in Czjtxxlist) {
                if (zl >= itemJGD.begdb && zl < itemJGD.enddb) {
                    czf = itemJGD.xjf;
                    fee = czf;
                    break;
                }
            }

            return fee;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double getPHF(Double zl) {
            // Reads phf from the same Czjtxxlist band and again also stores it in czf.
            double fee = 0;
            foreach (JGD itemJGD in Czjtxxlist) {
                if (zl >= itemJGD.begdb && zl < itemJGD.enddb) {
                    czf = itemJGD.phf;
                    fee = czf;
                    break;
                }
            }
            return fee;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double getWCYF(Double zl) {
            // Searches the second table, Yf2jtxxlist, with the same first-match rule. Returns jg
            // and records it in yf2, or returns 0 when nothing matches.
            double fee = 0;
            foreach (JGD itemJGD in Yf2jtxxlist) {
                if (zl >= itemJGD.begdb && zl < itemJGD.enddb) {
                    yf2 = itemJGD.jg;
                    fee = yf2;
                    break;
                }
            }
            return fee;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetTCYF(double zl) {
            // Stores nothing on the instance. For example, zl 2.5 and mkyf 3 give 2.5 * 1000 * 3 =
            // 7500.
            return zl * 1000 * mkyf;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double GetPrice(double price, double zl, double hlv, double yj, double lrlv, double yhq, double zk) {
            // 计算运费1
            var yf1 = this.yf1 = this.mkyf * zl;
            //计算出重量的重量段并读出其运费
            var czfvalue = getCZF(zl);
            //读出外层的运费
            var yf2value = getWCYF(zl);

            // The price parameter shadows the property of the same name, which is neither read nor
            // changed here. The lookups above must run first because their results feed this sum,
            // and hlv divides only the first group. Example: price 100, mkyf 2 and zl 10 give yf1
            // 20. With ccft 0 and hlv 2 that is 60, and adding czf 5 and yf2 5 gives cbprice 70.
            this.cbprice = (price + yf1 + ccft) / hlv + czfvalue + yf2value;
            //获取结算价
            var jsprice = ((this.cbprice / (1 - yj - lrlv)) - yhq) / (1 - zk) * hlv;
            return jsprice;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JGJS CloneFor(Double mkyfValue) {
            // Only cmmc, ccft and mkyf are set as values. The list properties receive the same
            // list references, so editing a band table through either instance affects both, and
            // the constructor's empty lists are replaced. All other numeric properties start at 0.
            return new JGJS {
                cmmc = this.cmmc,
                ccft = this.ccft,
                mkyf = mkyfValue,
                Czjtxxlist = this.Czjtxxlist,
                Yf2jtxxlist = this.Yf2jtxxlist
               
            };
        }
    }
}
