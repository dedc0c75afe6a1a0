namespace SyvoMex
{
    /// <summary>
    /// Which winding rule decides what lies inside a path set; non-zero counts every point with a
    /// non-zero winding number as inside.
    /// </summary>
    public enum PolyFillType
    {
        pftNonZero
    }
}
