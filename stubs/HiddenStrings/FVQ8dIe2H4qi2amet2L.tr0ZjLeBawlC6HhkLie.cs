// Stand-in for the product's hidden string table: the real one decodes text from a packed resource.
// Here each call answers an opaque token built from the number ("s" + number); nothing is decoded.
namespace FVQ8dIe2H4qi2amet2L
{
    public static class tr0ZjLeBawlC6HhkLie
    {
        public static string bNVtZiZvaZ5(long id)
        {
            return "s" + id;
        }
    }
}
