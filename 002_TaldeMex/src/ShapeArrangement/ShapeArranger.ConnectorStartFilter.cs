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
            /// A shape asked about as a connector start; matches recorded start ids.
            /// </summary>
            private sealed class ConnectorStartFilter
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
