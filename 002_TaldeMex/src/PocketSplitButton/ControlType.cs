namespace PocketSplitButton
{
    /// <summary>
    /// Kind of main control that a split button creates for itself.
    /// </summary>
    internal enum ControlType
    {
        Button,
        ComboBox
    }
}
