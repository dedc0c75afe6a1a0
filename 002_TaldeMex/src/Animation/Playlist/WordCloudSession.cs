using System;
using TaldeMex.PocketUIDlgs.PocketWordCloud;

namespace Animation.Playlist
{
    /// <summary>
    /// The scripting object of the word cloud web page and the page address, set by the export
    /// form when it opens its web page.
    /// </summary>
    internal static class WordCloudSession
    {
        public static WordCloudFormObject m_wordCloudForm;

        public static Uri m_currentUri;
    }
}
