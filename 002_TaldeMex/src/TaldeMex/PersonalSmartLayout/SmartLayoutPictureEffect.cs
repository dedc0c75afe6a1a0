using System;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// 图片效果
    /// </summary>
    [Serializable()]
    public enum SmartLayoutPictureEffect
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 高斯模糊
        /// </summary>
        GaussianBlur,
    }
}
