/*
 * Keeps the record for one item as public properties over private fields, each of which only
 * stores or returns its value with no validation. The constructor calls e.A() and then sets
 * defaults: an empty Cklist, Qscm from ua.G(), jypricebl at 3.0, Zlblv at 1.0, and sfdz and Sfcmtj
 * off. It links to its settings through rwxx, which the constructor leaves null, so an RWXX must
 * be created and assigned before code reads through rwxx. The other object references and the time
 * also keep their defaults until set.
 */
using A;
using ra;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace 客户端
{
  public class RWinfo
  {
    /// <summary>
    /// _sfcmtj is set through its field, while sfdz and sp are set through their properties; both
    /// ways store the value the same way.
    /// </summary>
    private bool _sfcmtj;
    /// <summary>
    /// This list is created empty, so Cklist is non-null on a new instance.
    /// </summary>
    private List<XCK> _cklist;
    private string _qscm;
    /// <summary>
    /// _zlblv starts at 1.0 and _jypricebl at 3.0; both are doubles stored without range checks, so
    /// zero or negative values are kept as given.
    /// </summary>
    private double _zlblv;
    private int _id;
    private bool _sfdz;
    private string _rwmc;
    private string _rwid;
    private string _rwzt;
    private string _rwlx;
    private string _fblx;
    private Video _sp;
    private double _jypricebl;
    /// <summary>
    /// The constructor does not create this object, so rwxx is null on a new RWinfo and code such
    /// as rwxx.Scsl throws NullReferenceException until an RWXX is assigned.
    /// </summary>
    private RWXX _rwxx;
    private int _xdsl;
    private int _ddsl;
    private int _fbcgs;
    /// <summary>
    /// _xdsl, _ddsl, _fbcgs and _zxsl are independent counters starting at 0; nothing here keeps
    /// one of them below or equal to another.
    /// </summary>
    private int _zxsl;
    private string _mrgxtm;
    /// <summary>
    /// _sfgx is an int, unlike the bool flags here, so it can hold values other than 0 and 1.
    /// </summary>
    private int _sfgx;
    private string _lmid;
    private bool _sfhctp;
    private bool _sfykj;
    private string _tmqz;
    private string _spkc;
    private PP _pp;
    private MT _mt;
    private int _ggid;
    /// <summary>
    /// _addtm holds DateTime.MinValue until it is set.
    /// </summary>
    private DateTime _addtm;
    private JGJS _jgjs;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RWinfo()
    {
      // e.A() runs before any field is given a value.
      e.A();
      this._sfcmtj = false;
      this.sfdz = false;
      // A new instance starts with no Video, so code that reads sp must check for null.
      this.sp = null;
      this.jypricebl = 3.0;
      this._cklist = new List<XCK>();
      // Qscm starts as the string returned by ua.G(), which resolves through the using ra
      // directive.
      this._qscm = ua.G();
      this._zlblv = 1.0;
    }

    public int id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._id;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._id = value;
    }

    public bool sfdz
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sfdz;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sfdz = value;
    }

    public string rwmc
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._rwmc;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._rwmc = value;
    }

    public string rwid
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._rwid;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._rwid = value;
    }

    public string rwzt
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._rwzt;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._rwzt = value;
    }

    public string rwlx
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._rwlx;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._rwlx = value;
    }

    public string fblx
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._fblx;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._fblx = value;
    }

    public Video sp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sp;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sp = value;
    }

    public double jypricebl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._jypricebl;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._jypricebl = value;
    }

    /// <summary>
    /// The RWXX is shared by reference, so assigning one instance to two RWinfo objects makes both
    /// see the same settings and the same changes.
    /// </summary>
    public RWXX rwxx
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._rwxx;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._rwxx = value;
    }

    public int xdsl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._xdsl;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._xdsl = value;
    }

    public int ddsl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._ddsl;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._ddsl = value;
    }

    public int fbcgs
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._fbcgs;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._fbcgs = value;
    }

    public int zxsl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._zxsl;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._zxsl = value;
    }

    public string mrgxtm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._mrgxtm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._mrgxtm = value;
    }

    /// <summary>
    /// Any int is accepted, and the property reads 0 on a new instance.
    /// </summary>
    public int sfgx
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sfgx;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sfgx = value;
    }

    public string lmid
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._lmid;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._lmid = value;
    }

    public bool sfhctp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sfhctp;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sfhctp = value;
    }

    public bool sfykj
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sfykj;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sfykj = value;
    }

    public string tmqz
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._tmqz;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._tmqz = value;
    }

    public string spkc
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._spkc;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._spkc = value;
    }

    /// <summary>
    /// pp, mt and jgjs are null until they are set, so callers must check them before use.
    /// </summary>
    public PP pp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._pp;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._pp = value;
    }

    public MT mt
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._mt;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._mt = value;
    }

    public int ggid
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._ggid;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._ggid = value;
    }

    public DateTime addtm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._addtm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._addtm = value;
    }

    /// <summary>
    /// The getter returns the list itself, not a copy, and the setter accepts null, after which the
    /// non-null start from the constructor no longer holds.
    /// </summary>
    public List<XCK> Cklist
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._cklist;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._cklist = value;
    }

    public JGJS jgjs
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._jgjs;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._jgjs = value;
    }

    public string Qscm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._qscm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._qscm = value;
    }

    /// <summary>
    /// Reads 1.0 on a fresh instance.
    /// </summary>
    public double Zlblv
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._zlblv;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._zlblv = value;
    }

    /// <summary>
    /// Reads false until it is set.
    /// </summary>
    public bool Sfcmtj
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sfcmtj;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sfcmtj = value;
    }
  }
}
