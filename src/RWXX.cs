/*
 * Holds a set of settings as mutable public properties, each of which stores or returns one
 * private field with no checks, so any value is accepted as given, including null or a begin/end
 * pair out of order. The constructor calls e.A() first and then gives a few fields starting
 * values. The other fields keep the runtime defaults until a caller assigns them. Every accessor
 * is marked NoInlining, which keeps the JIT from inlining these one-line bodies.
 */
using A;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace 客户端
{
  public class RWXX
  {
    /// <summary>
    /// _scms and _xqmbmc both start as the string returned by ra.ua.G() at construction.
    /// </summary>
    private string _scms;
    private string _xqmbmc;
    /// <summary>
    /// _fbjg starts at 1, the only int field the constructor sets to a nonzero value; every other
    /// int reads 0 on a new instance.
    /// </summary>
    private int _fbjg;
    private int _scsl;
    /// <summary>
    /// _skuslbeg and _skuslend form a pair that nothing here keeps ordered, so the begin can be set
    /// above the end.
    /// </summary>
    private int _skuslbeg;
    private int _skuslend;
    private int _fhqx;
    private bool _skuyl;
    private int _yljj;
    private bool _dsmtp;
    private bool _dzstp;
    private bool _sfjm;
    private int _jmje;
    private List<string> _xzxllist;
    /// <summary>
    /// _begtm, _endtm and _zxsj are never set here, so they hold DateTime.MinValue until assigned.
    /// </summary>
    private DateTime _begtm;
    private DateTime _endtm;
    /// <summary>
    /// _zxtm and the three info references below stay null on a new instance, so code that reads
    /// zxtm, dp, lm or gg must allow for null.
    /// </summary>
    private string _zxtm;
    private DPinfo _dp;
    private LMInfo _lm;
    private GGInfo _gg;
    private DateTime _zxsj;
    private bool _sf0yf;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RWXX()
    {
      // e.A() runs before any field is assigned.
      e.A();
      // This goes through the sf0yf property rather than the field; the effect is the same,
      // because the setter only stores the value.
      this.sf0yf = false;
      this._scms = ra.ua.G();
      this._xqmbmc = ra.ua.G();
      this._fbjg = 1;
      this._skuyl = false;
      this._dsmtp = false;
      this._dzstp = false;
      this._sfjm = false;
      this._jmje = 0;
      // This is the only reference field given an object here, so Xzxllist is non-null on a fresh
      // instance.
      this._xzxllist = new List<string>();
    }

    public DateTime begtm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._begtm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._begtm = value;
    }

    public DateTime endtm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._endtm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._endtm = value;
    }

    public string zxtm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._zxtm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._zxtm = value;
    }

    public DPinfo dp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._dp;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._dp = value;
    }

    public LMInfo lm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._lm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._lm = value;
    }

    public GGInfo gg
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._gg;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._gg = value;
    }

    public DateTime zxsj
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._zxsj;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._zxsj = value;
    }

    public bool sf0yf
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sf0yf;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sf0yf = value;
    }

    public string Xqmbmc
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._xqmbmc;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._xqmbmc = value;
    }

    /// <summary>
    /// No range check is made; zero or negative counts are stored as given.
    /// </summary>
    public int Scsl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._scsl;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._scsl = value;
    }

    public int Skuslbeg
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._skuslbeg;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._skuslbeg = value;
    }

    public int Skuslend
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._skuslend;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._skuslend = value;
    }

    public int Fhqx
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._fhqx;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._fhqx = value;
    }

    public bool Skuyl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._skuyl;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._skuyl = value;
    }

    public int Yljj
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._yljj;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._yljj = value;
    }

    public bool Dsmtp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._dsmtp;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._dsmtp = value;
    }

    public bool Dzstp
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._dzstp;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._dzstp = value;
    }

    /// <summary>
    /// The getter returns the stored list itself, so edits made through it change this object, and
    /// the setter accepts null.
    /// </summary>
    public List<string> Xzxllist
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._xzxllist;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._xzxllist = value;
    }

    public string Scms
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._scms;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._scms = value;
    }

    /// <summary>
    /// Reads 1 on a fresh instance unless changed.
    /// </summary>
    public int Fbjg
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._fbjg;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._fbjg = value;
    }

    public bool Sfjm
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._sfjm;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._sfjm = value;
    }

    /// <summary>
    /// Jmje starts at 0 and Sfjm at false, and neither setter changes the other field.
    /// </summary>
    public int Jmje
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._jmje;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._jmje = value;
    }
  }
}
