using System;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// 留存的形状形式类型
    /// </summary>
    [Serializable()]
    public enum SmartLayoutKeepMode
    {
        /// <summary>
        /// 不保留
        /// </summary>
        NoKeep,
        /// <summary>
        /// 保留形状
        /// </summary>
        KeepShape,
        /// <summary>
        /// 保留原始图片
        /// </summary>
        KeepOriginal,
    }
}
