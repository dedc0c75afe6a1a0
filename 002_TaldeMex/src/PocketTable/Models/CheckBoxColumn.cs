using PocketTable.Renderers;

namespace PocketTable.Models
{
    /// <summary>
    /// A column of check boxes; a click on a cell toggles its check state.
    /// </summary>
    public class CheckBoxColumn : Column
    {
        public CheckBoxColumn(string text, int width) : base(text, width)
        {
            this.Editable = false;
            this.CheckStyle = CheckBoxColumnStyle.CheckBox;
        }

        public CheckBoxColumnStyle CheckStyle { get; set; }

        internal override IRenderer CreateDefaultRenderer()
        {
            return new CheckBoxCellRenderer();
        }
    }
}
