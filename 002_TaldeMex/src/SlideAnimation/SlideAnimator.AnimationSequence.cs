namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// How a page rule starts its animation. Rules name the member in their order attribute;
        /// a rule without one gets OnClick, the zero value.
        /// </summary>
        public enum AnimationSequence
        {
            OnClick,
            OnHover,
            AfterEnter
        }
    }
}
