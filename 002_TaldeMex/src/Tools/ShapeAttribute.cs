namespace Tools
{
    /// <summary>
    /// Names of the slide and shape tags the colourizer writes: which colour kind was applied to
    /// background, fill, line and font with its value, the gradient settings of a background, and
    /// the scene marks that keep a shape out of recolouring.
    /// </summary>
    internal static class ShapeAttribute
    {
        /// <summary>Colour animation applied to a shape.</summary>
        public const string color_animation = "color_animation";

        /// <summary>Colour kind of the slide background, a ColorKind name.</summary>
        public const string color_back = "color_back";

        /// <summary>Random background colour mark.</summary>
        public const string color_back_rand = "color_back_rand";

        /// <summary>Value of the slide background colour.</summary>
        public const string color_back_value = "color_back_value";

        /// <summary>Colour kind of a shape's fill.</summary>
        public const string color_fill = "color_fill";

        /// <summary>Value of a shape's fill colour.</summary>
        public const string color_fill_value = "color_fill_value";

        /// <summary>Colour kind of a shape's text.</summary>
        public const string color_font = "color_font";

        /// <summary>Value of a shape's text colour.</summary>
        public const string color_font_value = "color_font_value";

        /// <summary>Gradient angle of a background.</summary>
        public const string color_gangle = "color_gangle";

        /// <summary>Gradient degree of a background.</summary>
        public const string color_gdegree = "color_gdegree";

        /// <summary>Gradient style of a background.</summary>
        public const string color_gstyle = "color_gstyle";

        /// <summary>Second gradient style of a background.</summary>
        public const string color_gstyle2 = "color_gstyle2";

        /// <summary>Gradient colour type of a background.</summary>
        public const string color_gtype = "color_gtype";

        /// <summary>Gradient variant of a background.</summary>
        public const string color_gvariant = "color_gvariant";

        /// <summary>Colour kind of a shape's line.</summary>
        public const string color_line = "color_line";

        /// <summary>Value of a shape's line colour.</summary>
        public const string color_line_value = "color_line_value";

        /// <summary>Simple scene mark on a shape.</summary>
        public const string scene_simple = "scene_simple";

        /// <summary>Scene type mark on a shape.</summary>
        public const string scene_type = "scene_type";

        /// <summary>Text kept with a shape.</summary>
        public const string text = "text";
    }
}
