using System.Drawing;
using System.Windows.Forms;

namespace PocketTable.Models
{
    /// <summary>
    /// One cell of a row: its text, image, check state and colours. Empty colours and a null
    /// font fall back to the table's.
    /// </summary>
    public class Cell
    {
        private string text = "";
        private Image image;
        private CheckState checkState = CheckState.Unchecked;
        private Row row;

        public Cell()
        {
            this.Enabled = true;
            this.ImageSizeMode = ImageSizeMode.Normal;
        }

        public Cell(string text) : this()
        {
            this.text = text ?? "";
        }

        public Cell(string text, Image image) : this(text)
        {
            this.image = image;
        }

        public Cell(string text, Color foreColor, Color backColor, Font font) : this(text)
        {
            this.ForeColor = foreColor;
            this.BackColor = backColor;
            this.Font = font;
        }

        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value ?? "";
                this.Invalidate();
            }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                this.Invalidate();
            }
        }

        public ImageSizeMode ImageSizeMode { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public CheckState CheckState
        {
            get { return this.checkState; }
            set
            {
                if (this.checkState == value)
                {
                    return;
                }
                this.checkState = value;
                Table table = this.Table;
                if (table != null)
                {
                    table.OnCellCheckChanged(this);
                }
                this.Invalidate();
            }
        }

        public bool Checked
        {
            get { return this.checkState != CheckState.Unchecked; }
            set { this.CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        /// <summary>
        /// The row that holds the cell, or null.
        /// </summary>
        public Row Row
        {
            get { return this.row; }
        }

        /// <summary>
        /// The cell's column index in its row, or -1.
        /// </summary>
        public int Index
        {
            get { return this.row == null ? -1 : this.row.Cells.IndexOf(this); }
        }

        internal void SetRow(Row owner)
        {
            this.row = owner;
        }

        private Table Table
        {
            get
            {
                if (this.row == null || this.row.TableModel == null)
                {
                    return null;
                }
                return this.row.TableModel.Table;
            }
        }

        private void Invalidate()
        {
            Table table = this.Table;
            if (table != null)
            {
                table.Invalidate();
            }
        }
    }
}
