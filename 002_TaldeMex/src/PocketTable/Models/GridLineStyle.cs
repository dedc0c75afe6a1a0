/*
 * Five line patterns valued 0 to 4, Solid being the default.
 */
namespace PocketTable.Models
{
    public enum GridLineStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
    }
}
