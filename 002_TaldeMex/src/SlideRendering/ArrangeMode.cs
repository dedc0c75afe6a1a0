namespace SlideRendering
{
    /// <summary>
    /// How selected shapes are aligned, distributed, sized or arranged.
    /// </summary>
    public enum ArrangeMode
    {
        AlignLeft,
        AlignCenter,
        AlignRight,
        AlignTop,
        AlignMiddle,
        AlignBottom,
        AlignTopOutside,
        AlignBottomOutside,
        TopOutsideThenBottom,
        BottomInsideThenTop,
        DistributeHorizontally,
        DistributeVertically,
        CenterOnSlide,
        CenterOnSelection,
        StackCenter,
        ArrangeRow,
        ArrangeColumn,
        ArrangeCircle,
        ToEqualWidth,
        ToEqualHeight,
        ToEqualBox,
        MergeShapes
    }
}
