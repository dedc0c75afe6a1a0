namespace SlideRendering
{
    /// <summary>
    /// The alignment kind detected for a slide's shape groups. None (-1) means no kind is set, and
    /// any negative value counts as unset. The kinds 0 to 5 share one set of arrangement options;
    /// the marker kinds are four of them.
    /// </summary>
    internal enum AlignmentMode
    {
        None = -1,
        MarkerUp = 0,
        MarkerDown = 1,
        MarkerRight = 2,
        MarkerLeft = 3,
        Circle = 6,
        ZGroupRight = 7,
        // The same kinds under the names LayoutEngine, which detects them, gives them: 0 to 5
        // carry the numbered and labelled flags, Hierarchy is the text-level kind and Cluster
        // the overlapping one, which only offers equal sizes and merging.
        Grid = 0,
        Bands = 1,
        Pattern = 2,
        Neighborhood = 3,
        Mixed = 4,
        Scattered = 5,
        Hierarchy = 6,
        Cluster = 7
    }
}
