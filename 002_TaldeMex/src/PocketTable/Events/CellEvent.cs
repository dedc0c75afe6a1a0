/*
 * Lists kinds of cell change, each a distinct value from Unknown at 0 through ImageSizeModeChanged
 * at 13, and declares the handler delegate that receives CellEventArgs.
 */
namespace PocketTable.Events
{
    public enum CellEventType
    {
        Unknown = 0,
        ValueChanged = 1,
        FontChanged = 2,
        BackColorChanged = 3,
        ForeColorChanged = 4,
        StyleChanged = 5,
        PaddingChanged = 6,
        EditableChanged = 7,
        EnabledChanged = 8,
        ToolTipTextChanged = 9,
        CheckStateChanged = 10,
        ThreeStateChanged = 11,
        ImageChanged = 12,
        ImageSizeModeChanged = 13,
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);


}
