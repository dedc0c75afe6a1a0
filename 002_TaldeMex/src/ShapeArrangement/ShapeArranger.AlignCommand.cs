namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// What AlignShapes does with a range. Several callers name the same command differently;
        /// those names stand for the same values.
        /// </summary>
        public enum AlignCommand
        {
            Left,
            Right,
            Top,
            Bottom,
            HCenter,
            VCenter,
            HSpace,
            VSpace,
            Center,
            fitSlide,
            MatchSize,
            DirectionalUp,

            AlignLeft = Left,
            AlignRight = Right,
            AlignTop = Top,
            AlignBottom = Bottom,
            CenterHorizontally = HCenter,
            CenterVertically = VCenter,
            DistributeHorizontally = HSpace,
            DistributeVertically = VSpace,
            CenterBoth = Center,
            CenterOnSlide = fitSlide,
            PageCenter = fitSlide
        }
    }
}
