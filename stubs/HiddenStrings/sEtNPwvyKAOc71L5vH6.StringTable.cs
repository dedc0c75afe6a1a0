// Stand-in for the product's hidden string table: the real one decodes text from a packed resource.
// Here each call answers an opaque token built from the number ("s" + number); nothing is decoded.
namespace sEtNPwvyKAOc71L5vH6
{
    public static class StringTable
    {
        public static string GetString2(long id)
        {
            return "s" + id;
        }
    }
}
