namespace SyvoMex.HelperTool
{
    /// <summary>
    /// Direction of a time line layout.
    /// </summary>
    public enum TimeLineLTDiretion
    {
        H
    }
}
