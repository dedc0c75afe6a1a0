namespace SharedModels
{
    internal partial class SliderControl
    {
        /// <summary>
        /// The part of the slider under the mouse: none, a point's slider knob, its value handle,
        /// its value bar, or the bare track.
        /// </summary>
        private enum HitPart
        {
            None,
            Slider,
            Handle,
            ValueBar,
            Track
        }
    }
}
