/*
 * String-only counterpart of ValueItem, holding a value string and a display string. FlatComboBox
 * shows StrText and does not read StrValue.
 */
namespace TextItems
{
    internal class TextItem
    {
        private string _Value;
        private string _Text;

        public TextItem(string strValue, string strText)
        {
            this._Text = strText;
            this._Value = strValue;
        }

        public string StrText
        {
            get { return this._Text; }
            set { this._Text = value; }
        }

        public string StrValue
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }
}
