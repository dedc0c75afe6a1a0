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
            /// The group id of a numbered label tag; matches recorded group ids against it.
            /// </summary>
            private sealed class NumberedTagRecord
            {
                public ShapeHolder ShapeFilter;

                public int GroupId;

                public bool MatchesGroupId(long id)
                {
                    return id == GroupId;
                }
            }
        }
    }
}
