namespace PocketTable.Events
{
    /// <summary>
    /// Data for a change to a cell; EventType tells which property changed.
    /// </summary>
    public class CellEventArgs : System.EventArgs
    {
        private CellEventType eventType;

        public CellEventArgs(CellEventType eventType)
        {
            this.eventType = eventType;
        }

        public CellEventType EventType
        {
            get { return this.eventType; }
        }
    }
}
