using System.Collections.Generic;
using System.Windows.Forms;

namespace SyvoMex.QuickControl
{
    /// <summary>
    /// Editable combo box: free text (TbContent) with a list of suggested strings (PutStrings).
    /// </summary>
    public class PocketTextCombobox : ComboBox
    {
        public PocketTextCombobox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDown;
        }

        /// <summary>The text in the edit part.</summary>
        public string TbContent
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>Height of the edit part; list items are drawn at the same height.</summary>
        public int TbHeight
        {
            get { return this.ItemHeight; }
            set
            {
                if (value > 0)
                {
                    this.ItemHeight = value;
                }
            }
        }

        /// <summary>Replaces the list with these strings.</summary>
        public void PutStrings(List<string> strings)
        {
            this.BeginUpdate();
            try
            {
                this.Items.Clear();
                if (strings != null)
                {
                    foreach (string s in strings)
                    {
                        this.Items.Add(s);
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }
    }
}
