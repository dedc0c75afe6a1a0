/*
 * Builds a theme color palette from the colors used on the selected slides, or on every slide when
 * none are selected. Shape fills and text are weighted through AccumulateShapeColorWeights, and
 * slide backgrounds are weighted here. The heaviest background colors go to the light swatches,
 * the heaviest text colors to the dark swatches, and fill colors to the remaining theme swatches.
 * Copies of the three weight tables are then passed to ConvertSchemeColorsToRgb for every shape.
 * Finally the swatches are written to the master theme and each slide is re-themed, and holding
 * Ctrl skips the master theme and limits the rewrite to the slides gathered here.
 */
namespace App.Components {
	using App.Animation.Shared;
	using App.Common;
	using ColorPickerHost;
	using Conversion;
	using PowerPointTools2;
	using Resources3;
	using System.Collections.Generic;
	using System.Linq;
	internal partial class ColorSettingsForm : TitleBarForm {
		/// <summary>
		/// Weights are float sums keyed by the integer color that PowerPointHelpers resolves, so a
		/// color used on more slides or shapes ranks higher.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.
		NoInlining)]
		private void BuildColorPalette() {
			Dictionary<int, float> fillColors = new Dictionary
			<int, float>();
			Dictionary<int, float> textColors =
			new Dictionary<int, float>();
			Dictionary<int, float> backgroundColors = new
			Dictionary<int, float>();
			Dictionary<int, float> fillColorMap = new
			Dictionary<int, float>();
			Dictionary<int, float> textColorMap = new
			Dictionary<int, float>();
			Dictionary<int, float> backgroundColorMap = new
			Dictionary<int, float>();
			Microsoft.Office.Interop.PowerPoint.
			SlideRange slides = null;
			// Only the selected slides are scanned when there is a selection; otherwise the whole
			// presentation's slide range is used.
			if (PowerPointHelpers.HasSelectedSlides(null
			)) slides = PowerPointHelpers.
			GetSelectedSlides(); else slides =
			PowerPointHelpers.GetActivePresentation().
			Slides.Range(System.Reflection.Missing
			.Value);
			foreach (Microsoft.Office.Interop.
			PowerPoint.Slide slide in slides
			)
			{
				foreach (Microsoft.Office.Interop.
				PowerPoint.Shape shape in
				slide.Shapes) AccumulateShapeColorWeights(shape,
				ref fillColors, ref textColors, false);
				// A background adds nothing when its fill is hidden or is neither solid nor
				// gradient, and a solid background adds 1 per slide.
				if (slide.Background.Fill.
				Visible == Microsoft.Office.Core.
				MsoTriState.msoTrue)
				{
					if (slide.Background.Fill.Type
					== Microsoft.Office.Core.
					MsoFillType.msoFillSolid)
					{
						int color =
						PowerPointHelpers.
						ResolveColorRgb(slide.
						Background.Fill.ForeColor);
						if (backgroundColors.
						ContainsKey(color))
						backgroundColors[color]++; else
						backgroundColors.Add(color,
						1f);
					} else if (slide.Background
					.Fill.Type == Microsoft
					.Office.Core.MsoFillType.
					msoFillGradient &&
					(int)AnimationStore.
					CurrentAnimation.appVersion
					>= 2)
					{
						// Gradients are read only when the current animation's appVersion is at
						// least 2. Each stop receives an equal share of one slide, so a three-stop
						// gradient adds about 0.333 to each stop color.
						foreach (Microsoft.
						Office.Core.GradientStop
						stop in
						slide.Background.
						Fill.GradientStops)
						{
							// A stop whose color cannot be resolved is skipped without affecting
							// the other stops.
							try
							{
								int stopColor =
								PowerPointHelpers.
								ResolveCoreColorRgb(stop.
								Color);
								if (backgroundColors.
								ContainsKey(stopColor))
								backgroundColors[stopColor]
								+= 1f /
								slide.Background.
								Fill.GradientStops
								.Count; else backgroundColors
								.Add(stopColor, 1f /
								slide.Background.
								Fill.GradientStops
								.Count);
							} catch
							{
							}
						}
					}
				}
			}
			// When there are more than 12 distinct colors and more than 4 text or background
			// colors, merged text and background colors ranked below the top four that also appear
			// as fills are kept only as fill colors.
			if (fillColors.Count + textColors.Count
			+ backgroundColors.Count > 12 && textColors.
			Count + backgroundColors.Count > 4)
			{
				Dictionary<int, float> combined =
				new Dictionary<int, float>();
				if (backgroundColors.Count > 0)
				foreach (KeyValuePair
				<int, float> entry in backgroundColors) {
					if (!combined.ContainsKey(entry.
					Key)) combined.Add(entry.Key,
					entry.Value); else combined[entry.
					Key] += entry.Value;
				}if (textColors.Count > 0) foreach
				(KeyValuePair<int, float> entry in
				textColors) {
					if (!combined.ContainsKey(entry.Key))
					combined.Add(entry.Key,
					entry.Value); else combined[entry.Key
					] += entry.Value;
				}combined = combined.OrderByDescending(
				kv => GetEntryValue01(kv)).
				ToDictionary(kv => GetEntryKey01(kv),
				kv => GetEntryValue02(kv));
				// Starting at index 4 leaves the four highest-ranked merged entries in their text
				// or background roles.
				Dictionary<int, float> fillOnly = new
				Dictionary<int, float>();for (int i =
				4; i < combined.Count; i++)
				{if (fillColors.ContainsKey(combined.ElementAt(
				i).Key))fillOnly.Add(combined.ElementAt
				(i).Key, combined.ElementAt(i).
				Value);}if (fillOnly.Count > 0) foreach
				(KeyValuePair<int, float> entry in fillOnly
				) {
					if (textColors.ContainsKey(entry.Key))
					textColors.Remove(entry.Key);
					if (backgroundColors.ContainsKey(entry.Key))
					backgroundColors.Remove(entry.Key);
				}
			}
			if (backgroundColors.Count > 0) backgroundColors = backgroundColors.
			OrderByDescending(kv => GetEntryValue03(kv
			)).ToDictionary(kv => GetEntryKey02(kv
			), kv => GetEntryValue04(kv));
			if (fillColors.Count > 0) fillColors =
			fillColors.OrderByDescending(kv =>
			GetEntryValue05(kv)).ToDictionary(kv
			=> GetEntryKey03(kv), kv =>
			GetEntryValue06(kv));
			if (textColors.Count > 0) textColors =
			textColors.OrderByDescending(kv =>
			GetEntryValue07(kv)).ToDictionary(kv
			=> GetEntryKey04(kv), kv =>
			GetEntryValue08(kv));
			// These maps are filled before the assignment below removes entries, so
			// ConvertSchemeColorsToRgb later receives every collected color.
			foreach (KeyValuePair<int, float> entry in
			fillColors) fillColorMap.Add(entry.Key,
			entry.Value);
			foreach (KeyValuePair<int, float> entry in
			textColors) textColorMap.Add(entry.Key,
			entry.Value);
			foreach (KeyValuePair<int, float> entry in
			backgroundColors) backgroundColorMap.Add(entry.Key,
			entry.Value); Dictionary<ColorPicker,
			bool> assigned = new Dictionary<ColorPicker
			, bool>();
			Dictionary<ColorPicker, bool>
			primary = new Dictionary<
			ColorPicker, bool>();
			// assigned records which swatches have received a color, with both light swatches
			// first and then all theme swatches in order.
			assigned.Add(light1Swatch, false);
			assigned.Add(light2Swatch, false);
			foreach (ColorPicker swatch in
			themeSwatches)
			assigned.Add(swatch, false);
			int count = 0;
			// The break fires after the fifth addition, so primary holds light1, light2 and the
			// first three theme swatches, or fewer if themeSwatches is shorter.
			foreach (KeyValuePair<ColorPicker,
			bool> entry in assigned) {
				primary.Add(entry.Key, false);
				if (count++ >= 4) break;
			}
			if (backgroundColors.Count > 0) {
				backgroundColors = backgroundColors.
				OrderByDescending(kv =>
				GetEntryValue09(kv)).
				ToDictionary(kv =>
				GetEntryKey05(kv),
				kv => GetEntryValue10(kv));
				// The top background color goes to light1 and the second to light2. Each is
				// removed after use so that the next ElementAt(0) yields the following color.
				if (backgroundColors.Count > 0) {
					light1Swatch.Value = ColorMatcher.FromBgrHex(backgroundColors.ElementAt(0).Key);
					assigned[light1Swatch] = true;primary[light1Swatch
					] = true;backgroundColors.Remove(backgroundColors.
					ElementAt(0).Key);
				}if (backgroundColors.Count > 0) {light2Swatch.Value =
					ColorMatcher.FromBgrHex(backgroundColors.ElementAt(0).Key);
					assigned[light2Swatch] = true;
					primary[light2Swatch
					] = true;backgroundColors.Remove(backgroundColors.
					ElementAt(0).Key);
				}
			}if (textColors.Count > 0) {
				textColors = textColors.
				OrderByDescending(kv => GetEntryValue11
				(kv)).ToDictionary(kv =>
				GetEntryKey06(kv), kv => GetEntryValue12(kv));
				// Text colors fill dark1 and dark2 the same way, and the indexer assignments add
				// these swatches to assigned and primary if they are not already there.
				if (textColors.Count > 0) {
					dark1Swatch.Value = ColorMatcher.FromBgrHex(textColors.ElementAt(0).Key);
					assigned[dark1Swatch
					] = true;primary[dark1Swatch
					] = true;textColors.Remove(textColors.ElementAt(0)
					.Key);
				}
				if (textColors.Count > 0) {
					dark2Swatch.Value = ColorMatcher.FromBgrHex(textColors.ElementAt(0).Key);
					assigned[dark2Swatch] = true;
					primary[dark2Swatch] =
					true;textColors.Remove(textColors.ElementAt(0).Key);
				}
			}foreach (KeyValuePair<ColorPicker, bool> entry 
			in primary) {if (!entry.Value) {
				// Primary swatches still without a color take the next leftover background color,
				// or failing that the next leftover text color.
				if (backgroundColors.Count > 0) {
					entry.Key.Value = ColorMatcher.FromBgrHex(backgroundColors.ElementAt(0).Key);
					assigned[entry.Key] = true;
					backgroundColors.Remove(backgroundColors.ElementAt(0).Key);
				} else if (textColors.Count > 0) 
				{entry.Key.Value = ColorMatcher.FromBgrHex(textColors.ElementAt(0).Key);
				assigned[entry.Key] = true;textColors.Remove(textColors.
				ElementAt(0).Key);}}}if (fillColors.Count > 0) {if
				(textColors.Count > 0) {
				// Leftover text and background weights are merged into fillColors and re-ranked,
				// so unused colors still compete for the theme slots.
				for (int i = 0; i < textColors.Count; i++)
				{
					if (fillColors.ContainsKey(textColors.ElementAt(i).Key))
					fillColors[textColors.ElementAt(i).Key] += textColors.
					ElementAt(i).Value; else fillColors.Add(textColors.ElementAt(i).
					Key, textColors.ElementAt(i).Value);
				}
				}
				if (backgroundColors.Count > 0) for (int i = 0; i < backgroundColors.
				Count; i++) {
					if (fillColors.ContainsKey(backgroundColors.ElementAt(i).
					Key)) fillColors[backgroundColors.ElementAt(i).Key] += backgroundColors.ElementAt(i).
					Value;else fillColors.Add(backgroundColors.ElementAt(i).Key, backgroundColors.ElementAt(i)
					.Value);
				}fillColors = fillColors.OrderByDescending(kv => GetEntryValue13(kv)).
				ToDictionary(kv => GetEntryKey07(kv), kv => GetEntryValue14(kv));
				// Slots run from index 2 to index 9, so at most eight of the strongest colors are
				// placed. total is read before the loop because each pass removes the entry it
				// places.
				int slot = 2;
				int total = fillColors.Count;
				for (int i = 0; i < 8 && 
				i < total; i++)
				{
					if (slot < 10)
					{
						themeSwatches[slot++].Value = ColorMatcher.FromBgrHex(fillColors.ElementAt(0).Key);
						assigned[themeSwatches[slot - 1]] = true;fillColors.
						Remove(fillColors.ElementAt(0).Key);
					}
				}
			}foreach (KeyValuePair<ColorPicker, bool> entry in assigned
			) {
				// Any swatch still empty takes the next remaining fill color, and swatches stay
				// unchanged once the colors run out.
				if (!entry.Value && fillColors.Count > 0) 
				{
					entry.Key.Value = ColorMatcher.FromBgrHex(fillColors.ElementAt(0).Key);
					fillColors.Remove(fillColors.ElementAt(0).Key);
				}
			}var wholePresentation = !PowerPointHelpers.
			IsControlPressed();var presentation = PowerPointHelpers.
			GetActivePresentation();

			// Without Ctrl the rewrite covers every slide, even when the palette was built from a
			// selection.
			if (wholePresentation) slides = presentation.
			Slides.Range(System.Reflection.Missing
			.Value);

			// Shapes are converted using the full weight maps before the theme changes, and
			// ApplySlideTheme runs on each slide only after the master scheme has been updated.
			foreach (Microsoft.Office.Interop.
			PowerPoint.Slide slide
			in slides)foreach (Microsoft.Office.Interop.PowerPoint.Shape shape 
			in slide.Shapes) {ConvertSchemeColorsToRgb(shape, 
			backgroundColorMap, fillColorMap, textColorMap, false);}if (wholePresentation)
			ApplyThemeColors(presentation.SlideMaster.Theme.
			ThemeColorScheme);foreach (Microsoft.
			Office.Interop.PowerPoint.Slide slide in
			slides)
			ApplySlideTheme(slide);
			// The notice text differs depending on whether the whole presentation or only the
			// gathered slides were updated.
			if (wholePresentation) ShowNotice(StringTable.GetString2(
			349722), ""); else ShowNotice(StringTable.GetString2(
			349772), "");
		}
	}
}
