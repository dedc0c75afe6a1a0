/*
 * Four table regions valued 1 to 4; default zero matches none.
 */
namespace PocketTable.Models
{
    public enum TableRegion
    {
        Cells = 1,
        ColumnHeader = 2,
        NonClientArea = 3,
        NoWhere = 4,
    }
}
