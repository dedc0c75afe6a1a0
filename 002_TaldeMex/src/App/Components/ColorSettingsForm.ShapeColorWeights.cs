/*
 * Walks PowerPoint shapes recursively to gather or rewrite the colors they use, as helpers of the
 * color settings form. Three walkers handle a shape the same way. Groups are expanded into their
 * items, tables into each cell's shape and charts into their shapes. Then the shape's own fill,
 * outline and text runs are read, each in its own try block so that a failing COM property does
 * not stop the others. One walker sums area-based weights per RGB value into dictionaries supplied
 * by the caller, one rewrites visible scheme colors in place as their resolved RGB, and one
 * appends distinct RGB values to lists; a dispatcher and a theme slot mapper complete the set.
 */
namespace App.Components
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Microsoft.Office.Core;
    using App.Animation.Shared;
    using PowerPointTools2;
    using Resources3;
    using ShapeArrangement;

	internal partial class ColorSettingsForm: App.Common.TitleBarForm
	{
		/// <summary>
		/// Adds weights per resolved RGB value: shape fills and outlines go into shapeWeights, text
		/// fills and text outlines into textWeights. A weight is an area times 0.5 for fills or 0.2
		/// for outlines, so a 100 by 50 solid fill adds 2500. Containers are expanded first, and
		/// the container's own fill, line and text are then counted as well. Totals keep growing
		/// across calls, so pass empty dictionaries for a fresh tally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void AccumulateShapeColorWeights(Microsoft.Office.Interop.PowerPoint.Shape shape, ref Dictionary<int, float> shapeWeights, ref Dictionary<int, float> textWeights, bool isNested = false)
        {
            try
            {
                // Tags the shape through ShapeArranger before anything is read; any failure is
                // swallowed so the shape is still measured.
                ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
            }
            catch
            {
            }

            // isNested is true for table cells and chart shapes, which stops them from being
            // expanded again; group members are passed false so groups inside groups are walked
            // too.
            if (!isNested)
            {
                MsoShapeType shapeType = shape.Type;
                if (shapeType == MsoShapeType.msoGroup)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
                    {
                        this.AccumulateShapeColorWeights(groupItem, ref shapeWeights, ref textWeights, false);
                    }
                }
                else if (shapeType == MsoShapeType.msoTable)
                {
                    // Table indices are 1-based, as in the Office object model; visiting columns
                    // in the outer loop changes only the order, not the totals.
                    for (int column = 1; column <= shape.Table.Columns.Count; column++)
                    {
                        for (int row = 1; row <= shape.Table.Rows.Count; row++)
                        {
                            this.AccumulateShapeColorWeights(shape.Table.Cell(row, column).Shape, ref shapeWeights, ref textWeights, true);
                        }
                    }
                }
                else if (shapeType == MsoShapeType.msoChart)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape chartShape in shape.Chart.Shapes)
                    {
                        this.AccumulateShapeColorWeights(chartShape, ref shapeWeights, ref textWeights, true);
                    }
                }
            }
            // For the same area a fill counts two and a half times as much as an outline.
            float fillFactor = 0.5f;
            float lineFactor = 0.2f;
            try
            {
                // Hidden fills, and fills that are neither solid nor gradient, add nothing to the
                // totals.
                if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        // Scheme and literal colors are both reduced to an RGB int here, so equal
                        // visible colors merge under one key.
                        int fillRgb = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                        // Either adds to the existing total or creates the entry, because +=
                        // through the indexer would throw for a key not yet present.
                        if (shapeWeights.ContainsKey(fillRgb))
                        {
                            shapeWeights[fillRgb] += shape.Width * shape.Height * fillFactor;
                        }
                        else
                        {
                            shapeWeights.Add(fillRgb, shape.Width * shape.Height * fillFactor);
                        }
                    }
                    else if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
                    {
                        // Gradients are read only when the current animation's appVersion is at
                        // least 2. Each stop adds the full area times fillFactor, so a two-stop
                        // gradient on a 100 by 50 shape adds 2500 to each stop color.
                        foreach (GradientStop stop in shape.Fill.GradientStops)
                        {
                            // A stop whose color cannot be resolved is skipped without losing the
                            // other stops.
                            try
                            {
                                int stopRgb = PowerPointHelpers.ResolveCoreColorRgb(stop.Color);
                                if (shapeWeights.ContainsKey(stopRgb))
                                {
                                    shapeWeights[stopRgb] += shape.Width * shape.Height * fillFactor;
                                }
                                else
                                {
                                    shapeWeights.Add(stopRgb, shape.Width * shape.Height * fillFactor);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Outline colors share shapeWeights with fills, so a red fill and a red outline add to
            // one total.
            try
            {
                if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    int lineRgb = PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
                    if (shapeWeights.ContainsKey(lineRgb))
                    {
                        // The Line.Weight term is tiny: a 3 point line adds 0.0003. It barely
                        // moves the area term, but it keeps the weight above zero for a shape with
                        // zero width or height, such as a straight line.
                        shapeWeights[lineRgb] += shape.Width * shape.Height * lineFactor + shape.Line.Weight * 0.0001f;
                    }
                    else
                    {
                        shapeWeights.Add(lineRgb, shape.Width * shape.Height * lineFactor + shape.Line.Weight * 0.0001f);
                    }
                }
            }
            catch
            {
            }
            try
            {
                // An exception while getting or reading runs ends the text pass for this shape,
                // but weights already added by earlier runs stay.
                List<Microsoft.Office.Core.TextRange2> textRange2s = ShapeArranger.GetInstance().GetRunsOfShape(shape);
                foreach (Microsoft.Office.Core.TextRange2 textRange2 in textRange2s)
                {
                    // Whitespace-only runs are skipped, so spaces and paragraph breaks add no
                    // weight to any color.
                    if (!string.IsNullOrEmpty(textRange2.Text.Trim()))
                    {
                        if (textRange2.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (textRange2.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                            {
                                int textRgb = PowerPointHelpers.ResolveCoreColorRgb(textRange2.Font.Fill.ForeColor);
                                if (textWeights.ContainsKey(textRgb))
                                {
                                    // Text weight uses the run's bounding box, not the shape's
                                    // area: a run 80 wide and 20 high adds 800 for a solid fill.
                                    textWeights[textRgb] += textRange2.BoundWidth * textRange2.BoundHeight * fillFactor;
                                }
                                else
                                {
                                    textWeights.Add(textRgb, textRange2.BoundWidth * textRange2.BoundHeight * fillFactor);
                                }
                            }
                            else if (textRange2.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                            {
                                // Unlike shape gradients, text gradients are read whatever the
                                // appVersion is.
                                foreach (GradientStop gradientStop in textRange2.Font.Fill.GradientStops)
                                {
                                    try
                                    {
                                        int stopRgb = PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color);
                                        if (textWeights.ContainsKey(stopRgb))
                                        {
                                            textWeights[stopRgb] += textRange2.BoundWidth * textRange2.BoundHeight * fillFactor;
                                        }
                                        else
                                        {
                                            textWeights.Add(stopRgb, textRange2.BoundWidth * textRange2.BoundHeight * fillFactor);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        // The text outline is checked separately from the fill, so one run can add
                        // both a fill color and an outline color.
                        if (textRange2.Font.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            int outlineRgb = PowerPointHelpers.ResolveCoreColorRgb(textRange2.Font.Line.ForeColor);
                            if (textWeights.ContainsKey(outlineRgb))
                            {
                                textWeights[outlineRgb] += textRange2.BoundWidth * textRange2.BoundHeight * lineFactor + textRange2.Font.Line.Weight * 0.0001f;
                            }
                            else
                            {
                                textWeights.Add(outlineRgb, textRange2.BoundWidth * textRange2.BoundHeight * lineFactor + textRange2.Font.Line.Weight * 0.0001f);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rewrites each visible scheme color on the shape, its container children and its text
        /// runs as the RGB value it currently resolves to, turning theme references into literal
        /// colors. Containers are walked as in the weight pass. Each color is resolved before its
        /// Type is tested, and colors that are not scheme colors are left as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertSchemeColorsToRgb(Microsoft.Office.Interop.PowerPoint.Shape shape, Dictionary<int, float> fillColors, Dictionary<int, float> lineColors, Dictionary<int, float> textColors, bool isNested = false)
        {
            if (!isNested)
            {
                MsoShapeType msoShapeType = shape.Type;
                if (msoShapeType == MsoShapeType.msoGroup)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
                    {
                        this.ConvertSchemeColorsToRgb(groupItem, fillColors, lineColors, textColors, false);
                    }
                }
                else if (msoShapeType == MsoShapeType.msoTable)
                {
                    for (int column = 1; column <= shape.Table.Columns.Count; column++)
                    {
                        for (int row = 1; row <= shape.Table.Rows.Count; row++)
                        {
                            this.ConvertSchemeColorsToRgb(shape.Table.Cell(row, column).Shape, fillColors, lineColors, textColors, true);
                        }
                    }
                }
                else if (msoShapeType == MsoShapeType.msoChart)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape chartShape in shape.Chart.Shapes)
                    {
                        this.ConvertSchemeColorsToRgb(chartShape, fillColors, lineColors, textColors, true);
                    }
                }
            }
            try
            {
                if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        int fillRgb = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                        // Only scheme colors are rewritten; writing back the resolved RGB keeps
                        // the visible color while replacing the theme reference with a literal
                        // value.
                        if (shape.Fill.ForeColor.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                        {
                            shape.Fill.ForeColor.RGB = fillRgb;
                        }
                    }
                    else if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
                    {
                        // Gradient stops use the same appVersion gate as the weight pass; each
                        // scheme stop is rewritten on its own, and a stop that fails is skipped.
                        foreach (GradientStop gradientStop in shape.Fill.GradientStops)
                        {
                            try
                            {
                                int stopRgb = PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color);
                                if (gradientStop.Color.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                                {
                                    gradientStop.Color.RGB = stopRgb;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                // Outlines are rewritten only when visible, so a hidden outline keeps its scheme
                // color.
                if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    int lineRgb = PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
                    if (shape.Line.ForeColor.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                    {
                        shape.Line.ForeColor.RGB = lineRgb;
                    }
                }
            }
            catch
            {
            }
            try
            {
                // Runs are converted even when their text is blank, unlike the weight pass, which
                // skips whitespace-only runs.
                List<Microsoft.Office.Core.TextRange2> textRange2s = ShapeArranger.GetInstance().GetRunsOfShape(shape);
                foreach (Microsoft.Office.Core.TextRange2 textRange2 in textRange2s)
                {
                    if (textRange2.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        if (textRange2.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                        {
                            int textRgb = PowerPointHelpers.ResolveCoreColorRgb(textRange2.Font.Fill.ForeColor);
                            if (textRange2.Font.Fill.ForeColor.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                            {
                                textRange2.Font.Fill.ForeColor.RGB = textRgb;
                            }
                        }
                        else if (textRange2.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            foreach (GradientStop gradientStop1 in textRange2.Font.Fill.GradientStops)
                            {
                                try
                                {
                                    int stopRgb = PowerPointHelpers.ResolveCoreColorRgb(gradientStop1.Color);
                                    if (gradientStop1.Color.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                                    {
                                        gradientStop1.Color.RGB = stopRgb;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // These continue statements move to the next run when the outline is hidden or
                    // is not a scheme color; by then the run's fill has already been handled.
                    if (textRange2.Font.Line.Visible != Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        continue;
                    }
                    int outlineRgb = PowerPointHelpers.ResolveCoreColorRgb(textRange2.Font.Line.ForeColor);
                    if (textRange2.Font.Line.ForeColor.Type != Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                    {
                        continue;
                    }
                    textRange2.Font.Line.ForeColor.RGB = outlineRgb;
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// Appends each RGB value not yet present to the matching list: shape fills to fillColors,
		/// shape outlines to lineColors and text fills to textColors. Colors keep the order in
		/// which they are first met. The lists are shared across the recursion and across calls, so
		/// colors from many shapes merge into one distinct set. Text outlines are not collected
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectDistinctColors(Microsoft.Office.Interop.PowerPoint.Shape shape, List<int> textColors, List<int> fillColors, List<int> lineColors, bool isNested = false)
        {
            try
            {
                ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
            }
            catch
            {
            }
            // Table cells and chart shapes are recursed with isNested false, so each one's own
            // Type is checked again before its colors are read.
            if (!isNested)
            {
                MsoShapeType msoShapeType = shape.Type;
                if (msoShapeType == MsoShapeType.msoGroup)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in shape.GroupItems)
                    {
                        this.CollectDistinctColors(groupItem, textColors, fillColors, lineColors, false);
                    }
                }
                else if (msoShapeType == MsoShapeType.msoTable)
                {
                    for (int column = 1; column <= shape.Table.Columns.Count; column++)
                    {
                        for (int row = 1; row <= shape.Table.Rows.Count; row++)
                        {
                            this.CollectDistinctColors(shape.Table.Cell(row, column).Shape, textColors, fillColors, lineColors, false);
                        }
                    }
                }
                else if (msoShapeType == MsoShapeType.msoChart)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape chartShape in shape.Chart.Shapes)
                    {
                        this.CollectDistinctColors(chartShape, textColors, fillColors, lineColors, false);
                    }
                }
            }
            try
            {
                if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        // A FindIndex result of -1 means the color is absent, which keeps the list
                        // free of duplicates; solid fills are compared by their raw RGB property,
                        // not by a resolved value.
                        if (fillColors.FindIndex((int color) => color == shape.Fill.ForeColor.RGB) == -1)
                        {
                            fillColors.Add(shape.Fill.ForeColor.RGB);
                        }
                    }
                    else if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient && (int)AnimationStore.CurrentAnimation.appVersion >= 2)
                    {
                        foreach (GradientStop gradientStop in shape.Fill.GradientStops)
                        {
                            try
                            {
                                // Gradient stop colors go through ResolveCoreColorRgb both for the
                                // test and for the value added.
                                if (fillColors.FindIndex((int color) => color == PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color)) == -1)
                                {
                                    fillColors.Add(PowerPointHelpers.ResolveCoreColorRgb(gradientStop.Color));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                // The visibility test comes first and && short-circuits, so a hidden outline's
                // color is never read or added.
                if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && lineColors.FindIndex((int color) => color == shape.Line.ForeColor.RGB) == -1)
                {
                    lineColors.Add(shape.Line.ForeColor.RGB);
                }
            }
            catch
            {
            }
            try
            {
                List<Microsoft.Office.Core.TextRange2> textRange2s = ShapeArranger.GetInstance().GetRunsOfShape(shape);
                foreach (Microsoft.Office.Core.TextRange2 textRange2 in textRange2s)
                {
                    // range and stop are copies taken in each iteration for the FindIndex lambdas,
                    // which run at once inside that iteration.
                    Microsoft.Office.Core.TextRange2 range = textRange2;
                    // Text fills are recorded without checking fill visibility or blank text, so
                    // hidden or empty runs can still add colors.
                    if (range.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        if (textColors.FindIndex((int color) => color == range.Font.Fill.ForeColor.RGB) == -1)
                        {
                            textColors.Add(range.Font.Fill.ForeColor.RGB);
                        }
                    }
                    else if (range.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        foreach (GradientStop gradientStop in range.Font.Fill.GradientStops)
                        {
                            try
                            {
                                GradientStop stop = gradientStop;
                                if (textColors.FindIndex((int color) => color == PowerPointHelpers.ResolveCoreColorRgb(stop.Color)) == -1)
                                {
                                    textColors.Add(PowerPointHelpers.ResolveCoreColorRgb(stop.Color));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// Chooses the source of colors from the current selection. With shapes selected, each
		/// shape in the selected range goes to CollectShapeColors; with slides selected,
		/// CollectSlideColors runs once; otherwise CopyColorMapToClipboard receives the list and
		/// mode. The shape test is made first, so it wins whenever it holds, and colors and mode
		/// are passed unchanged to whichever branch runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSelectedShapes(List<int> colors, int mode)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    this.CollectShapeColors(colors, shape, mode, false);
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                this.CollectSlideColors(colors, mode);
            }
            else
            {
                this.CopyColorMapToClipboard(colors, mode);
            }
        }

		/// <summary>
		/// Maps a zero-based palette index to an Office theme color slot. Indices 0 to 3 give
		/// Text1, Background1, Text2 and Background2 when useTextBackground is true, and Dark1,
		/// Light1, Dark2 and Light2 when it is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private MsoThemeColorIndex ToThemeColorIndex(int index, bool useTextBackground = true)
        {
            switch (index)
            {
                case 0:
                    {
                        if (useTextBackground)
                        {
                            return MsoThemeColorIndex.msoThemeColorText1;
                        }
                        return MsoThemeColorIndex.msoThemeColorDark1;
                    }
                case 1:
                    {
                        if (useTextBackground)
                        {
                            return MsoThemeColorIndex.msoThemeColorBackground1;
                        }
                        return MsoThemeColorIndex.msoThemeColorLight1;
                    }
                case 2:
                    {
                        if (useTextBackground)
                        {
                            return MsoThemeColorIndex.msoThemeColorText2;
                        }
                        return MsoThemeColorIndex.msoThemeColorDark2;
                    }
                case 3:
                    {
                        if (useTextBackground)
                        {
                            return MsoThemeColorIndex.msoThemeColorBackground2;
                        }
                        return MsoThemeColorIndex.msoThemeColorLight2;
                    }
            }
            // Every other index is cast as index + 1 with no range check: 4 gives
            // msoThemeColorAccent1 (5), 9 gives Accent6 (10), and 10 and 11 give the two hyperlink
            // slots, while larger or negative indices yield whatever enum value index + 1 happens
            // to be.
            return (MsoThemeColorIndex)(index + 1);
        }
    }
}
