using System.Collections.Generic;
using Microsoft.CSharp;
using ShapeArrangement;
using Ionic.Zip;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace SlideAnimation2 {
    internal partial class ShapeAnimator {
        /// <summary>
        /// Flattens every group's sections into b in group order, then section order; b is appended
        /// to, not cleared, so earlier segments stay in front and empty groups add nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendNodes(List<List<ShapeArrangement.ShapeArranger.PathSection>> a, ref List<ShapeAnimator.PathSegment> b) {
            foreach (var a2 in a) {
                foreach (var a3 in a2) {
                    // Only Kind 0 becomes a line; any other Kind becomes a curve, and every
                    // segment gets automatic editing.
                    b.Add(new ShapeAnimator.PathSegment {
                        Points = a3.Points,
                        SegmentType = a3.Kind == 0 ? MsoSegmentType.msoSegmentLine : MsoSegmentType.msoSegmentCurve,
                        EditingType = MsoEditingType.msoEditingAuto
                    });
                }
            }
        }
    }
}
