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
            /// A shape asked about as a connector; matches recorded connector ids.
            /// </summary>
            private sealed class ConnectedShapeFilter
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
