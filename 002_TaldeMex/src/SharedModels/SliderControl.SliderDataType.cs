namespace SharedModels
{
    internal partial class SliderControl
    {
        /// <summary>
        /// What the slider's values are: a colour (0..0xFFFFFF), an int (0..100), a float (0..10),
        /// or values typed in or set from the UI, which keep the current range.
        /// </summary>
        public enum SliderDataType
        {
            Color,
            Int,
            Float,
            Input,
            UI
        }
    }
}
