namespace PocketTable.Events
{
    /// <summary>
    /// Data for a change to a row; EventType tells which property changed.
    /// </summary>
    public class RowEventArgs : System.EventArgs
    {
        private RowEventType eventType;

        public RowEventArgs(RowEventType eventType)
        {
            this.eventType = eventType;
        }

        public RowEventType EventType
        {
            get { return this.eventType; }
        }
    }
}
