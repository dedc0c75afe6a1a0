using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Finds the candidate built for one shape; shapes are compared by reference.
        /// </summary>
        private sealed class ShapeFilter
        {
            public Shape TargetShape;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeFilter()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Matches(ShapeAnimator.ShapeCandidate t)
            {
                return t.Shape == TargetShape;
            }
        }
    }
}
