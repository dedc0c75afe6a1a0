/*
 * Holds the records the slide colorizer form passes between steps, plus one-line accessors that
 * each read a single value from a slide, a count pair or a chart series. SlideShapeEntry ties a
 * shape to its slide and a string pair, while ChartSeries groups a title, a body and member shapes
 * with their widths. Only IndexState carries state: a position into a series' width list.
 */
using System.Collections.Generic;

using Microsoft.Office.Interop.PowerPoint;
using Path = System.IO.Path;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace PowerPointTools3
{
	using App.Common;
	using ColorModels;
	using Bootstrap;

	internal partial class SlideColorizerForm : TitleBarForm
	{
		public class SlideShapeEntry
		{
			public Slide SourceSlide;

			public Microsoft.Office.Interop.PowerPoint.Shape SourceShape;

			/// <summary>
			/// A struct, so never null; by default both its key and value are null strings.
			/// </summary>
			public KeyValuePair<string, string> Tag;
		}

		internal class ChartSeries
		{
			public string Name = "";

			public Microsoft.Office.Interop.PowerPoint.Shape TitleShape;

			public Microsoft.Office.Interop.PowerPoint.Shape BodyShape;

			/// <summary>
			/// Starts empty; GetFirstSize and GetWidthAt index it directly, so entries must be
			/// added first.
			/// </summary>
			public List<float> Widths = new List<float>();

			public int ShapeCount;

			public List<Microsoft.Office.Interop.PowerPoint.Shape> Shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
		}

		private sealed class IndexState
		{
			/// <summary>
			/// Set before calling GetWidthAt; a value outside 0 to Widths.Count minus one makes the
			/// list indexer throw ArgumentOutOfRangeException.
			/// </summary>
			public int index;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public float GetWidthAt(ChartSeries p)
			{
				return p.Widths[index];
			}
		}

		/// <summary>
		/// Returns PowerPoint's 1-based position of the slide, the same value ReadSlideIndex gives.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetSlideIndex(Slide a)
		{
			return a.SlideIndex;
		}

		/// <summary>
		/// Cached sort key delegate over ReadSlideIndex, made on first use.
		/// </summary>
		private static System.Func<Slide, int> SlideNumberSelector;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ReadSlideIndex(Slide a)
		{
			return a.SlideIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetShapeCount(KeyValuePair<HslColor.ColorName, int> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static HslColor.ColorName GetShapeKey(KeyValuePair<HslColor.ColorName, int> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ReadShapeCount(KeyValuePair<HslColor.ColorName, int> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetColorCount(KeyValuePair<Color, int> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Color GetColorKey(KeyValuePair<Color, int> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ReadColorCount(KeyValuePair<Color, int> a)
		{
			return a.Value;
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when the series has no widths yet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetFirstSize(ChartSeries a)
		{
			return a.Widths[0];
		}

		/// <summary>
		/// Identity selector that yields the series itself as its own key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChartSeries SelectGroup(ChartSeries a)
		{
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetGroupValue(KeyValuePair<ChartSeries, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChartSeries GetGroupKey(KeyValuePair<ChartSeries, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float ReadGroupValue(KeyValuePair<ChartSeries, float> a)
		{
			return a.Value;
		}
	}
}
