namespace Enums
{
    /// <summary>
    /// Direction in which a panel scrolls its items.
    /// </summary>
    public enum ScrollMode
    {
        Empty,
        Vertical,
        Ascend
    }
}
