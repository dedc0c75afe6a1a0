namespace ClipperCore
{
    /// <summary>
    /// The side of an output polygon that a clipping edge belongs to. Edge.Side holds it; no
    /// value is named by the code yet.
    /// </summary>
    internal enum EdgeSide
    {
    }
}
