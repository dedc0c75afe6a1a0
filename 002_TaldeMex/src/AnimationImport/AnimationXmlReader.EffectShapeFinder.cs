using ShapeArrangement;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// An effect; matches the shape the effect animates, or the shape whose click triggers it.
		/// </summary>
		private sealed class EffectShapeFinder
		{
			public Ppt.Effect effect;

			public bool IsEffectShape(Ppt.Shape shape)
			{
				return ShapeArranger.GetInstance().IsSameShape(shape, effect.Shape, false);
			}

			public bool IsTriggerShape(Ppt.Shape shape)
			{
				return ShapeArranger.GetInstance().IsSameShape(shape, effect.Timing.TriggerShape, false);
			}
		}
	}
}
