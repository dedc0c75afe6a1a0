/*
 * Both is 3, the numeric union of Columns 1 and Rows 2.
 */
namespace PocketTable.Models
{
    public enum GridLines
    {
        None = 0,
        Columns = 1,
        Rows = 2,
        Both = 3,
    }
}
