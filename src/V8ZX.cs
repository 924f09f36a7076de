/*
 * Computes a 32-character lowercase hex digest of a string by running a JavaScript hashing routine
 * inside a V8 engine. The static constructor stores the script text once. Each JM call then builds
 * a fresh engine, executes that text to define a global JS function JM, and calls it with both
 * arguments. It returns the result as a .NET string. No engine or other state survives between
 * calls, so calls are independent of each other and of their order.
 */
using System;

namespace 客户端
{
    public static class V8ZX
    {
        /// <summary>
        /// Every JM call reads and runs this text. It is set before first use, but the public
        /// setter lets later code replace the script for all following calls.
        /// </summary>
        public static string jscode { get; set; }

        /// <summary>
        /// Runs once, before V8ZX is first used, so jscode is always assigned before JM can execute
        /// it.
        /// </summary>
        static V8ZX()
        {
            // In the script, JM returns d(A(h(s(pass), pass.length * 8))). s packs the low byte of
            // each character into little-endian 32-bit words, so characters above 255 lose their
            // high byte. h sets a 128 byte right after the message and writes the bit length into
            // word 14 of the last 16-word block. It then mixes each block into four state words
            // and adds the results back in. A turns those words into 16 bytes, and d writes each
            // as two hex digits.
            jscode = @"
function JM(pass,ts){
      function n(t, e) {
        var n = (65535 & t) + (65535 & e);
        return (t >> 16) + (e >> 16) + (n >> 16) << 16 | 65535 & n
    }
    function r(t, e) {
        return t << e | t >>> 32 - e
    }
    function o(t, e, o, i, a, u) {
        return n(r(n(n(e, t), n(i, u)), a), o)
    }
    function i(t, e, n, r, i, a, u) {
        return o(e & n | 0 & r, t, e, i, a, u)
    }
    function a(t, e, n, r, i, a, u) {
        return o(e & r | n & 0, t, e, i, a, u)
    }
    function u(t, e, n, r, i, a, u) {
        return o(e ^ n ^ r, t, e, i, a, u)
    }
    function l(t, e, n, r, i, a, u) {
        return o(n ^ (e | 0), t, e, i, a, u)
    }
    function c(t) {
        var e, n = [];
        for (n[(t.length >> 2) - 1] = void 0,
        e = 0; e < n.length; e += 1)
            n[e] = 0;
        return n
    }
    function s(t) {
        var e, n = [];
        for (e = 0; e < 8 * t.length; e += 8)
            n[e >> 5] |= (255 & t.charCodeAt(e / 8)) << e % 32;
        return n
    }
    function d(t) {
        var e, n, r = ""0123456789abcdef"", o = """";
        for (n = 0; n < t.length; n += 1)
            e = t.charCodeAt(n),
            o += r.charAt(e >>> 4 & 15) + r.charAt(15 & e);
        return o
    }
    function f(t) {
        var e, n, r = """", o = 32 * t.length;
        for (e = 0; e < o; e += 8)
            n = t[e >> 5] >>> e % 32 & 255,
            r += String.fromCharCode(n);
        return r
    }
    function h(t, e) {
        t[e >> 5] |= 128 << e % 32,
        t[14 + (e + 64 >>> 9 << 4)] = e;
        var r, o, i, a, u, l = 1732584193, c = -271733879, s = -1732584194, d = 271733878;
        for (r = 0; r < t.length; r += 16)
            o = l,
            i = c,
            a = s,
            u = d,
            c = y(c = y(c = y(c = y(c = b(c = b(c = b(c = b(c = m(c = m(c = m(c = m(c = v(c = v(c = v(c = v(c, s = v(s, d = v(d, l = v(l, c, s, d, t[r], 7, -680876936), c, s, t[r + 1], 12, -389564586), l, c, t[r + 2], 17, 606105819), d, l, t[r + 3], 22, -1044525330), s = v(s, d = v(d, l = v(l, c, s, d, t[r + 4], 7, -176418897), c, s, t[r + 5], 12, 1200080426), l, c, t[r + 6], 17, -1473231341), d, l, t[r + 7], 22, -45705983), s = v(s, d = v(d, l = v(l, c, s, d, t[r + 8], 7, 1770035416), c, s, t[r + 9], 12, -1958414417), l, c, t[r + 10], 17, -42063), d, l, t[r + 11], 22, -1990404162), s = v(s, d = v(d, l = v(l, c, s, d, t[r + 12], 7, 1804603682), c, s, t[r + 13], 12, -40341101), l, c, t[r + 14], 17, -1502002290), d, l, t[r + 15], 22, 1236535329), s = m(s, d = m(d, l = m(l, c, s, d, t[r + 1], 5, -165796510), c, s, t[r + 6], 9, -1069501632), l, c, t[r + 11], 14, 643717713), d, l, t[r], 20, -373897302), s = m(s, d = m(d, l = m(l, c, s, d, t[r + 5], 5, -701558691), c, s, t[r + 10], 9, 38016083), l, c, t[r + 15], 14, -660478335), d, l, t[r + 4], 20, -405537848), s = m(s, d = m(d, l = m(l, c, s, d, t[r + 9], 5, 568446438), c, s, t[r + 14], 9, -1019803690), l, c, t[r + 3], 14, -187363961), d, l, t[r + 8], 20, 1163531501), s = m(s, d = m(d, l = m(l, c, s, d, t[r + 13], 5, -1444681467), c, s, t[r + 2], 9, -51403784), l, c, t[r + 7], 14, 1735328473), d, l, t[r + 12], 20, -1926607734), s = b(s, d = b(d, l = b(l, c, s, d, t[r + 5], 4, -378558), c, s, t[r + 8], 11, -2022574463), l, c, t[r + 11], 16, 1839030562), d, l, t[r + 14], 23, -35309556), s = b(s, d = b(d, l = b(l, c, s, d, t[r + 1], 4, -1530992060), c, s, t[r + 4], 11, 1272893353), l, c, t[r + 7], 16, -155497632), d, l, t[r + 10], 23, -1094730640), s = b(s, d = b(d, l = b(l, c, s, d, t[r + 13], 4, 681279174), c, s, t[r], 11, -358537222), l, c, t[r + 3], 16, -722521979), d, l, t[r + 6], 23, 76029189), s = b(s, d = b(d, l = b(l, c, s, d, t[r + 9], 4, -640364487), c, s, t[r + 12], 11, -421815835), l, c, t[r + 15], 16, 530742520), d, l, t[r + 2], 23, -995338651), s = y(s, d = y(d, l = y(l, c, s, d, t[r], 6, -198630844), c, s, t[r + 7], 10, 1126891415), l, c, t[r + 14], 15, -1416354905), d, l, t[r + 5], 21, -57434055), s = y(s, d = y(d, l = y(l, c, s, d, t[r + 12], 6, 1700485571), c, s, t[r + 3], 10, -1894986606), l, c, t[r + 10], 15, -1051523), d, l, t[r + 1], 21, -2054922799), s = y(s, d = y(d, l = y(l, c, s, d, t[r + 8], 6, 1873313359), c, s, t[r + 15], 10, -30611744), l, c, t[r + 6], 15, -1560198380), d, l, t[r + 13], 21, 1309151649), s = y(s, d = y(d, l = y(l, c, s, d, t[r + 4], 6, -145523070), c, s, t[r + 11], 10, -1120210379), l, c, t[r + 2], 15, 718787259), d, l, t[r + 9], 21, -343485551),
            l = n(l, o),
            c = n(c, i),
            s = n(s, a),
            d = n(d, u);
        return [l, c, s, d]
    }
    function A(t) {
        var e, n = """", r = 32 * t.length;
        for (e = 0; e < r; e += 8)
            n += String.fromCharCode(t[e >> 5] >>> e % 32 & 255);
        return n
    }
    function p(t, e, o, i, a, u) {
        return n(r(n(n(e, t), n(i, u)), a), o)
    }
    function v(t, e, n, r, o, u, l) {
        return p(e & n | ~e & r, t, e, o, u, l)
    }
    function m(t, e, n, r, o, u, l) {
        return p(e & r | n & ~r, t, e, o, u, l)
    }
    function b(t, e, n, r, o, i, a) {
        return p(e ^ n ^ r, t, e, o, i, a)
    }
    function y(t, e, n, r, o, i, a) {
        return p(n ^ (e | ~r), t, e, o, i, a)
    }
	return d(A(h(s(pass),pass.length * 8)))
}";
        }
        /// <summary>
        /// ts is passed to the JS function as its second argument. Each call pays for starting a
        /// new V8 engine and parsing the script again.
        /// </summary>
        public static string JM(string pass,string ts)
        {
            string r = "";
            // The using block disposes the engine and frees its native V8 resources, even if
            // Execute or the call throws.
            using (Microsoft.ClearScript.V8.V8ScriptEngine engine = new Microsoft.ClearScript.V8.V8ScriptEngine())
            {
                // execute script
                engine.Execute(jscode);
                // Must follow Execute: only after the script runs does JM exist as a global that
                // engine.Script can reach as a dynamic member.
                dynamic res = engine.Script.JM(pass,ts);
                // The script returns a JS string, which ClearScript hands back as a .NET string,
                // so this dynamic assignment converts it directly.
                r = res;
            }
            return r;
        }
    }
}
