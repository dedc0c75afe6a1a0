// Stand-in for the downloader's message texts, a resource table of the product that is not shipped
// with this source. Each entry answers an opaque token, its own name; no text is decoded.
namespace Downloads
{
    internal static class Message
    {
        internal static string ne003
        {
            get { return "ne003"; }
        }
    }
}
