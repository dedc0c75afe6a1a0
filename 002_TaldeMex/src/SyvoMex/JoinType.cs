namespace SyvoMex
{
    /// <summary>
    /// How the polygon offsetter joins two edges at a corner it moves outward; round joins follow
    /// an arc around the corner.
    /// </summary>
    public enum JoinType
    {
        jtRound
    }
}
