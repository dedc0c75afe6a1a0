using System.Runtime.CompilerServices;
using TaldeMex.PersonalSmartLayout;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SmartLayoutExport
{
    partial class LayoutPublisher
    {
        /// <summary>
        /// Predicate holder for finding the design shape that stands for one slide shape: a design
        /// shape matches when its ShapeID is the slide shape's Id.
        /// </summary>
        private sealed class ShapeMatcher
        {
            public Shape TargetShape;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Matches(SmartLayoutShape shape)
            {
                return shape.ShapeID == this.TargetShape.Id;
            }
        }
    }
}
