using ShapeArrangement;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// A shape of the replaced range; matches list entries that are the same shape.
		/// </summary>
		private sealed class SameShapeFilter
		{
			public Ppt.Shape Shape;

			public bool MatchesShape(Ppt.Shape other)
			{
				return ShapeArranger.GetInstance().IsSameShape(other, Shape, false);
			}
		}
	}
}
