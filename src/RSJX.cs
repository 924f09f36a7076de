/*
 * Defines response types that share one shape: an integer code, msg and msgCode strings, and a
 * data member whose type differs per class. RSJX has only a constructor. Each constructor calls
 * A.e.A() first, and each accessor is marked NoInlining.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace 客户端
{
    /// <summary>
    /// Declares no properties, so its instances carry no data of their own.
    /// </summary>
    public class RSJX
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public RSJX() { 
            A.e.A(); }
    }
    public class RSCK
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public RSCK() { A.e.A(); }
        public int code { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msg { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msgCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Keyed by string, unlike the list payloads of RSMT and RSSSLM.
        /// </summary>
        public Dictionary<string, OuterDataItem> data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    public class RSMT
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public RSMT() { A.e.A(); }
        public int code { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msg { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msgCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// A list of MT entries, empty or null when the payload holds none.
        /// </summary>
        public List<MT> data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    public class RSSSLM
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public RSSSLM() { A.e.A(); }
        public int code { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msg { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msgCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// A list of DataSSLM entries, following the same code, msg and msgCode shape as RSMT.
        /// </summary>
        public List<DataSSLM> data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    public class RSUXX
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public RSUXX() { A.e.A(); }
        public int code { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msg { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msgCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// A single DataXX object rather than a collection, the only non-collection payload among
        /// these response types.
        /// </summary>
        public DataXX data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

}
