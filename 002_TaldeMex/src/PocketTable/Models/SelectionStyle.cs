/*
 * Two selection styles, ListView as 0 is the default value.
 */
namespace PocketTable.Models
{
    public enum SelectionStyle
    {
        ListView = 0,
        Grid = 1,
    }
}
