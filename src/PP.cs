/*
 * Defines plain data holders: PPRS wraps a status code, two message strings and a list of PPData
 * items. PP is a smaller record with three strings and a flag, built empty, from a string array or
 * from one PPData. Every constructor calls A.e.A() before setting any member, and every accessor
 * is marked NoInlining.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace 客户端
{
    /// <summary>
    /// Same shape as the response types in RSJX.cs, with a list of PPData as its payload.
    /// </summary>
    public class PPRS {
        [MethodImpl(MethodImplOptions.NoInlining)] public PPRS() { A.e.A(); }
        public int code { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msg { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string msgCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public List<PPData> data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
    /// <summary>
    /// Carries eight strings; PP reads only shopId, brandNameEn and vid of them.
    /// </summary>
    public class PPData {
        [MethodImpl(MethodImplOptions.NoInlining)] public PPData() { A.e.A(); }
        public string id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string puid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string shopId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string vid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string brandId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string brandNameEn { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string pid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string regSerialCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
    public class PP {
        /// <summary>
        /// sfgx is set to false in all three constructors, and nothing in this file sets it to
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public PP() { A.e.A(); this.sfgx = false; }
        /// <summary>
        /// The array must hold at least three items, in the order dpid, ppmc, ppid. Fewer items
        /// throws IndexOutOfRangeException, and extra items are ignored. Example:
        /// {"s1","Name","v9"} gives dpid s1, ppmc Name and ppid v9.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public PP(string[] arr) { A.e.A(); this.sfgx = false; this.dpid = arr[0]; this.ppmc = arr[1]; this.ppid = arr[2]; }
        /// <summary>
        /// shopId goes to dpid, brandNameEn to ppmc and vid to ppid. ppData must not be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public PP(PPData ppData) { A.e.A(); this.sfgx = false; this.dpid = ppData.shopId; this.ppmc = ppData.brandNameEn; this.ppid = ppData.vid; }
        public bool sfgx { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string dpid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ppmc { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ppid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
