namespace SyvoMex
{
    /// <summary>
    /// How a gallery sorts its items.
    /// </summary>
    public enum SortTypes
    {
        InsertionSort
    }
}
