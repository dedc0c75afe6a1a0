namespace ArtKinds
{
    /// <summary>
    /// The kinds of art shape the art picker offers, one editor panel each. Stored kinds are read
    /// back by name (Enum.Parse), so the names must stay as they are; None shows the placeholder.
    /// </summary>
    public enum ArtKind
    {
        None,
        Branch,
        Circle,
        Spiral,
        Custom,
        Scatter,
        Wave,
        Grid,
        Ring
    }
}
