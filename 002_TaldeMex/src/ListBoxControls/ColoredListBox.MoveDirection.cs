namespace ListBoxControls
{
    internal partial class ColoredListBox
    {
        /// <summary>
        /// How the selected row was moved by the keyboard: one row up or down, or to the top or
        /// the bottom of the list (wrapping round included).
        /// </summary>
        internal enum MoveDirection
        {
            Up,
            Down,
            Top,
            Bottom
        }
    }
}
