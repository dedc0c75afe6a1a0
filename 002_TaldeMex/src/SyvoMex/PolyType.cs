namespace SyvoMex
{
    /// <summary>
    /// Which role a path plays when it is added to the clipper: a subject path that is cut, or a
    /// clip path that does the cutting.
    /// </summary>
    public enum PolyType
    {
        ptSubject,
        ptClip
    }
}
