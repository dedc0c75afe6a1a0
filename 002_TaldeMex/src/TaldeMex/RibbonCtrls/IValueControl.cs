/*
 * Puts a check box, a text box and a combo box behind one string-based interface, so callers read
 * and write any of them through GetValue and SetValue and keep a BindingText tag beside each. The
 * text controls pass their Text through unchanged, while the check box turns its checked state
 * into text and back.
 */
using System.Windows.Forms;

namespace TaldeMex.RibbonCtrls
{
    public interface IValueControl
    {
        string BindingText
        {
            get;
            set;
        }

        string GetValue();
        void SetValue(string value);
    }

    /// <summary>
    /// 绑定 Ribbon 属性/回调的复选框,值以 "true"/"false" 文本往返
    /// </summary>
    public class CtrRibbonCheckBox : CheckBox, IValueControl
    {
        /// <summary>
        /// Starts empty and the setter maps null to empty, so BindingText never returns null; the
        /// same holds for the other two controls.
        /// </summary>
        private string _BindingText = "";

        /// <summary>
        /// 绑定的属性或回调名称
        /// </summary>
        public string BindingText
        {
            get { return _BindingText; }
            set { _BindingText = value ?? ""; }
        }

        public string GetValue()
        {
            // Lowercase output, which SetValue accepts back since parsing ignores case.
            return this.Checked ? "true" : "false";
        }

        public void SetValue(string value)
        {
            bool b;
            // bool.TryParse also trims whitespace; null, empty or unparsable text leaves the box
            // unchecked instead of throwing.
            this.Checked = bool.TryParse(value, out b) && b;
        }
    }

    /// <summary>
    /// 绑定 Ribbon 属性的文本框
    /// </summary>
    public class CtrlRibbonTextBox : TextBox, IValueControl
    {
        private string _BindingText = "";

        /// <summary>
        /// 绑定的属性名称
        /// </summary>
        public string BindingText
        {
            get { return _BindingText; }
            set { _BindingText = value ?? ""; }
        }

        public string GetValue()
        {
            return this.Text;
        }

        public void SetValue(string value)
        {
            // Null becomes empty, so GetValue after SetValue(null) returns an empty string.
            this.Text = value ?? "";
        }
    }

    /// <summary>
    /// 绑定 Ribbon 属性的组合框(可输入,也可从列表选择)
    /// </summary>
    public class CtrlRibbonComboBox : ComboBox, IValueControl
    {
        private string _BindingText = "";

        /// <summary>
        /// 绑定的属性名称
        /// </summary>
        public string BindingText
        {
            get { return _BindingText; }
            set { _BindingText = value ?? ""; }
        }

        public string GetValue()
        {
            return this.Text;
        }

        public void SetValue(string value)
        {
            this.Text = value ?? "";
        }
    }
}
