namespace SyvoMex
{
    /// <summary>
    /// Which boolean operation the clipper runs on the subject and clip paths; XOR keeps the
    /// areas covered by exactly one of the two.
    /// </summary>
    public enum ClipType
    {
        ctXor
    }
}
