// Stand-in for the hidden-string table A.F: A(n) returns "F." + n.
namespace A
{
    public static class F
    {
        public static string A(int n) { return "F." + n; }
    }
}
