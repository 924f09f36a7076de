// Stand-ins for the obfuscator's runtime hooks A.e.A(), A.D.B(), A.C.A() and ad.a.A(): they do nothing.
namespace A
{
    public static class e { public static void A() { } }
    public static class D { public static void B() { } }
    public static class C { public static void A() { } }
}

namespace ad
{
    public static class a { public static void A() { } }
}
