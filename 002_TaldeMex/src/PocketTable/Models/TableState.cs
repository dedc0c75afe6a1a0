/*
 * Six table modes valued 0 to 5, Normal being the default.
 */
namespace PocketTable.Models
{
    public enum TableState
    {
        Normal = 0,
        ColumnSelecting = 1,
        ColumnResizing = 2,
        Editing = 3,
        Sorting = 4,
        Selecting = 5,
    }
}
