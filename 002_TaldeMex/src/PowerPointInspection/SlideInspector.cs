/*
 * Holds static slide-inspection state and answers yes/no questions about what an analyzer context
 * has found. Every query returns false while the analyzer field is null, so a caller must assign
 * it before the answers mean anything. Most queries pass through a single analyzer check. Two of
 * them instead fill fresh collections through several collector calls and report whether any came
 * back non-empty. The static constructor resets all seven fields to null, zero, the enum default
 * or an empty string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PowerPointInspection
{
	internal class SlideInspector
	{
		/// <summary>
		/// The context every query reads; while it is null, every query answers false without
		/// touching it.
		/// </summary>
		public static SlideAnimation.SlideAnimator.SlideContext analyzer;

		public static Dictionary<global::Microsoft.Office.Interop.PowerPoint.Shape, string> shapeNames;

		public static int currentIndex;

		public static PowerPointTools2.PowerPointHelpers.RefreshLevel scanMode;

		public static string statusText;

		public static SlideRendering.SlideLayoutExporter options;

		public static Dictionary<int, global::Microsoft.Office.Interop.PowerPoint.Shape> shapesById;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasFindings()
		{
			// The index check runs only when the primary-match check returns false, because ||
			// short-circuits.
			return analyzer != null && (analyzer.AnyPrimaryMatch() || analyzer.HasIndexes());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasFormattingIssues()
		{
			return analyzer != null && analyzer.AnySecondaryMatch();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasEmptyPlaceholders()
		{
			return analyzer != null && analyzer.HasAnyVisibleItem();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasAnyFindings()
		{
			if (analyzer == null)
			{
				return false;
			}
			// Each collector gets a new empty list or map by ref, so nothing carries over between
			// calls; one non-empty result anywhere makes the method return true.
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectAlignedItems(ref reference);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference2 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectHiddenItems(ref reference2);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference3 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectLockedItems(ref reference3);
			Dictionary<int, string> reference4 = new Dictionary<int, string>();
			analyzer.BuildLabelMap(ref reference4);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference5 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectGroupedItems(ref reference5);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference6 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectRemovedItems(ref reference6);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference7 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectPlacedItems(ref reference7);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference8 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectStyledItems(ref reference8);
			// All eight collectors have already run before this test, so an early non-empty result
			// does not save the later calls.
			return reference.Count > 0 || reference2.Count > 0 || reference3.Count > 0 || reference4.Count > 0 || reference5.Count > 0 || reference6.Count > 0 || reference7.Count > 0 || reference8.Count > 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasSizeFindings()
		{
			if (analyzer == null)
			{
				return false;
			}
			// Same pattern as the method above, with three collections, one of them a map from int
			// to float weights.
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectCheckedItems(ref reference);
			Dictionary<int, float> reference2 = new Dictionary<int, float>();
			analyzer.BuildWeights(ref reference2);
			List<SlideAnimation.SlideAnimator.ShapeEntry> reference3 = new List<SlideAnimation.SlideAnimator.ShapeEntry>();
			analyzer.CollectSelectedItems(ref reference3);
			return reference.Count > 0 || reference2.Count > 0 || reference3.Count > 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasHiddenContent()
		{
			return analyzer != null && analyzer.HasAnyTaggedItem();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static SlideInspector()
		{
			analyzer = null;
			shapeNames = null;
			currentIndex = 0;
			scanMode = default(PowerPointTools2.PowerPointHelpers.RefreshLevel);
			// Starts as an empty string rather than null.
			statusText = string.Empty;
			options = null;
			shapesById = null;
		}
	}
}
