/*
 * Lists column event kinds, from Unknown at 0 through Sorting at 18, mostly property changes plus
 * SortOrderChanged and Sorting, and declares the handler delegate that receives ColumnEventArgs
 * for any of them.
 */
namespace PocketTable.Events
{
    public enum ColumnEventType
    {
        Unknown = 0,
        TextChanged = 1,
        AlignmentChanged = 2,
        HeaderAlignmentChanged = 3,
        WidthChanged = 4,
        VisibleChanged = 5,
        ImageChanged = 6,
        FormatChanged = 7,
        StateChanged = 8,
        RendererChanged = 9,
        EditorChanged = 10,
        ComparerChanged = 11,
        EnabledChanged = 12,
        EditableChanged = 13,
        SelectableChanged = 14,
        SortableChanged = 15,
        SortOrderChanged = 16,
        ToolTipTextChanged = 17,
        Sorting = 18,
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}
