// Stand-in for the hidden-string table A001.a002: A(k) returns "a002." + k.
namespace A001
{
    public static class a002
    {
        public static string A(string k) { return "a002." + k; }
    }
}
