// Stand-in for the product's hidden string table: the real one decodes text from a packed resource.
// Here each call answers an opaque token built from the number ("s" + number); nothing is decoded.
namespace Resources3
{
    public static class StringTable
    {
        public static string GetString2(long id)
        {
            return "s" + id;
        }

        public static string hFZob4K0FQm(long id)
        {
            return "s" + id;
        }

        // A few callers look text up by a key instead of a number; they get the key back as the token.
        public static string GetString(string key)
        {
            return key;
        }
    }
}
