namespace SlideContexts
{
    /// <summary>
    /// The source a slide context was built from (SlideAnimator.SlideContext.Source). The add-in
    /// reads no member of it: a context only tests whether it has one.
    /// </summary>
    internal class SlideContextSource
    {
    }
}
