/*
 * Column states valued 1 to 3; default zero matches none.
 */
namespace PocketTable.Models
{
    public enum ColumnState
    {
        Normal = 1,
        Hot = 2,
        Pressed = 3,
    }
}
