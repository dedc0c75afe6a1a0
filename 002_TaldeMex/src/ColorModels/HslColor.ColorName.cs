namespace ColorModels
{
    internal partial struct HslColor
    {
        /// <summary>
        /// The colour family GetColorName sorts a colour into. Normal is the state of an item that
        /// belongs to no family.
        /// </summary>
        public enum ColorName
        {
            Normal,
            Black,
            Gray,
            White,
            Red,
            Orange,
            Yellow,
            Green,
            Cyan,
            Blue,
            Purple,
            Yellow_green,
            Pink
        }
    }
}
