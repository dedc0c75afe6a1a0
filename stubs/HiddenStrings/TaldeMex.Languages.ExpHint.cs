// Stand-in for the add-in's export hint texts, a language resource table of the product that is not
// shipped with this source. Each entry answers an opaque token, its own name; no text is decoded.
// SCHEME_FILTER keeps the "description|pattern" form a file dialog needs, with the token as its
// description and every file as its pattern.
namespace TaldeMex.Languages
{
    internal static class ExpHint
    {
        internal static string SCHEME_FILTER
        {
            get { return "SCHEME_FILTER|*.*"; }
        }
    }
}
