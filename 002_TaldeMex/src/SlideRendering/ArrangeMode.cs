namespace SlideRendering
{
    /// <summary>
    /// How selected shapes are aligned, distributed, sized or arranged. Several callers name the
    /// same mode differently (SlideLayoutExporter.GetConnectorPoints, and the grid drop-down and
    /// panel, which label each mode with the same hidden string); those names stand for the same
    /// values.
    /// </summary>
    public enum ArrangeMode
    {
        AlignLeft,
        AlignRight,
        AlignTop,
        AlignBottom,
        AlignCenter,
        AlignMiddle,
        DistributeHorizontally,
        DistributeVertically,
        StackCenter,
        ArrangeRow,
        ArrangeColumn,
        ArrangeCircle,
        CenterOnSlide,
        CenterOnSelection,

        // The names GetConnectorPoints gives them.
        AlignTopOutside = AlignCenter,
        AlignBottomOutside = AlignMiddle,
        TopOutsideThenBottom = DistributeHorizontally,
        BottomInsideThenTop = DistributeVertically,
        ToEqualHeight = StackCenter,
        ToEqualWidth = ArrangeRow,
        ToEqualBox = ArrangeColumn,
        MergeShapes = ArrangeCircle,

        // The names GridLayoutDropDown gives them.
        Horizontal = AlignLeft,
        Vertical = AlignRight,
        HorizontalReverse = AlignTop,
        VerticalReverse = AlignBottom,
        Circle = AlignCenter,
        CircleReverse = AlignMiddle,
        ZigzagReverse = DistributeHorizontally,
        Zigzag = DistributeVertically,
        Fan = StackCenter,
        Spiral = ArrangeRow,
        Wave = ArrangeColumn,
        Scatter = ArrangeCircle,

        // The names ShapeGridPanel gives them.
        smallerSparkle = AlignLeft,
        dotsparkle = AlignRight,
        biggerSparkle = AlignTop,
        unevenSparkle = AlignBottom,
        RainDiagonal = AlignCenter,
        ReverseString = AlignMiddle,
        RainDrop = DistributeHorizontally,
        ReverseRain = DistributeVertically,
        minorSparkle = StackCenter,
        unevenbothsparkle = ArrangeRow,
        Verticalsimple = ArrangeColumn,
        BottomandTopsimple = ArrangeCircle
    }
}
