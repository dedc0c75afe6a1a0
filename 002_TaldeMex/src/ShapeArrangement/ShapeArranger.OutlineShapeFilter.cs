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
            /// A shape; matches the entrance path entries recorded for it.
            /// </summary>
            private sealed class OutlineShapeFilter
            {
                public Shape shape;

                public bool MatchesOutlineShape(ParameterSet entry)
                {
                    return entry.Shape == shape;
                }
            }
        }
    }
}
