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
            /// The slide shape RebuildIndex is looking at; matches a recorded id against it.
            /// </summary>
            private sealed class ShapeHolder
            {
                public Shape shape;

                public bool MatchesShapeId(long id)
                {
                    return id == shape.Id;
                }
            }
        }
    }
}
