namespace PocketTable.Models
{
    /// <summary>
    /// The columns a table shows.
    /// </summary>
    public class ColumnModel
    {
        private readonly ColumnCollection columns = new ColumnCollection();

        public ColumnModel()
        {
        }

        public ColumnModel(Column[] items)
        {
            if (items != null)
            {
                foreach (Column column in items)
                {
                    this.columns.Add(column);
                }
            }
        }

        public ColumnCollection Columns
        {
            get { return this.columns; }
        }

        /// <summary>
        /// The sum of the visible columns' widths.
        /// </summary>
        public int TotalColumnWidth
        {
            get
            {
                int total = 0;
                foreach (Column column in this.columns)
                {
                    if (column.Visible)
                    {
                        total += column.Width;
                    }
                }
                return total;
            }
        }
    }
}
