// Stand-in for the add-in's interface texts, a language resource table of the product that is not
// shipped with this source. Each entry answers an opaque token, its own name; no text is decoded.
namespace TaldeMex.Languages
{
    internal static class UI
    {
        internal static string SelectSinglePath
        {
            get { return "SelectSinglePath"; }
        }
    }
}
