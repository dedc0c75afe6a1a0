using System.Runtime.CompilerServices;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Pairs a slide with its shape while a query runs, the two values read back unchanged.
        /// </summary>
        private sealed class SlideShapeEntry<TSlide, TShape>
        {
            public readonly TSlide slide;

            public readonly TShape shape;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SlideShapeEntry(TSlide slide, TShape shape)
            {
                this.slide = slide;
                this.shape = shape;
            }
        }
    }
}
