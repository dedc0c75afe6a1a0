using System;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// 幻灯页类型
    /// </summary>
    [Serializable()]
    public enum FlashAnimationSlideType
    {
        /// <summary>
        /// 普通
        /// </summary>
        Normal,
        /// <summary>
        /// 重复
        /// </summary>
        Repeat,
        /// <summary>
        /// 忽略
        /// </summary>
        Ignore,
    }
}
