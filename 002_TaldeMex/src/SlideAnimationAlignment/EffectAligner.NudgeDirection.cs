namespace SlideAnimationAlignment
{
    partial class EffectAligner
    {
        /// <summary>
        /// How NudgeToAnchor moves a path: 左对齐 and 右对齐 move on X only, 居中 on both axes, the others on Y only. GetPathExtremes keys its points by the first four.
        /// </summary>
        public enum NudgeDirection
        {
            左对齐,
            上对齐,
            右对齐,
            下对齐,
            居中
        }
    }
}
