namespace SyvoMex.HelperTool
{
    /// <summary>
    /// What a following shape is tied to.
    /// </summary>
    public enum FollowType
    {
        Content,
        LinkLine,
        TimeLine
    }
}
