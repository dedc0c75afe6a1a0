namespace SyvoMex
{
    /// <summary>
    /// A shape property that a recorded frame can differ in from the frame before it.
    /// </summary>
    public enum FrameInfoPropType
    {
        Prop_VISIBLE,
        Prop_POSX,
        Prop_POSY,
        Prop_WIDTH,
        Prop_HEIGHT,
        Prop_ROTATE,
        Prop_VISIBLEFILL,
        Prop_TRANSPARENT,
        Prop_FILLCOLOR,
        Prop_VISIBLELINE,
        Prop_LINECOLOR,
        Prop_FONTNAME,
        Prop_FONTCOLOR,
        Prop_FONTSIZE,
        Prop_FONTBOLD,
        Prop_FONTITA,
        Prop_FONTUNDERLINE
    }
}
