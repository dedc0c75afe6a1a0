namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// The position in ShapeIdContext being looked for; matches the member shape with that id.
        /// </summary>
        private sealed class IdMatchState
        {
            public ShapeIdContext Context;

            public int Index;

            public bool MatchesIdAtIndex(Microsoft.Office.Interop.PowerPoint.Shape shape)
            {
                return shape.Id.ToString() == Context.shapeIds[Index];
            }
        }
    }
}
