namespace PowerPointAnimation2
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Holds one dimensions entry for a direction lookup. A Width 0 entry names its direction
        /// by number in Height.
        /// </summary>
        private sealed class AnimationState
        {
            public SlideAnimation.SlideAnimator.Dimensions anim;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AnimationState()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesType(SlideAnimation.SlideAnimator.AnimationDirection t)
            {
                return (int)t == anim.Height;
            }
        }
    }
}
