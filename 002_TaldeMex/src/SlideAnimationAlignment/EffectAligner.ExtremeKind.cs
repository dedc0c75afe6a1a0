namespace SlideAnimationAlignment
{
    partial class EffectAligner
    {
        /// <summary>
        /// Which extreme FindExtremeIndex looks for, in absolute slide coordinates.
        /// </summary>
        public enum ExtremeKind
        {
            最左边,
            最右边,
            最上边,
            最下边
        }
    }
}
