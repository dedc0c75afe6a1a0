namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// How an exported effect names its shape: by the shape's index on the slide, or as a shape
		/// of a saved solution, looked up by its key.
		/// </summary>
		public enum ShapeReferenceType
		{
			ShapeIndex,
			SolutionShape
		}
	}
}
