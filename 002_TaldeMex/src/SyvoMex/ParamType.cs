namespace SyvoMex
{
    /// <summary>
    /// Which option an animation effect offers in the effect settings: none, a colour, a font
    /// size, a size, an angle, a percentage, a path, a direction, a font name, a font style,
    /// hiding the first point, or a number of spokes.
    /// </summary>
    public enum ParamType
    {
        Param_None,
        Param_Color,
        Param_FontSize,
        Param_Size,
        Param_Angle,
        Param_Percent,
        Param_Path,
        Param_Direction,
        Param_FontName,
        Param_FontStyle,
        Param_HidePoint,
        Param_Wheel
    }
}
