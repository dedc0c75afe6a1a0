using System;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// 图片效果模式
    /// </summary>
    [Serializable()]
    public enum FlashAnimationPictureEffect
    {
        /// <summary>
        /// 不变
        /// </summary>
        None,
        /// <summary>
        /// 高斯模糊
        /// </summary>
        GaussianBlur,
        /// <summary>
        /// 水平抖动(蓝色)
        /// </summary>
        ShakeBlue,
        /// <summary>
        /// 水平抖动(红色)
        /// </summary>
        ShakeRed,
    }
}
