namespace SyvoMex.HelperTool
{
    /// <summary>
    /// Where the items of a time line layout sit against the line.
    /// </summary>
    public enum TimeLineLTPos
    {
        Center
    }
}
