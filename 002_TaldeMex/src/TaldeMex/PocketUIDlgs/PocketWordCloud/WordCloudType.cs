namespace TaldeMex.PocketUIDlgs.PocketWordCloud
{
    /// <summary>
    /// 词云类型
    /// </summary>
    public enum WordCloudType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unkown,
        /// <summary>
        /// 文字形状
        /// </summary>
        TextShape,
        /// <summary>
        /// 文字图片
        /// </summary>
        TextPicture,
        /// <summary>
        /// 图标形状
        /// </summary>
        IconShape,
        /// <summary>
        /// 图标图片
        /// </summary>
        IconPicture,
    }
}
