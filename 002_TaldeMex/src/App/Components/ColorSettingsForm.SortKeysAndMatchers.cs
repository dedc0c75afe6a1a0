/*
 * Defines selectors that pull the int key or float value out of a KeyValuePair, plus small holder
 * classes that each keep a PowerPoint shape, text range, gradient stop or RGB value and offer bool
 * tests over an RGB int. Exact tests compare colours with ==, while the tolerant tests pass both
 * colours and an error value to the form's IsColorNear. Nested holders read shared state, such as
 * the form and its error value, through a scope field at call time. The fields of every holder
 * must be set before any of its tests is called.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using PowerPointTools2;
using Bootstrap;
namespace App.Components
{
	internal partial class ColorSettingsForm : App.Common.TitleBarForm
	{
		/// <summary>
		/// GetEntryValue01 to 14 return a.Value and GetEntryKey01 to 07 return a.Key of a
		/// KeyValuePair&lt;int, float&gt;. They can serve as sort or grouping selectors, so pairs
		/// (3, 0.5f) and (1, 0.9f) order by key as 1, 3 and by value as 0.5f, 0.9f. NoInlining
		/// stops the JIT from inlining these methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue01(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey01(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue02(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue03(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey02(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue04(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue05(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey03(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue06(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue07(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey04(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue08(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue09(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey05(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue10(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue11(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey06(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue12(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue13(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetEntryKey07(KeyValuePair<int, float> a)
		{
			return a.Key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float GetEntryValue14(KeyValuePair<int, float> a)
		{
			return a.Value;
		}

		/// <summary>
		/// Keeps one slide shape so its fill or line fore colour can be tested against a packed RGB
		/// int.
		/// </summary>
		private sealed class ShapeContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ShapeContext()
			{
				StartupHelper.EnsureInitialized();
			}

			/// <summary>
			/// Exact test, so a fill of 0x00FF00 matches only c == 0x00FF00, and a colour one step
			/// away fails.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesFillColor(int c)
			{
				return this.shape.Fill.ForeColor.RGB == c;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesLineColor(int c)
			{
				return this.shape.Line.ForeColor.RGB == c;
			}

			/// <summary>
			/// Must be assigned before either test runs, because both dereference it with no null
			/// check.
			/// </summary>
			public Microsoft.Office.Interop.PowerPoint.Shape shape;
		}

		/// <summary>
		/// Tests a single gradient stop's colour, which is converted through ResolveCoreColorRgb
		/// before the exact == comparison.
		/// </summary>
		private sealed class GradientStopContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public GradientStopContext()
			{
				StartupHelper.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesStopColor(int c)
			{
				return PowerPointHelpers.ResolveCoreColorRgb(this.stop.Color) == c;
			}

			public ColorSettingsForm.ShapeContext ShapeScope;

			public GradientStop stop;
		}

		/// <summary>
		/// Holds a TextRange2 so the fill fore colour of its font can be compared exactly with an
		/// RGB int.
		/// </summary>
		private sealed class RangeState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RangeState()
			{
				StartupHelper.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesFontFillColor(int c)
			{
				return this.range.Font.Fill.ForeColor.RGB == c;
			}

			public ColorSettingsForm.ShapeContext ShapeScope;

			public TextRange2 range;
		}

		/// <summary>
		/// Exact colour test for a gradient stop reached from text, alongside links to the text and
		/// shape holders it belongs to.
		/// </summary>
		private sealed class GradientRangeState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public GradientRangeState()
			{
				StartupHelper.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesStopTextColor(int c)
			{
				return PowerPointHelpers.ResolveCoreColorRgb(this.stop.Color) == c;
			}

			public ColorSettingsForm.RangeState TextScope;

			public ColorSettingsForm.ShapeContext ShapeScope;

			public GradientStop stop;
		}

		/// <summary>
		/// Tolerant counterpart of ShapeContext: the form in Scanner decides closeness through
		/// IsColorNear, with errorValue as the allowed difference.
		/// </summary>
		private sealed class ColorMatchContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ColorMatchContext()
			{
				StartupHelper.EnsureInitialized();
			}

			/// <summary>
			/// Reads the fill RGB directly from the shape, with no call to a resolve helper.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesFillColorWithError(int c)
			{
				return this.Scanner.IsColorNear(this.shape.Fill.ForeColor.RGB, c, this.errorValue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesFillColorTolerant(int c)
			{
				return this.Scanner.IsColorNear(this.shape.Fill.ForeColor.RGB, c, this.errorValue);
			}

			/// <summary>
			/// The line colour is first passed through ResolveColorRgb, unlike the fill tests,
			/// which read ForeColor.RGB as it is.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesLineColorWithError(int c)
			{
				return this.Scanner.IsColorNear(PowerPointHelpers.ResolveColorRgb(this.shape.Line.ForeColor), c, this.errorValue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesLineColorTolerant(int c)
			{
				return this.Scanner.IsColorNear(PowerPointHelpers.ResolveColorRgb(this.shape.Line.ForeColor), c, this.errorValue);
			}

			public ColorSettingsForm Scanner;

			public Microsoft.Office.Interop.PowerPoint.Shape shape;

			/// <summary>
			/// Shared through MatchScope by GradientStopShapeContext, FontMatchContext and
			/// FontGradientStopContext, so changing it alters the later results of all of them.
			/// </summary>
			public int errorValue;
		}

		/// <summary>
		/// Owns no form or error value of its own; both are read from MatchScope on every call, so
		/// MatchScope must be set before the stop is tested.
		/// </summary>
		private sealed class GradientStopShapeContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public GradientStopShapeContext()
			{
				StartupHelper.EnsureInitialized();
			}

			/// <summary>
			/// Resolves the stop colour with ResolveCoreColorRgb, then asks the scanner whether it
			/// lies within MatchScope.errorValue of c.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesStopColorWithError(int c)
			{
				return this.MatchScope.Scanner.IsColorNear(PowerPointHelpers.ResolveCoreColorRgb(this.stop.Color), c, this.MatchScope.errorValue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesStopColorTolerant(int c)
			{
				return this.MatchScope.Scanner.IsColorNear(PowerPointHelpers.ResolveCoreColorRgb(this.stop.Color), c, this.MatchScope.errorValue);
			}

			public ColorSettingsForm.ColorMatchContext MatchScope;

			public GradientStop stop;
		}

		/// <summary>
		/// Tolerant tests over a text range's font, one for the fill and one for the outline, each
		/// using the error value and form from MatchScope.
		/// </summary>
		private sealed class FontMatchContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FontMatchContext()
			{
				StartupHelper.EnsureInitialized();
			}

			/// <summary>
			/// Both font tests go through ResolveCoreColorRgb and differ only in reading Font.Fill
			/// or Font.Line.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesFontFillWithError(int c)
			{
				return this.MatchScope.Scanner.IsColorNear(PowerPointHelpers.ResolveCoreColorRgb(this.range.Font.Fill.ForeColor), c, this.MatchScope.errorValue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesFontLineWithError(int c)
			{
				return this.MatchScope.Scanner.IsColorNear(PowerPointHelpers.ResolveCoreColorRgb(this.range.Font.Line.ForeColor), c, this.MatchScope.errorValue);
			}

			public ColorSettingsForm.ColorMatchContext MatchScope;

			public TextRange2 range;
		}

		/// <summary>
		/// Tests a gradient stop's colour against c with the tolerance in MatchScope; FontScope
		/// keeps the link to the font holder.
		/// </summary>
		private sealed class FontGradientStopContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FontGradientStopContext()
			{
				StartupHelper.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesStopFontColor(int c)
			{
				return this.MatchScope.Scanner.IsColorNear(PowerPointHelpers.ResolveCoreColorRgb(this.stop.Color), c, this.MatchScope.errorValue);
			}

			public ColorSettingsForm.FontMatchContext FontScope;

			public ColorSettingsForm.ColorMatchContext MatchScope;

			public GradientStop stop;
		}

		/// <summary>
		/// Shared settings for the plain RGB matchers: the form that runs IsColorNear and the
		/// tolerance it receives.
		/// </summary>
		private sealed class ErrorMatchContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ErrorMatchContext()
			{
				StartupHelper.EnsureInitialized();
			}

			public ColorSettingsForm Scanner;

			public int errorMatchValue;
		}

		/// <summary>
		/// Compares a fixed colorRgb against each tested c, reading the form and tolerance from
		/// ErrorScope at call time.
		/// </summary>
		private sealed class RgbMatchContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RgbMatchContext()
			{
				StartupHelper.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesRgb(int c)
			{
				return this.ErrorScope.Scanner.IsColorNear(this.colorRgb, c, this.ErrorScope.errorMatchValue);
			}

			public ColorSettingsForm.ErrorMatchContext ErrorScope;

			public int colorRgb;
		}

		private sealed class RgbMatchAltContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RgbMatchAltContext()
			{
				StartupHelper.EnsureInitialized();
			}

			/// <summary>
			/// Same test as MatchesRgb, taking the form and tolerance from its own ErrorScope,
			/// which may differ from the one behind RgbMatchContext.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MatchesRgbAlt(int c)
			{
				return this.ErrorScope.Scanner.IsColorNear(this.colorRgb, c, this.ErrorScope.errorMatchValue);
			}

			public ColorSettingsForm.ErrorMatchContext ErrorScope;

			public int colorRgb;
		}
	}
}
