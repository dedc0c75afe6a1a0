using System;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// 移动模式
    /// </summary>
    [Serializable()]
    public enum FlashAnimationMoveMode
    {
        /// <summary>
        /// 不移动
        /// </summary>
        NoMove,
        /// <summary>
        /// 斜线
        /// </summary>
        Diagonal = 1,
        /// <summary>
        /// 水平
        /// </summary>
        Horizontal,
        /// <summary>
        /// 垂直
        /// </summary>
        Vertical,
        /// <summary>
        /// 随机
        /// </summary>
        Random,
        /// <summary>
        /// 自定义
        /// </summary>
        Custom,
    }
}
