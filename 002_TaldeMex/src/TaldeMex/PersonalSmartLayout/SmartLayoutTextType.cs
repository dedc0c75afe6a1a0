using System;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// 文本类型
    /// </summary>
    [Serializable()]
    public enum SmartLayoutTextType
    {
        /// <summary>
        /// 标题
        /// </summary>
        Title,
        /// <summary>
        /// 副标题
        /// </summary>
        Subtitle,
        /// <summary>
        /// 内容
        /// </summary>
        Content,
        /// <summary>
        /// 其他
        /// </summary>
        Other,
    }
}
