namespace PocketTable.Models
{
    /// <summary>
    /// One row of a table model: its cells and a caller's tag.
    /// </summary>
    public class Row
    {
        private readonly CellCollection cells;
        private TableModel tableModel;

        public Row(params Cell[] items)
        {
            this.cells = new CellCollection(this);
            if (items != null)
            {
                this.cells.AddRange(items);
            }
        }

        public CellCollection Cells
        {
            get { return this.cells; }
        }

        public object Tag { get; set; }

        /// <summary>
        /// The row's position in its model, or -1.
        /// </summary>
        public int Index
        {
            get { return this.tableModel == null ? -1 : this.tableModel.Rows.IndexOf(this); }
        }

        public TableModel TableModel
        {
            get { return this.tableModel; }
        }

        internal void SetTableModel(TableModel model)
        {
            this.tableModel = model;
        }
    }
}
