/*
 * Lists row change kinds, Unknown at 0 through EditableChanged at 7, and declares the delegate
 * receiving RowEventArgs.
 */
namespace PocketTable.Events
{
    public enum RowEventType
    {
        Unknown = 0,
        BackColorChanged = 1,
        ForeColorChanged = 2,
        FontChanged = 3,
        StyleChanged = 4,
        AlignmentChanged = 5,
        EnabledChanged = 6,
        EditableChanged = 7,
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);

}
