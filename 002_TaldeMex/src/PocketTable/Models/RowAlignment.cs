/*
 * Vertical alignment values 0 to 2, Top being the default zero.
 */
namespace PocketTable.Models
{
    public enum RowAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
    }
}
