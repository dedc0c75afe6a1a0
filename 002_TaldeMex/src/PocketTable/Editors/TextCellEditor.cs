using System.Drawing;
using System.Windows.Forms;
using PocketTable.Models;

namespace PocketTable.Editors
{
    /// <summary>
    /// Edits a cell's text in a text box laid over the cell. Enter or leaving the box keeps the
    /// text, Escape drops it.
    /// </summary>
    public class TextCellEditor : ICellEditor
    {
        private readonly TextBox textBox;
        private Cell cell;
        private Table table;

        public TextCellEditor()
        {
            this.textBox = new TextBox();
            this.textBox.BorderStyle = BorderStyle.FixedSingle;
            this.textBox.Visible = false;
            this.textBox.KeyDown += this.OnKeyDown;
            this.textBox.LostFocus += (sender, e) => this.StopEditing();
        }

        public TextBox TextBox
        {
            get { return this.textBox; }
        }

        public Cell EditingCell
        {
            get { return this.cell; }
        }

        public bool PrepareForEditing(Cell cell, Table table, CellPos cellPos, Rectangle cellRect, bool userSetEditorValues)
        {
            this.cell = cell;
            this.table = table;
            if (this.textBox.Parent != table)
            {
                table.Controls.Add(this.textBox);
            }
            this.textBox.Font = cell.Font ?? table.Font;
            this.textBox.Bounds = cellRect;
            if (!userSetEditorValues)
            {
                this.textBox.Text = cell.Text;
            }
            return true;
        }

        public void StartEditing()
        {
            this.textBox.Visible = true;
            this.textBox.BringToFront();
            this.textBox.Focus();
            this.textBox.SelectAll();
        }

        public void StopEditing()
        {
            if (this.cell == null)
            {
                return;
            }
            Cell edited = this.cell;
            Table owner = this.table;
            this.cell = null;
            this.textBox.Visible = false;
            edited.Text = this.textBox.Text;
            owner.OnEditingStopped(edited, this);
        }

        public void CancelEditing()
        {
            this.cell = null;
            this.textBox.Visible = false;
            if (this.table != null)
            {
                this.table.OnEditingCancelled();
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                this.StopEditing();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.CancelEditing();
            }
        }
    }
}
