/*
 * Adds to MainForm a static helper that returns the PowerPoint interop shape held by a slide
 * animator entry, and two delegate types: one parameterless and one taking a single object.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using SlideAnimation;

namespace App.Presentation
{
	internal partial class MainForm : TitleBarForm
	{
		private static Microsoft.Office.Interop.PowerPoint.Shape GetShape(SlideAnimator.ShapeEntry entry)
		{
			return entry.PowerPointShape;
		}

		private delegate void LoadSuggestionsDelegate();

		private delegate void ObjectAction(object type);
	}
}
