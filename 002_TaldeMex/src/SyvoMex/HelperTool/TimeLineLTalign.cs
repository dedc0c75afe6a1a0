namespace SyvoMex.HelperTool
{
    /// <summary>
    /// What the items of a time line layout are aligned by.
    /// </summary>
    public enum TimeLineLTalign
    {
        ByFirst
    }
}
