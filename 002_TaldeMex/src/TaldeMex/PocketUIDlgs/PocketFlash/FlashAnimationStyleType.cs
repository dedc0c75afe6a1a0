using System;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// 动画类型模式(应用于闪烁播放开始时,播放时,结束时,玩一次后等情形)
    /// </summary>
    [Serializable()]
    public enum FlashAnimationStyleType
    {
        /// <summary>
        /// 普通(一直)
        /// </summary>
        Normal,
        /// <summary>
        /// 只在开始时
        /// </summary>
        Start,
        /// <summary>
        /// 只在结束时
        /// </summary>
        End,
        /// <summary>
        /// 应用一次后不再应用
        /// </summary>
        ApplyOnce,
        /// <summary>
        /// 忽略
        /// </summary>
        Ignore,
    }
}
