using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		/// <summary>
		/// Writes one numeric slide setting, keyed as SlideContext.BuildWeights lists them: 0 and 1
		/// the two offsets (whole numbers), 2 and 3 the two scales. The value goes to the context
		/// and to the slide tag that ReadSlideTags reads it from and the scene export copies, so it
		/// stays with the slide. The context's slide is used, or else the slide of its first entry.
		/// Any other key, or no slide, gives S_FAILED.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ApplyAnimation(SlideContext context, int key, float value)
		{
			if (context == null)
			{
				return HRESULT.S_FAILED;
			}
			Slide slide = context.Slide2;
			if (slide == null && context.Entries.Count > 0 && PowerPointHelpers.IsShapeAccessible(context.Entries[0].PowerPointShape))
			{
				slide = PowerPointHelpers.GetOwningSlide(context.Entries[0].PowerPointShape);
			}
			if (slide == null)
			{
				return HRESULT.S_FAILED;
			}
			switch (key)
			{
				case 0:
					context.PrimaryOffset = (int)value;
					PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(77462), context.PrimaryOffset.ToString());
					break;
				case 1:
					context.SecondaryOffset = (int)value;
					PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(77474), context.SecondaryOffset.ToString());
					break;
				case 2:
					context.PrimaryScale = value;
					PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(77492), value.ToString());
					break;
				case 3:
					context.SecondaryScale = value;
					PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(77512), value.ToString());
					break;
				default:
					return HRESULT.S_FAILED;
			}
			return HRESULT.S_OK;
		}
	}
}
