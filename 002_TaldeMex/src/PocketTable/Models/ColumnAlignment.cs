/*
 * Horizontal alignment values 0 to 2, Left being the default zero.
 */
namespace PocketTable.Models
{
    public enum ColumnAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }
}
