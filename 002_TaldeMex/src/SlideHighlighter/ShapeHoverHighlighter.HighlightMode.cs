namespace SlideHighlighter
{
    partial class ShapeHoverHighlighter
    {
        /// <summary>
        /// What a click on the hovered shape does (see OnMouseUp). None means highlighting is off.
        /// </summary>
        public enum HighlightMode
        {
            None,
            AlignToShapePath,
            ApplyMotionPath,
            TextureFill,
            ReplaceLeadEffect,
            CombinePaths,
            ApplyStoredEffect,
            FillTextWithPictures,
            TargetShape_EFFECT
        }
    }
}
