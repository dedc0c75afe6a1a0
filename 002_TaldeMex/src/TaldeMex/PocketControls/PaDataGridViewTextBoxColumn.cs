/*
 * A text box column that uses PaDataGridViewTextBoxCell as the template for its cells.
 */
using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public PaDataGridViewTextBoxColumn()
        {
            CellTemplate = new PaDataGridViewTextBoxCell();
        }
    }
}
