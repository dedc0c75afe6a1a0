namespace PresentationXml
{
    /// <summary>
    /// When a node's animation starts. OnClick is the value a node keeps when no trigger setting is
    /// read.
    /// </summary>
    internal enum TriggerKind
    {
        OnClick,
        WithPrevious,
        AfterPrevious
    }
}
