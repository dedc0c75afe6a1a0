using ShapeArrangement;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// A shape of the new range; matches list entries that are the same shape, so it is added
		/// only once.
		/// </summary>
		private sealed class SameShapeMatcher
		{
			public Ppt.Shape Shape;

			public bool MatchesTarget(Ppt.Shape other)
			{
				return ShapeArranger.GetInstance().IsSameShape(other, Shape, false);
			}
		}
	}
}
