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
            /// The two shape ids a connector tag links; matches recorded ids against them.
            /// </summary>
            private sealed class ConnectorRecord
            {
                public ShapeHolder ShapeFilter;

                public long FirstId;

                public long SecondId;

                public bool MatchesFirstId(long id)
                {
                    return id == FirstId;
                }

                public bool MatchesSecondId(long id)
                {
                    return id == SecondId;
                }
            }
        }
    }
}
