// Stand-in for the hidden-string table 客户端.StringSource: G(n) returns "StringSource." + n.
namespace 客户端
{
    public static class StringSource
    {
        public static string G(int n) { return "StringSource." + n; }
    }
}
