using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        private partial class AnimationSequenceData
        {
            /// <summary>
            /// A shape; matches the exit path entries recorded for it.
            /// </summary>
            private sealed class OutlineShapeChecker
            {
                public Shape shape;

                public bool MatchesOutlineShapeAlt(ParameterSet entry)
                {
                    return entry.Shape == shape;
                }
            }
        }
    }
}
