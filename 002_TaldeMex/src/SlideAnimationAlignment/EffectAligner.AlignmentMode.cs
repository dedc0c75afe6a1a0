namespace SlideAnimationAlignment
{
    partial class EffectAligner
    {
        /// <summary>
        /// How AlignShapesByMode picks the anchor path and moves the others: to the leftmost, rightmost, top or bottom point, left-aligned, vertically centred or right-aligned.
        /// </summary>
        public enum AlignmentMode
        {
            最左端,
            最右端,
            顶端,
            底端,
            左对齐,
            垂直居中,
            右对齐
        }
    }
}
