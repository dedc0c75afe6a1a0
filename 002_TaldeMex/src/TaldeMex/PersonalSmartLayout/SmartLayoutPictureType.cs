using System;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// 图片类型
    /// </summary>
    [Serializable()]
    public enum SmartLayoutPictureType
    {
        /// <summary>
        /// 背景
        /// </summary>
        Background,
        /// <summary>
        /// 图片框架
        /// </summary>
        PictureBox,
        /// <summary>
        /// 图标
        /// </summary>
        IconPic,
    }
}
