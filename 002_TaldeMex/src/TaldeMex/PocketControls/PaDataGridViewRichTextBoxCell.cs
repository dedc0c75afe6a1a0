using System.Windows.Forms;

namespace TaldeMex.PocketControls
{
	/// <summary>
	/// The cell type a rich-text column takes as its template.
	/// </summary>
	public class PaDataGridViewRichTextBoxCell : DataGridViewTextBoxCell
	{
	}
}
