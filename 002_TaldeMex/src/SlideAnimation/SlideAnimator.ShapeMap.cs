using System.Runtime.CompilerServices;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Pairs a shape with its tags while a query runs, the two values read back unchanged.
        /// </summary>
        private sealed class ShapeMap<TShape, TTags>
        {
            public readonly TShape shape;

            public readonly TTags tags;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeMap(TShape shape, TTags tags)
            {
                this.shape = shape;
                this.tags = tags;
            }
        }
    }
}
