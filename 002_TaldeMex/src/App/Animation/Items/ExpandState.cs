namespace App.Animation.Items
{
    /// <summary>
    /// Whether a collapsible panel shows its content.
    /// </summary>
    public enum ExpandState
    {
        Expanded,
        Collapsed
    }
}
