namespace SlideAnimationAlignment
{
    partial class EffectAligner
    {
        /// <summary>
        /// Which point of each motion path AlignShapesByMode compares: 左右 the start point, 不设定 the centre of the path, 终点 the end point.
        /// </summary>
        public enum PointSource
        {
            左右,
            不设定,
            终点
        }
    }
}
