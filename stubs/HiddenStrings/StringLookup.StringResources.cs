// Stand-in for the product's hidden string table: the real one decodes text from a packed resource.
// Here each call answers an opaque token built from the number ("s" + number); nothing is decoded.
namespace StringLookup
{
    public static class StringResources
    {
        public static string GetString(long id)
        {
            return "s" + id;
        }
    }
}
