namespace TaldeMex.RibbonCtrls
{
    /// <summary>
    /// Values go both ways as strings, so typed controls must convert on each side.
    /// </summary>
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
}
