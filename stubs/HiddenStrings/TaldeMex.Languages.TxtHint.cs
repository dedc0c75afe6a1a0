// Stand-in for the add-in's hint texts, a language resource table of the product that is not shipped
// with this source. Each entry answers an opaque token, its own name; no text is decoded. XmlFilter
// keeps the "description|pattern" form a file dialog needs, with the token as its description.
namespace TaldeMex.Languages
{
    internal static class TxtHint
    {
        internal static string SlidesOrShapes_NeedSelect
        {
            get { return "SlidesOrShapes_NeedSelect"; }
        }

        internal static string Method_ParseTime
        {
            get { return "Method_ParseTime"; }
        }

        internal static string Merge_SelectFolder
        {
            get { return "Merge_SelectFolder"; }
        }

        internal static string ComplementColor_Success
        {
            get { return "ComplementColor_Success"; }
        }

        internal static string Merge_LoadXml
        {
            get { return "Merge_LoadXml"; }
        }

        internal static string XmlFilter
        {
            get { return "XmlFilter|*.xml"; }
        }
    }
}
