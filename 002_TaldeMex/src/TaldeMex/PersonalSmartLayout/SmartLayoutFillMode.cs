using System;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// 留存的形状填充模式
    /// </summary>
    [Serializable()]
    public enum SmartLayoutFillMode
    {
        /// <summary>
        /// 不修改外观
        /// </summary>
        NoFill,
        /// <summary>
        /// 使用纯色填充
        /// </summary>
        FillSolid,
        /// <summary>
        /// 使用图片填充
        /// </summary>
        FillPicture,
        /// <summary>
        /// 使用渐变填充
        /// </summary>
        FillGradient,
    }
}
