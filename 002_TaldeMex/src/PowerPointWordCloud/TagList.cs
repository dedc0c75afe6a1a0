namespace PowerPointWordCloud
{
    /// <summary>
    /// Names of the shape tags a word cloud writes on its shapes; WordCloudHelper reads them back to
    /// find and rebuild a cloud.
    /// </summary>
    internal static class TagList
    {
        /// <summary>Id shared by every shape of one cloud.</summary>
        public const string wordcloud_mark = "wordcloud_mark";

        /// <summary>The cloud's kind, a WordCloudType name.</summary>
        public const string wordcloud_settingtp = "wordcloud_settingtp";

        /// <summary>The cloud's settings as text.</summary>
        public const string wordcloud_settingtxt = "wordcloud_settingtxt";

        /// <summary>The words and their weights.</summary>
        public const string wordcloud_wordsCount = "wordcloud_wordsCount";

        /// <summary>Index of the animation given to the cloud's shapes.</summary>
        public const string wordcloud_wordmark = "wordcloud_wordmark";

        /// <summary>Placement as "flag,left,top".</summary>
        public const string wordcloud_pos = "wordcloud_pos";

        /// <summary>Border colour of the cloud's outline picture.</summary>
        public const string wordcloud_setecolor = "wordcloud_setecolor";

        /// <summary>Icon entry as "key,isNew,index[,width,height]".</summary>
        public const string wordcloud_iconinfo = "wordcloud_iconinfo";
    }
}
