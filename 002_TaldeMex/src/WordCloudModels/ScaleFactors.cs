namespace WordCloudModels
{
    /// <summary>
    /// How far one word's glyphs reach past its text box, per 100 points of font size: ScaleA on
    /// the left, ScaleB at the top, ScaleC on the right, ScaleD at the bottom.
    /// </summary>
    internal class ScaleFactors
    {
        public string Label;

        public float ScaleA;

        public float ScaleB;

        public float ScaleC;

        public float ScaleD;
    }
}
