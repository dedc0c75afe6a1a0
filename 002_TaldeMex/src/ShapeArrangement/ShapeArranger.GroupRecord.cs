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
            /// The leader shape a grouped shape names; finds the group that leader heads.
            /// </summary>
            private sealed class GroupRecord
            {
                public ShapeHolder IdFilter;

                public Shape Leader;

                public bool MatchesLeader(ShapeGroup group)
                {
                    return group.Leader == Leader;
                }

                public bool MatchesLeaderAlias(ShapeGroup group)
                {
                    return group.Leader == Leader;
                }
            }
        }
    }
}
