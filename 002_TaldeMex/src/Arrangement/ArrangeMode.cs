namespace Arrangement
{
    /// <summary>
    /// Order and path along which grid items or characters are placed.
    /// </summary>
    public enum ArrangeMode
    {
        Horizontal,
        HorizontalReverse,
        Vertical,
        VerticalReverse,
        Zigzag,
        ZigzagReverse,
        Circle,
        CircleReverse,
        Fan,
        Spiral,
        Wave,
        Scatter,
        ReverseString,
        Verticalsimple,
        BottomandTopsimple,
        RainDrop,
        ReverseRain,
        RainDiagonal,
        dotsparkle,
        smallerSparkle,
        biggerSparkle,
        minorSparkle,
        unevenSparkle,
        unevenbothsparkle
    }
}
