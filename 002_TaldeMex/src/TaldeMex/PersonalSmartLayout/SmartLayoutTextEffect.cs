using System;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// 文字效果
    /// </summary>
    [Serializable()]
    public enum SmartLayoutTextEffect
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 单字拆分
        /// </summary>
        SingleSplit,
    }
}
