// Stand-in for the product's hidden string table: the real one decodes text from a packed resource.
// Here each call answers an opaque token built from the number ("s" + number); nothing is decoded.
namespace AnimationPersistence
{
    public static class EncodedStrings
    {
        public static string Get(long id)
        {
            return "s" + id;
        }
    }
}
