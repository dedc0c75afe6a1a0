using System;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// 闪烁动画的应用顺序模式
    /// </summary>
    [Serializable()]
    public enum FlashAnimationApplyOrder
    {
        /// <summary>
        /// 升序轮播
        /// </summary>
        AscLoop,
        /// <summary>
        /// 升序随机
        /// </summary>
        AscRandom,
        /// <summary>
        /// 完全随机
        /// </summary>
        Random,
    }
}
