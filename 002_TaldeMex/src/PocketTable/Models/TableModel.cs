namespace PocketTable.Models
{
    /// <summary>
    /// The rows a table shows and their height.
    /// </summary>
    public class TableModel
    {
        private readonly RowCollection rows;
        private int rowHeight = 20;
        private Table table;

        public TableModel()
        {
            this.rows = new RowCollection(this);
        }

        public TableModel(Row[] items) : this()
        {
            if (items != null)
            {
                this.rows.AddRange(items);
            }
        }

        public RowCollection Rows
        {
            get { return this.rows; }
        }

        public int RowHeight
        {
            get { return this.rowHeight; }
            set
            {
                this.rowHeight = value < 1 ? 1 : value;
                if (this.table != null)
                {
                    this.table.PerformLayoutChange();
                }
            }
        }

        /// <summary>
        /// The table that shows this model, or null.
        /// </summary>
        public Table Table
        {
            get { return this.table; }
        }

        internal void SetTable(Table owner)
        {
            this.table = owner;
        }

        internal void OnRowAdded()
        {
            if (this.table != null)
            {
                this.table.OnRowAdded();
            }
        }

        internal void OnRowRemoved()
        {
            if (this.table != null)
            {
                this.table.OnRowRemoved();
            }
        }
    }
}
