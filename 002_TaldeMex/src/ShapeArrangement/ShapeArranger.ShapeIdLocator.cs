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
            /// A shape asked about as a label group; matches recorded group ids.
            /// </summary>
            private sealed class ShapeIdLocator
            {
                public Shape shape;

                public bool MatchesId(long id)
                {
                    return id == shape.Id;
                }
            }
        }
    }
}
