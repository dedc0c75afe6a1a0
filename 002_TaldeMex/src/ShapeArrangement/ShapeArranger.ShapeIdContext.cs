namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// The shape ids a group tag lists, in effect order.
        /// </summary>
        private sealed class ShapeIdContext
        {
            public string[] shapeIds;
        }
    }
}
