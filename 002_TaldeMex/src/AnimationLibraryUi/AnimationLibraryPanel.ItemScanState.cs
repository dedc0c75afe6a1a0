using ItemModels;

namespace AnimationLibraryUi
{
    internal partial class AnimationLibraryPanel
    {
        /// <summary>
        /// The store entry being loaded; matches library records with the same Id.
        /// </summary>
        private sealed class ItemScanState
        {
            public PageEntry shapeInfo;

            public bool MatchesShapeId(PageEntry entry)
            {
                return entry.Id == shapeInfo.Id;
            }
        }
    }
}
