namespace TaldeMex.PocketUIDlgs.PocketDesign
{
    /// <summary>
    /// 语言模式
    /// </summary>
    public enum eLanguage
    {
        /// <summary>
        /// 自动
        /// </summary>
        auto,
        /// <summary>
        /// 英文
        /// </summary>
        en,
        /// <summary>
        /// 韩文
        /// </summary>
        ko,
        /// <summary>
        /// 日文
        /// </summary>
        ja,
        /// <summary>
        /// 法文
        /// </summary>
        fr,
        /// <summary>
        /// 西班牙语
        /// </summary>
        es,
        /// <summary>
        /// 德语
        /// </summary>
        de,
        /// <summary>
        /// 中文
        /// </summary>
        zh,
    }
}
