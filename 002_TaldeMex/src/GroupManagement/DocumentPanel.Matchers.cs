using RecordModels;

namespace GroupManagement
{
    internal partial class DocumentPanel
    {
        /// <summary>
        /// Finds the group named newGroupName (a group's name is its Value) when a layout is
        /// exported into a new group.
        /// </summary>
        private sealed class GroupNameMatcher
        {
            public string newGroupName;

            public bool MatchesName(RecordItem group)
            {
                return group.Value == newGroupName;
            }
        }

        /// <summary>
        /// The same name match for saving the current layout into a new group.
        /// </summary>
        private sealed class GroupNameMatcherAlt
        {
            public string newGroupName;

            public bool MatchesNameAlt(RecordItem group)
            {
                return group.Value == newGroupName;
            }
        }

        /// <summary>
        /// Holds one group while duplicate groups are merged: another group matches it when both
        /// carry the same name.
        /// </summary>
        private sealed class GroupContext
        {
            public RecordItem Group;

            public bool MatchesGroup(RecordItem other)
            {
                return other.Value == Group.Value;
            }
        }
    }
}
