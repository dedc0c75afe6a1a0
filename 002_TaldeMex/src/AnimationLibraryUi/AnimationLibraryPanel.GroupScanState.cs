using ItemModels;

namespace AnimationLibraryUi
{
    internal partial class AnimationLibraryPanel
    {
        /// <summary>
        /// The store entry being loaded into one group; matches library records with the same Id
        /// in the same category.
        /// </summary>
        private sealed class GroupScanState
        {
            public PageEntry shapeInfo;

            public bool MatchesShapeIdAndGroup(PageEntry entry)
            {
                return entry.Id == shapeInfo.Id && entry.Category == shapeInfo.Category;
            }
        }
    }
}
