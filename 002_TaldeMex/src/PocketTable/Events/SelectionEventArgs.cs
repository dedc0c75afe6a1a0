namespace PocketTable.Events
{
    /// <summary>
    /// Data for a change of the selected rows: the row indices selected before and after.
    /// </summary>
    public class SelectionEventArgs : System.EventArgs
    {
        private int[] oldSelectedIndicies;

        private int[] newSelectedIndicies;

        public SelectionEventArgs(int[] oldSelectedIndicies, int[] newSelectedIndicies)
        {
            this.oldSelectedIndicies = oldSelectedIndicies;
            this.newSelectedIndicies = newSelectedIndicies;
        }

        public int[] OldSelectedIndicies
        {
            get { return this.oldSelectedIndicies; }
        }

        public int[] NewSelectedIndicies
        {
            get { return this.newSelectedIndicies; }
        }
    }
}
