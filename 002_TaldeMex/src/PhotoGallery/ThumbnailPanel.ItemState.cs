namespace PhotoGallery {
    internal partial class ThumbnailPanel {
        /// <summary>
        /// How an item is drawn: plain, under the mouse, selected, or selected and under the
        /// mouse.
        /// </summary>
        public enum ItemState {
            Normal,
            Hover,
            Selected,
            SelectedHover
        }
    }
}
