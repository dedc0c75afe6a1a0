/*
 * Adds two size fields, both starting empty, to ShapeAnimator.AnimatedShape and declares two data
 * holders: AnimationGroup, a list of those shapes, and NodePlacement, a position with a depth
 * starting at -1.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        public partial class AnimatedShape
        {
            public System.Drawing.SizeF NominalSize = SizeF.Empty;
            public System.Drawing.SizeF ActualSize = SizeF.Empty;
        }

        public class AnimationGroup
        {
            public List<ShapeAnimator.AnimatedShape> Pairs = new List<ShapeAnimator.AnimatedShape>();
        }

        public class NodePlacement
        {
            public PointF Position = PointF.Empty;
            public float Depth = -1f;
        }
    }
}
