/*
 * Handlers of the animation form that change the active presentation through PowerPointHelpers.
 * The bullets handler reads a selected table: column 1 gives the row labels, the header row gives
 * the step titles, and the other cells give the values. It draws one horizontal bar per row on a
 * new blank slide, adds a text box per value, and builds a main-sequence animation that reveals
 * one column per click, passing later columns to AddShapeAnimations. The layer handler either
 * renames and retags the selected shapes (Alt held) or writes notes text and tags every shape on
 * slides, master and layouts. The other two handlers rename selected shapes from their text, and
 * empty one custom layout before applying it to every slide.
 */
using PowerPointTools2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using RemoteConfig;
using Resources3;
using ShapeArrangement;
using Layout;
using Conversion;
using App.Common;
using Editing;

namespace SlideTools

{
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class AnimationForm : TitleBarForm, IItemEditor
    {
        //Start BarGraph
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBulletsClick(object sender, EventArgs e)
        {
            // These defaults apply unless the search box holds "n" or "n,size". The integer is
            // passed into the value-label format, and the optional float sets the value-label font
            // size. For example "2,12" gives 2 and 12f, and "abc" keeps 5 and 10f. If the first
            // part fails to parse, the second part is ignored even when it is valid.
            int iPeceLen = 5;
            float pedefaultSize = 10f;
            if (!String.IsNullOrEmpty(this.searchBox.Text))
            {
                string[] splite = this.searchBox.Text.Split(',');
                int gPgLen = 0;
                float yaxisDefaultSize = 0f;
                if (splite.Length >= 0 && int.TryParse(splite[0], out gPgLen))
                {
                    iPeceLen = gPgLen;
                    if (splite.Length > 1 && float.TryParse(splite[1], out yaxisDefaultSize))
                    {
                        pedefaultSize = yaxisDefaultSize;
                    }
                }
                

            }
            // The selected slide collection is 1-based, so [1] is the first selected slide. The
            // chart goes on a new blank slide inserted right after it, and exampleSlide is
            // reassigned to that new slide.
            PowerPoint.Slide exampleSlide = PowerPointHelpers.GetSelectedSlides()[1];
            // 現在のスライドの⾏き先にスライドを追加
            exampleSlide = PowerPointHelpers.GetActivePresentation().Slides.Add(exampleSlide.SlideIndex+1, PowerPoint.PpSlideLayout.ppLayoutBlank);
            

            // There is one ShapeGroup per chart row. Label is the row name, Offsets holds one
            // value per data column in column order, and the shape fields are filled in during
            // layout.
            List<ShapeGroup> barDataList = new List<ShapeGroup>();

            int row = 0;
            int col = 0;
            List<string> chartcol = new List<string>();
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                // Only the first selected shape is read, and only when it is a table. Row 1 is
                // treated as the header and column 1 as the labels.
                PowerPoint.Shape tableShape = PowerPointHelpers.GetSelectedShapeRange()[1];
                if (tableShape.Type == Office.MsoShapeType.msoTable)
                {
                    row = tableShape.Table.Rows.Count;
                    col = tableShape.Table.Columns.Count;
                   
                    for (int c = 1; c <= col; c++)
                    {
                        // Column 1 creates the groups, so it must be visited before the value
                        // columns, which index those groups by r-2.
                        if ( c == 1)
                        {
                            for (int r = 2; r <= row; r++)
                            {
                                //the bar grpah name
                                

                                barDataList.Add(new ShapeGroup() { Label = tableShape.Table.Cell(r, c).Shape.TextFrame2.TextRange.Text });
                                


                            }
                        }
                        else
                        {
                           for (int r = 2; r <= row; r++)
                           {
                               // the bar grpah value
                                float value;
                                // Cells that don't parse count as 0, and any value within 0.001 of
                                // zero is then stored as 1, so no stored value is zero. For
                                // example, an empty cell becomes 1.
                                if (!float.TryParse(tableShape.Table.Cell(r, c).Shape.TextFrame2.TextRange.Text, out value)) value = 0f;









                               if (GeometryHelper.FloatApproxEqual(value, 0.0f, 0.001f))
                               {
                                   value = 1;
                               }
                                barDataList[r-2].Offsets.Add(value);

                            }


                        }
                        


                    }
                    // The header cells of the value columns become the per-step titles, one per
                    // value in each row.
                    for (int c = 2; c <= col; c++)
                    {
                        chartcol.Add(tableShape.Table.Cell(1, c).Shape.TextFrame2.TextRange.Text);
                    }
                }
                 
            }

            // Without a table, or with a table that has only a header row, three sample rows of
            // eight values each are used and there are no step titles.
            if (barDataList.Count == 0)
            {
                barDataList = new List<ShapeGroup>()
                {
                    new ShapeGroup() { Label=StringTable.GetString2(201356),  Offsets=new List<float>(){ 10, 13, 24, 69,99,36,78,43,  } },
                    new ShapeGroup() { Label=StringTable.GetString2(201366),  Offsets=new List<float>(){ 6, 10, 23, 59,69,66,88,93,  } },
                    new ShapeGroup() { Label=StringTable.GetString2(201376),  Offsets=new List<float>(){12, 11, 23, 79,99,45,66,27,  } },
                };
            }
            // Bars start at a quarter of the slide width, and a bar with the chart's largest value
            // is half the slide width long. Row labels are drawn to the left of the bars.
            var graphSize = PowerPointHelpers.GetSlideSize();
            float width = graphSize.Width / 2;
            float maxScaleLength = graphSize.Width / 4;


            float ySpaceInFrame = 20;
            float start_Y = ySpaceInFrame;
            // The row height is chosen so that n bars, n-1 gaps, and a top and bottom margin of
            // start_Y together fill the slide height.
            float barHeight = (graphSize.Height - ySpaceInFrame * (barDataList.Count - 1) - 2 * start_Y) / barDataList.Count;
            float defaultMaxBarHeight = 40;
            




            // Adjusts until the row height lies between 0 and 40. A height over 40 is clamped and
            // the block is centred vertically: a height of 540 with 3 rows gives 153.3, clamped to
            // 40 with start_Y = (540-120-40)/2 = 190. A negative height shrinks the gap to an
            // eighth and uses a 60 margin: with 30 rows, (540-580-40)/30 < 0, then a gap of 2.5
            // gives (540-72.5-120)/30 ≈ 11.6.
            while (start_Y >=0&&(barHeight<0|| barHeight > defaultMaxBarHeight))
            {
                if (barHeight > defaultMaxBarHeight)
                {
                    barHeight = defaultMaxBarHeight;
                    start_Y = (graphSize.Height - barHeight * barDataList.Count - ySpaceInFrame * (barDataList.Count-1))/2;
                    break; 
                }
                else { 
                    ySpaceInFrame = ySpaceInFrame / 8;
                    start_Y = 60;
                   barHeight = (graphSize.Height - ySpaceInFrame * (barDataList.Count - 1) - 2 * start_Y) / barDataList.Count;
                }
            }
            // This is the largest value across all rows and columns, and it scales every bar and
            // every label position. Max throws on a group that holds no values.
            float maxValueInChart = 0;
            foreach (var barData in barDataList)
            {
                float maxValeu = barData.Offsets.Max();
                if (maxValueInChart < maxValeu)
                {
                    maxValueInChart = maxValeu;

                }
                
            }

          

            // Rows are ranked by their first-column value, largest first, so the top slot holds
            // the leader of the first step. Order records that rank.
            barDataList = barDataList.OrderByDescending(x => x.Offsets[0]).ToList();

            // 为排序完的barDataList设置rank
            int i = 0;
            foreach (var barData in barDataList)
            {
                barData.Order = i++;
            }


            i = 0; // 重置i以便下次使用
            // mapTore maps each rank slot to the vertical centre of its bar. For example, with
            // start_Y 190, height 40 and gap 20, slot 1 is centred at 190+60+20 = 270.
            // AddShapeAnimations receives this map for the later steps.
            Dictionary<int, float> mapTore = new Dictionary<int, float>();

            foreach (var barData in barDataList)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // Bar length comes from the first-column value: 50 out of a maximum of 100 on a
                // 960-wide slide gives 240. It is at least 1 point so the rectangle stays visible.
                float height = barData.Offsets[0] / maxValueInChart * width;
                if (height < 1f) height = 1;
                // 创建柱形图形状
                PowerPoint.Shape aShape = exampleSlide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, maxScaleLength, start_Y + i * (barHeight + ySpaceInFrame), height, barHeight);


                // 设置柱形图形状的填充样式
                aShape.Fill.Visible = Office.MsoTriState.msoTrue;
                // Each bar gets a solid random colour and no outline.
                aShape.Fill.Solid();
                aShape.Fill.ForeColor.RGB = ColorMatcher.RandomBgrHex(); // 设置颜色
                aShape.Line.Visible = Office.MsoTriState.msoFalse;

                

                // FirstShape holds the bar and SecondShape holds the row label.
                barData.FirstShape = aShape;

                // 创建文本框
                PowerPoint.Shape textShape = exampleSlide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, maxScaleLength - 130, start_Y + i * (barHeight + ySpaceInFrame), 100, barHeight);
                // The label box starts 130 points left of the bar with a width of 100. It is
                // right-aligned and sized to fit its text.
                textShape.TextFrame2.TextRange.Text = barData.Label;
                textShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignRight;
                textShape.TextFrame2.MarginTop = 0;
                textShape.TextFrame2.MarginBottom = 0;
                textShape.TextFrame2.TextRange.Font.Size = 10;
                textShape.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;

                barData.SecondShape = textShape;



                // One label is made per value, placed at the x where a bar for that value would
                // end, on this bar's row. Shapes therefore lines up index for index with Offsets,
                // which the animation loop relies on.
                foreach (var value in barData.Offsets)
                {
                    var left = value;
                    PowerPoint.Shape valueTextBoxShape = exampleSlide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, aShape.Left + left / maxValueInChart * width, aShape.Top, 100, barHeight);
                    // The string-table format takes iPeceLen as its argument. When iPeceLen is 0,
                    // the value's default ToString is used instead.
                    var mode = string.Format(StringTable.GetString2(201386), iPeceLen);
                    if (iPeceLen != 0)
                    {
                        valueTextBoxShape.TextFrame2.TextRange.Text = left.ToString(mode);
                    }
                    else
                    {
                        valueTextBoxShape.TextFrame2.TextRange.Text = left.ToString();
                    }
                    valueTextBoxShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignLeft;
                    valueTextBoxShape.TextFrame2.MarginTop = 0;
                    valueTextBoxShape.TextFrame2.MarginBottom = 0;
                    valueTextBoxShape.TextFrame2.TextRange.Font.Size = pedefaultSize;
                    valueTextBoxShape.TextFrame2.TextRange.Font.Name = StringTable.GetString2(65752);

                    valueTextBoxShape.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;

                    barData.Shapes.Add(valueTextBoxShape);

                }

                // 添加到Dictionary中
                mapTore.Add(i, aShape.Top + aShape.Height / 2);


                i++;
            }

            //set X axis label
            var xAxisLabels = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // All step titles share one spot, centred above the bars in the top margin (top
            // start_Y/2, height start_Y). They overlap, and the animation shows one at a time.
            foreach (var xAxisLabel in chartcol)
            {
                // Create a new text box shape for the x-axis label
                var xAxisLabelShape = exampleSlide.Shapes.AddTextbox(
                    Office.MsoTextOrientation.msoTextOrientationHorizontal,
                    graphSize.Width / 2 - 200,
                    start_Y / 2,
                    400,
                    start_Y
                );

                // Set the text of the x-axis label
                xAxisLabelShape.TextFrame2.TextRange.Text = xAxisLabel;
                xAxisLabelShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
                xAxisLabelShape.TextFrame2.MarginTop = 0;
                xAxisLabelShape.TextFrame2.MarginBottom = 0;
                xAxisLabelShape.TextFrame2.TextRange.Font.Size = 16f;
                xAxisLabelShape.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;

                // Add the text box shape to the list
                xAxisLabels.Add(xAxisLabelShape);

            }
            //header  animation
            int count = barDataList[0].Offsets.Count;
            // Step count comes from the top-ranked row's values. Each step l indexes xAxisLabels
            // and every row's Shapes.
            PowerPoint.Effect effect;
            for (int l = 0; l < count; l++)
            {
                if (xAxisLabels.Count > 0)
                {
                    // The step 0 title appears together with the previous item. Each later title
                    // fades in on click while the previous title fades out with it, so one click
                    // swaps the titles.
                    if (l == 0)
                    {
                        // The effect is added as a click effect and then switched to start with
                        // the previous item, so the first title needs no click.
                        effect = exampleSlide.TimeLine.MainSequence.AddEffect(xAxisLabels[l], PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        effect.Timing.Duration = 1f;
                    }
                    else
                    {
                        //出场动画
                        var lastEffect = exampleSlide.TimeLine.MainSequence.AddEffect(xAxisLabels[l], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        lastEffect.Timing.Duration = 1f;
                        lastEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                        //前幕消失动画
                        lastEffect = exampleSlide.TimeLine.MainSequence.AddEffect(xAxisLabels[l - 1], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        lastEffect.Exit = Office.MsoTriState.msoTrue;
                        lastEffect.Timing.Duration = 1f;
                        lastEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                    }
                }


                //Value label animation
                if (l == 0)
                {
                    //set x animation at firt
                    foreach (var currentEffect in barDataList)
                    {
                        

                        // At step 0, every row's first value label fades in together with the
                        // previous item, over 0.8 s after a 0.2 s delay. The row is also tagged
                        // from the string table.
                        effect = exampleSlide.TimeLine.MainSequence.AddEffect(currentEffect.Shapes[l], PowerPoint.MsoAnimEffect.msoAnimEffectFade, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        effect.Timing.Duration = 0.8f;
                        effect.Timing.TriggerDelayTime = 0.2f;
                        currentEffect.Tag = StringTable.GetString2(69308);

                    }
                }
                else
                {
                    //prepare animation
                    var aValueForSort = barDataList.ToDictionary(j => j, j => j.Offsets[l]);

                    // Rows are re-sorted by their value in column l, largest first, and passed on
                    // with the slot centres. The last argument tells AddShapeAnimations whether
                    // step titles exist.
                    var anotherSortedBarList = aValueForSort.OrderByDescending(j => j.Value).ToDictionary(j => j.Key, j => j.Value);


                    //creat animation
                    AddShapeAnimations(exampleSlide, graphSize, anotherSortedBarList, maxValueInChart, width, l, mapTore, xAxisLabels.Count >0);
                }


            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerUpClick(object sender, EventArgs e)
        {
            // Holding Ctrl makes enabled false. When enabled is true, the handler clears
            // alternative text, tags and notes; when false, it writes marker text instead.
            var enabled = !PowerPointHelpers.IsControlPressed();
            var presentation = PowerPointHelpers.GetActivePresentation();

            // With Alt held, only the selected shapes are changed, and the method returns without
            // touching slides, master or layouts.
            if (PowerPointHelpers.IsAltPressed())
            {
                var shapes = PowerPointHelpers.GetShapesOfSelection();
                if (shapes == null) return;
                var buttonText = searchBox.Text;

                var altPurpose = enabled ? "" : StringTable.GetString2(201398) + SettingsLoader.GetHeaderLabel();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    // Search-box text is joined to the shape name with a separator from the string
                    // table: before the name with Shift held, after it otherwise. Empty text
                    // leaves names unchanged.
                    if (!String.IsNullOrEmpty(buttonText))
                    {
                        if (PowerPointHelpers.IsShiftPressed())
                        {
                            shape.Name = $"{buttonText}{StringTable.GetString2(56450)}{shape.Name}";
                        }
                        else
                        {
                            shape.Name = $"{shape.Name}{StringTable.GetString2(56450)}{buttonText}";
                        }
                    }

                    // Exceptions from setting AlternativeText are swallowed so the loop moves on
                    // to the next shape.
                    try
                    {
                        shape.AlternativeText = altPurpose;
                    }
                    catch { }


                    // Tags are cleared only when enabled is true.
                    if (enabled)
                    {
                        PowerPointHelpers.ClearShapeTags(shape);
                    }
                }
                return;
            }


            if (presentation != null)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in
                    presentation.Slides)
                {
                    // Placeholder 2 of each notes page is overwritten. It is cleared when enabled
                    // is true; otherwise it gets the marker text, appended after any existing
                    // notes with a separator.
                    var altOpenName = StringTable.GetString2(201412);
                    if (!enabled && !String.IsNullOrEmpty(slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text))
                    {
                        altOpenName = $"{slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text}{StringTable.GetString2(56770)}{altOpenName}";
                    }
                    slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text =
                        enabled ? "" : altOpenName;

                    // Each shape on every slide, the slide master and every custom layout gets the
                    // same tag and name marker, whatever the value of enabled.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(201506),
                            StringTable.GetString2(201524));
                        ShapeArranger.TagShapeName(shape, -1,
                            StringTable.GetString2(201578));
                    }
                }

                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in presentation.SlideMaster.Shapes)
                {
                    PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(201506),
                        StringTable.GetString2(201524));
                    ShapeArranger.TagShapeName(shape, -1,
                        StringTable.GetString2(201578));
                }


                foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout in presentation.SlideMaster.CustomLayouts)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in customLayout.Shapes)
                    {
                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(201506),
                            StringTable.GetString2(201524));
                        ShapeArranger.TagShapeName(shape, -1,
                            StringTable.GetString2(201578));
                    }
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenameShapesByText_Click(object sender, EventArgs e)
        {
            var shapes = PowerPointHelpers.GetSelectedShapeList();
            if (shapes != null && shapes.Count > 0)
            {
                foreach (var shape in shapes)
                {
                    // Only shapes with editable text are renamed, using their full text formatted
                    // into a template; other shapes keep their names.
                    if (ShapeArranger.GetInstance().HasEditableText(shape))
                    {
                        shape.Name = string.Format(StringTable.GetString2(201600), shape.TextFrame2.TextRange.Text);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeleteClick(object sender, EventArgs e)
        {
            var presentation = PowerPointHelpers.GetActivePresentation();
            Microsoft.Office.Interop.PowerPoint.CustomLayout layout404 = null;
            List<Microsoft.Office.Interop.PowerPoint.CustomLayout> layouts = new List<Microsoft.Office.Interop.PowerPoint.CustomLayout>();
            // Picks the first custom layout whose name equals one string-table name, or whose
            // lowercased name equals another. layouts collects the layouts scanned, so with no
            // match it holds all of them and the first one is used.
            foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout in presentation.SlideMaster.CustomLayouts)
            {
                layouts.Add(customLayout);
                if (customLayout.Name==StringTable.GetString2(201614)||customLayout.Name.ToLower()==StringTable.GetString2(201622))
                {
                    layout404 = customLayout;
                    break;
                }
            }
            if (layout404==null)
            {
                layout404 = layouts[0];
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapesToDelete = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Shapes are copied to a list first so that deleting them does not change the
            // collection being enumerated.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in layout404.Shapes)
            {
                shapesToDelete.Add(shape);
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapesToDelete)
            {
                shape.Delete();
            }
            // Every slide is then switched to the emptied layout.
            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in presentation.Slides)
            {
                slide.CustomLayout = layout404;
            }
        }
    }
}
