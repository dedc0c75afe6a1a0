// Stand-in for the product's hidden string table: the real one decodes text from a packed resource.
// Here each call answers an opaque token built from the number ("s" + number); nothing is decoded.
namespace Localization
{
    public static class Strings
    {
        public static string D72t4iZ4Ada(long id)
        {
            return "s" + id;
        }

        public static string Get(long id)
        {
            return "s" + id;
        }

        public static string GetString(long id)
        {
            return "s" + id;
        }
    }
}
