namespace SlideAnimationTools
{
    internal partial class AnimationButton
    {
        /// <summary>
        /// What a ShapeTarget stored on the first click of shapePageShow holds: a text range inside
        /// a shape, or a whole shape.
        /// </summary>
        private enum TargetKind
        {
            Text,
            Shap
        }
    }
}
