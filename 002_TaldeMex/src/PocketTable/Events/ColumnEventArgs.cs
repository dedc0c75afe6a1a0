namespace PocketTable.Events
{
    /// <summary>
    /// Data for a change to a column; EventType tells which property changed.
    /// </summary>
    public class ColumnEventArgs : System.EventArgs
    {
        private ColumnEventType eventType;

        public ColumnEventArgs(ColumnEventType eventType)
        {
            this.eventType = eventType;
        }

        public ColumnEventType EventType
        {
            get { return this.eventType; }
        }
    }
}
