/*
 * A text box cell whose empty OnMouseDown override keeps the base cell's mouse-down handling from
 * running.
 */
using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
    public class PaDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        public PaDataGridViewTextBoxCell() : base()
        {
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
        }
    }
}
