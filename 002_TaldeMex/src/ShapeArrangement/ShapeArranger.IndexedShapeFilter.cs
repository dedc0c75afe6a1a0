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
            /// A label shape; matches the label pairs it is the label of.
            /// </summary>
            private sealed class IndexedShapeFilter
            {
                public Shape shape;

                public bool MatchesIndexedShape(IndexedShapePair pair)
                {
                    return pair.Second == shape;
                }
            }
        }
    }
}
