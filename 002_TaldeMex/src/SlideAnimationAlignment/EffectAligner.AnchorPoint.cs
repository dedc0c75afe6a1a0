namespace SlideAnimationAlignment
{
    partial class EffectAligner
    {
        /// <summary>
        /// Which end of each path AlignSequenceToAnchor chains: 不设置 none, 起点 the start point, 终点 the end point.
        /// </summary>
        public enum AnchorPoint
        {
            不设置,
            起点,
            终点
        }
    }
}
