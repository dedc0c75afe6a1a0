namespace SyvoMex
{
    /// <summary>
    /// How the polygon offsetter treats the ends of a path; a closed polygon has no free ends and
    /// is offset all the way round.
    /// </summary>
    public enum EndType
    {
        etClosedPolygon
    }
}
