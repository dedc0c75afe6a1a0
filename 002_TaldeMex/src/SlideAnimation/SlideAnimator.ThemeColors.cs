/*
 * Recolours, re-themes and decorates PowerPoint layouts, slides and selected shapes through the
 * Office interop object model, with colours moved around as BGR-packed ints via ColorMatcher.
 * RecolorLayoutShapes and InsertLayoutPicture both act on layout shapes that carry the same
 * string-table tag. InsertLayoutPicture can create a tagged cover rectangle, and a later
 * RecolorLayoutShapes call then refills it. ApplyThemePalette splits a colour list into dark,
 * light and accent lists and passes them to SetThemeColors, which writes them into a theme colour
 * scheme. ProcessSlides opens an undo entry and hands off to ProcessSlidesWithFallback, which
 * tries a copy-based insertion first and a file-based one second.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
namespace SlideAnimation
{
    using Point = System.Drawing.Point;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Refills every tagged shape on every custom layout of the active presentation's slide
        /// master. The fill is either solid, taken from the first gradientStops entry, or a
        /// gradient applied through ShapeArranger.ApplyGradientFill. In each list, element 0 is a
        /// BGR colour stored as a float; on the solid path, element 1 is an opacity. Null or empty
        /// input returns S_OK without opening an undo entry. Any exception in the loops is
        /// swallowed, and the call still returns S_OK.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::SyvoMex.HRESULT RecolorLayoutShapes(global::System.Collections.Generic.Dictionary<float, global::System.Collections.Generic.List<float>> gradientStops = null, bool useSolidFill = true, int angleMode = 0, bool keepOriginalColors = false)
        {
            global::SyvoMex.HRESULT result;
            if (gradientStops == null || gradientStops.Count == 0)
            {
                result = global::SyvoMex.HRESULT.S_OK;
            }
            else
            {
                global::PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                try
                {
                    global::Microsoft.Office.Interop.PowerPoint.Presentation presentation = global::PowerPointTools2.PowerPointHelpers.GetActivePresentation();
                    foreach (global::Microsoft.Office.Interop.PowerPoint.CustomLayout customLayout in presentation.SlideMaster.CustomLayouts)
                    {
                        // Both values reset for each layout, so near-white state and accumulated
                        // rotation never carry from one layout to the next. angle starts at the
                        // numeric value of angleMode itself, not at zero.
                        bool isNearWhite = false;
                        float angle = angleMode;
                        List<float> explicitAngles = new List<float>();
                        // The -2 entry stays in gradientStops, so it is still enumerated along
                        // with the real stops wherever the whole dictionary is walked or passed
                        // on.
                        if (gradientStops.ContainsKey(-2f))
                        {
                            explicitAngles = gradientStops[-2f];
                        }
                        int angleIndex = 0;
                        foreach (global::Microsoft.Office.Interop.PowerPoint.Shape shape in customLayout.Shapes)
                        {
                            if (global::PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, global::Resources3.StringTable.GetString2(62742)))
                            {
                                // The solid path is forced for the APP_WPS application type even
                                // when useSolidFill is false; every other case takes the gradient
                                // path.
                                if (useSolidFill || global::App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == global::SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                                {
                                    if (gradientStops.Count > 0)
                                    {
                                        // ElementAt(0) is the first entry in the dictionary's
                                        // enumeration order, not the entry with the smallest key.
                                        KeyValuePair<float, List<float>> keyValuePair = gradientStops.ElementAt(0);
                                        if (keyValuePair.Value.Count > 0)
                                        {
                                            // -1 means that no colour was kept. Only solid and
                                            // gradient fills yield one: the fore colour, or the
                                            // first gradient stop, because Office gradient stops
                                            // are 1-based. The colour is read before Solid()
                                            // because converting the fill discards the gradient
                                            // being read.
                                            int keptColor = -1;
                                            if (keepOriginalColors)
                                            {
                                                if (shape.Fill.Type == global::Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                                {
                                                    keptColor = global::PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                                                }
                                                else
                                                {
                                                    if (shape.Fill.Type == global::Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                                    {
                                                        keptColor = global::PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shape.Fill.GradientStops[1].Color);
                                                    }
                                                }
                                            }
                                            shape.Fill.Solid();
                                            // Office RGB values are BGR-packed ints. The first
                                            // stop's colour is stored as a float and truncated
                                            // back to int here. A colour kept from the shape
                                            // (keptColor) overrides it.
                                            shape.Fill.ForeColor.RGB = (keptColor == -1) ? (int)gradientStops.ElementAt(0).Value[0] : keptColor;
                                            Color color = global::Conversion.ColorMatcher.FromBgrHex(shape.Fill.ForeColor.RGB);
                                            // Near-white needs every channel above 245.
                                            // RGB(250,250,250) counts, while RGB(250,250,240) does
                                            // not, because blue fails.
                                            isNearWhite = (color.R > 245 && color.G > 245 && color.B > 245);
                                            // This branch is the case where the solid path was
                                            // forced only by APP_WPS. It gets a fixed 50%
                                            // transparency instead of the stop's opacity.
                                            if (!useSolidFill && global::App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == global::SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                                            {
                                                shape.Fill.Transparency = 0.5f;
                                            }
                                            else
                                            {
                                                KeyValuePair<float, List<float>> keyValuePair2 = gradientStops.ElementAt(0);
                                                // Transparency is 1 minus the stored opacity. An
                                                // opacity of 0.8 gives 0.2 transparency. A list with
                                                // no second element falls back to 0.5.
                                                if (keyValuePair2.Value.Count > 1)
                                                {
                                                    shape.Fill.Transparency = 1f - gradientStops.ElementAt(0).Value[1];
                                                }
                                                else
                                                {
                                                    shape.Fill.Transparency = 0.5f;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    float nextAngle = angle;
                                    // A list stored under key -2 supplies explicit angles; angleIndex
                                    // stays 0 in this loop, so only its first entry is read.
                                    // Without that list, angleMode picks the angle.
                                    if (explicitAngles.Count > angleIndex)
                                    {
                                        nextAngle = explicitAngles[angleIndex];
                                    }
                                    else
                                    {
                                        // Mode 1 passes the value -2 through as the angle. Modes
                                        // 2, 3 and 4 rotate the previous angle by 45, 90 or 180
                                        // modulo 360. Any other mode leaves the angle unchanged.
                                        // For angleMode 3, successive tagged shapes get 93, 183,
                                        // 273 and then 3.
                                        if (angleMode == 1)
                                        {
                                            nextAngle = -2f;
                                        }
                                        else
                                        {
                                            if (angleMode == 2)
                                            {
                                                nextAngle = (angle + 45f) % 360f;
                                            }
                                            else
                                            {
                                                if (angleMode == 3)
                                                {
                                                    nextAngle = (angle + 90f) % 360f;
                                                }
                                                else
                                                {
                                                    if (angleMode == 4)
                                                    {
                                                        nextAngle = (angle + 180f) % 360f;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The new angle becomes the base for the next tagged gradient
                                    // shape in the same layout, so rotations accumulate shape by
                                    // shape.
                                    angle = nextAngle;
                                    int keptColor = -1;
                                    if (keepOriginalColors)
                                    {
                                        if (shape.Fill.Type == global::Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                        {
                                            keptColor = global::PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                                            // Element 0 of every list in the caller's dictionary
                                            // is overwritten, including the -2 angle list when
                                            // present. Later shapes, later layouts and the caller
                                            // therefore all see the kept colour.
                                            foreach (KeyValuePair<float, List<float>> keyValuePair3 in gradientStops)
                                            {
                                                gradientStops[keyValuePair3.Key][0] = (float)keptColor;
                                            }
                                        }
                                        else
                                        {
                                            if (shape.Fill.Type == global::Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                            {
                                                // Stop i+1 of the shape (1-based) is copied into
                                                // entry i, for as many entries as the shape has
                                                // stops. With three entries and a two-stop shape,
                                                // entries 0 and 1 are replaced and entry 2 keeps its
                                                // earlier colour.
                                                for (int i = 0; i < gradientStops.Count; i++)
                                                {
                                                    if (i < shape.Fill.GradientStops.Count)
                                                    {
                                                        gradientStops[gradientStops.ElementAt(i).Key][0] = (float)shape.Fill.GradientStops[i + 1].Color.RGB;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // isNearWhite is passed by ref, so the arranger can read and update
                                    // the near-white state. An angle of exactly 360 is signalled
                                    // separately.
                                    global::ShapeArrangement.ShapeArranger.GetInstance().ApplyGradientFill(shape, gradientStops, ref isNearWhite, angle, angle == 360f);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                // S_OK is also reached after an exception has been swallowed, so callers cannot
                // tell a partial recolour from a full one.
                result = global::SyvoMex.HRESULT.S_OK;
            }
            return result;
        }

        /// <summary>
        /// Puts a picture on the custom layout of the first selected slide. The picture goes
        /// directly above the last full-slide layout shape and directly beneath a tagged,
        /// semi-transparent cover rectangle. A missing file returns S_FAILED. Otherwise there is no
        /// try block, so interop exceptions reach the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::SyvoMex.HRESULT InsertLayoutPicture(string picturePath)
        {
            global::SyvoMex.HRESULT result;
            if (!File.Exists(picturePath))
            {
                result = global::SyvoMex.HRESULT.S_FAILED;
            }
            else
            {
                global::PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                // Interop collections are 1-based, so index 1 is the first selected slide.
                global::Microsoft.Office.Interop.PowerPoint.Slide slide = global::PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
                global::Microsoft.Office.Interop.PowerPoint.Shape coverShape = null;
                // The shapes are snapshotted into a list because the loop at 206 deletes shapes,
                // and deleting while enumerating the live Shapes collection would disturb it.
                List<global::Microsoft.Office.Interop.PowerPoint.Shape> layoutShapes = new List<global::Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (global::Microsoft.Office.Interop.PowerPoint.Shape item in slide.CustomLayout.Shapes)
                {
                    layoutShapes.Add(item);
                }
                // With no full-slide shapes, pictureZOrder stays 1 and the picture goes to the
                // back of the layout.
                int pictureZOrder = 1;
                int shapePosition = 1;
                SizeF sizeF = global::PowerPointTools2.PowerPointHelpers.GetSlideSize();
                foreach (global::Microsoft.Office.Interop.PowerPoint.Shape layoutShape in slide.CustomLayout.Shapes)
                {
                    // Shapes within 10 points of the slide's width and height count as full-slide.
                    // pictureZOrder ends one past the 1-based position of the last such shape. Full-slide
                    // shapes at positions 1 and 3 give pictureZOrder = 4.
                    if (layoutShape.Width > sizeF.Width - 10f && layoutShape.Height > sizeF.Height - 10f)
                    {
                        pictureZOrder = shapePosition + 1;
                    }
                    shapePosition++;
                }
                bool createdCover = false;
                foreach (global::Microsoft.Office.Interop.PowerPoint.Shape existingShape in layoutShapes)
                {
                    // A tagged shape that is not a picture becomes the cover; if several exist,
                    // the last one wins. Tagged pictures, such as one this method tagged on an
                    // earlier call, are deleted so only the new picture remains.
                    if (global::PowerPointTools2.PowerPointHelpers.ShapeHasTag(existingShape, global::Resources3.StringTable.GetString2(62742)))
                    {
                        if (existingShape.Type != global::Microsoft.Office.Core.MsoShapeType.msoPicture)
                        {
                            coverShape = existingShape;
                        }
                        else
                        {
                            existingShape.Delete();
                        }
                    }
                }
                // A new cover is a borderless full-slide rectangle with RGB 0 and 50%
                // transparency. It is tagged so that later calls and RecolorLayoutShapes find it.
                if (coverShape == null)
                {
                    coverShape = slide.CustomLayout.Shapes.AddShape(global::Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0f, 0f, sizeF.Width, sizeF.Height);
                    coverShape.Line.Visible = global::Microsoft.Office.Core.MsoTriState.msoFalse;
                    coverShape.Fill.ForeColor.RGB = 0;
                    coverShape.Fill.Transparency = 0.5f;
                    global::PowerPointTools2.PowerPointHelpers.SetShapeTag(coverShape, global::Resources3.StringTable.GetString2(62742), global::Resources3.StringTable.GetString2(57888));
                    createdCover = true;
                }
                RectangleF rectangleF = global::ShapeArrangement.ShapeArranger.GetInstance().GetCroppedImageRect(sizeF, picturePath, true);
                // LinkToFile is false and SaveWithDocument is true, so the image is embedded
                // rather than linked to picturePath.
                global::Microsoft.Office.Interop.PowerPoint.Shape layoutPicture = slide.CustomLayout.Shapes.AddPicture(picturePath, global::Microsoft.Office.Core.MsoTriState.msoFalse, global::Microsoft.Office.Core.MsoTriState.msoTrue, rectangleF.Left, rectangleF.Top, rectangleF.Width, rectangleF.Height);
                int appVersion = (int)global::App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion;
                // Only when appVersion is 2 or higher does ShapeArranger additionally crop and fit
                // the picture to the slide.
                if (appVersion >= 2)
                {
                    global::ShapeArrangement.ShapeArranger.GetInstance().CropToSlideSize(layoutPicture, false);
                    global::ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(layoutPicture, false);
                }
                // The cover is placed one step above the picture, so it sits directly over the
                // picture and tints it.
                global::ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(layoutPicture, pictureZOrder);
                global::ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(coverShape, pictureZOrder + 1);
                // The picture gets two tags with the same value string, one of them the cover tag,
                // which lets the loop at 208 find and delete it on the next call.
                global::PowerPointTools2.PowerPointHelpers.SetShapeTag(layoutPicture, global::Resources3.StringTable.GetString2(62742), global::Resources3.StringTable.GetString2(57888));
                global::PowerPointTools2.PowerPointHelpers.SetShapeTag(layoutPicture, global::Resources3.StringTable.GetString2(80604), global::Resources3.StringTable.GetString2(57888));
                // Text is forced to white only when this call created the cover. This happens on
                // every slide whose layout index matches, and on the layout itself, for shapes
                // with editable text and no visible fill. Shapes whose text is already white are
                // skipped.
                if (createdCover)
                {
                    int whiteRgb = global::Conversion.ColorMatcher.ToBgrHex(Color.White);
                    global::Microsoft.Office.Interop.PowerPoint.Presentation presentation = global::PowerPointTools2.PowerPointHelpers.GetActivePresentation();
                    foreach (global::Microsoft.Office.Interop.PowerPoint.Slide otherSlide in presentation.Slides)
                    {
                        if (otherSlide.CustomLayout.Index == slide.CustomLayout.Index)
                        {
                            foreach (global::Microsoft.Office.Interop.PowerPoint.Shape slideShape in otherSlide.Shapes)
                            {
                                if (global::ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(slideShape) && slideShape.Fill.Visible == global::Microsoft.Office.Core.MsoTriState.msoFalse && slideShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB != whiteRgb)
                                {
                                    slideShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = whiteRgb;
                                }
                            }
                        }
                    }
                    foreach (global::Microsoft.Office.Interop.PowerPoint.Shape layoutShape in slide.CustomLayout.Shapes)
                    {
                        if (global::ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(layoutShape) && layoutShape.Fill.Visible == global::Microsoft.Office.Core.MsoTriState.msoFalse && layoutShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB != whiteRgb)
                        {
                            layoutShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = whiteRgb;
                        }
                    }
                }
                result = global::SyvoMex.HRESULT.S_OK;
            }
            return result;
        }

        /// <summary>
        /// Turns a colour list into a theme palette. With fewer than 8 colours, all of them become
        /// accents and the dark and light lists stay empty, so SetThemeColors leaves the dark and
        /// light slots untouched. With 8 or more, the colours are sorted by MeasureItem and
        /// reversed, so the smallest measure becomes dark and the largest light. The rest become
        /// accents in their original order. Any exception returns S_FAILED.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::SyvoMex.HRESULT ApplyThemePalette(List<Color> colors, bool applyToSelectedSlides = false)
        {
            global::SyvoMex.HRESULT result;
            try
            {
                global::PowerPointTools2.PowerPointHelpers.StartUndoEntry();
                List<Color> lightColors = new List<Color>();
                List<Color> darkColors = new List<Color>();
                List<Color> accentColors = new List<Color>();
                List<global::ColorModels.HslColor> hslColors = new List<global::ColorModels.HslColor>();
                foreach (Color ccc in colors)
                {
                    hslColors.Add(new global::ColorModels.HslColor(ccc));
                }
                if (colors.Count < 8)
                {
                    // The caller's list is used directly as the accent list. It is only read from
                    // here on.
                    accentColors = colors;
                }
                else
                {
                    List<global::ColorModels.HslColor> unsortedColors = hslColors;
                    hslColors = unsortedColors.OrderBy<global::ColorModels.HslColor, double>(MeasureItem).ToList<global::ColorModels.HslColor>();
                    hslColors.Reverse();
                    darkColors.Add(hslColors[hslColors.Count - 1].Color);
                    lightColors.Add(hslColors[0].Color);
                    using (List<Color>.Enumerator enumerator = colors.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Color current = enumerator.Current;
                            // Every colour equal to the chosen light or dark colour is left out of
                            // the accents, so duplicates of them drop out. Ten colours with one
                            // duplicate of the dark colour yield seven accents, not eight.
                            int lightIndex = lightColors.FindIndex((Color o) => o == current);
                            if (lightIndex == -1)
                            {
                                int darkIndex = darkColors.FindIndex((Color o) => o == current);
                                if (darkIndex == -1)
                                {
                                    accentColors.Add(current);
                                }
                            }
                        }
                    }
                }
                // With the flag set, each selected slide's own scheme is written. Otherwise only
                // the slide master's theme scheme changes.
                if (applyToSelectedSlides)
                {
                    foreach (global::Microsoft.Office.Interop.PowerPoint.Slide slide in global::PowerPointTools2.PowerPointHelpers.GetSelectedSlides())
                    {
                        this.SetThemeColors(darkColors, lightColors, accentColors, slide.ThemeColorScheme);
                    }
                }
                else
                {
                    this.SetThemeColors(darkColors, lightColors, accentColors, global::PowerPointTools2.PowerPointHelpers.GetActivePresentation().SlideMaster.Theme.ThemeColorScheme);
                }
                result = global::SyvoMex.HRESULT.S_OK;
            }
            catch
            {
                result = global::SyvoMex.HRESULT.S_FAILED;
            }
            return result;
        }

        /// <summary>
        /// Trims and parses an HTML colour string with ColorTranslator.FromHtml. A parse failure,
        /// or a null string failing at Trim, is caught and returns S_FAILED before anything
        /// changes. The modifier keys are read again for each shape, and they choose whether text,
        /// fill or line receives the colour.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::SyvoMex.HRESULT ApplyHtmlColor(string htmlColor)
        {
            int bgrColor = 0;
            try
            {
                bgrColor = global::Conversion.ColorMatcher.ToBgrHex(ColorTranslator.FromHtml(htmlColor.Trim()));
            }
            catch
            {
                return global::SyvoMex.HRESULT.S_FAILED;
            }
            if (global::PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = global::PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    // Ctrl+Shift sets only the colour of editable text. Ctrl alone sets a visible
                    // fill, after making it solid. Shift alone sets a visible line.
                    if (global::PowerPointTools2.PowerPointHelpers.IsControlPressed() && global::PowerPointTools2.PowerPointHelpers.IsShiftPressed())
                    {
                        if (global::ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(shape))
                        {
                            shape.TextFrame.TextRange.Font.Color.RGB = bgrColor;
                        }
                    }
                    else
                    {
                        if (global::PowerPointTools2.PowerPointHelpers.IsControlPressed())
                        {
                            if (shape.Fill.Visible == global::Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                shape.Fill.Solid();
                                shape.Fill.ForeColor.RGB = bgrColor;
                            }
                        }
                        else
                        {
                            if (global::PowerPointTools2.PowerPointHelpers.IsShiftPressed())
                            {
                                if (shape.Line.Visible == global::Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    shape.Line.ForeColor.RGB = bgrColor;
                                }
                            }
                            else
                            {
                                // With no modifiers, a transparent text shape gets a text colour.
                                // Otherwise a visible solid fill is preferred, then a visible
                                // line. Gradient fills are never changed here.
                                if (global::ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(shape))
                                {
                                    shape.TextFrame.TextRange.Font.Color.RGB = bgrColor;
                                }
                                else
                                {
                                    if (shape.Fill.Visible == global::Microsoft.Office.Core.MsoTriState.msoTrue && shape.Fill.Type == global::Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                    {
                                        shape.Fill.ForeColor.RGB = bgrColor;
                                    }
                                    else
                                    {
                                        if (shape.Line.Visible == global::Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            shape.Line.ForeColor.RGB = bgrColor;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without selected shapes, each selected slide stops following the master
                // background so its own solid background takes effect. With neither shapes nor
                // slides selected, nothing changes and S_OK is still returned.
                if (global::PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                {
                    Microsoft.Office.Interop.PowerPoint.SlideRange slideRange = global::PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slideRange)
                    {
                        slide.FollowMasterBackground = global::Microsoft.Office.Core.MsoTriState.msoFalse;
                        slide.Background.Fill.Solid();
                        slide.Background.Fill.ForeColor.RGB = bgrColor;
                    }
                }
            }
            return global::SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// The first dark colour goes to Dark2 and a second to Dark1; the light colours go to
        /// Light2 and Light1 in the same way. Accents fill enum values 5 to 12, which are Accent1
        /// to Accent6 followed by the two hyperlink slots, with at most eight written.
        /// ApplyThemePalette adds at most one dark and one light colour, so Dark1 and Light1 keep
        /// their values when called from there.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetThemeColors(List<Color> darkColors, List<Color> lightColors, List<Color> accentColors, Microsoft.Office.Core.ThemeColorScheme themeColorScheme)
        {
            if (darkColors.Count > 0)
            {
                themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2).RGB = global::Conversion.ColorMatcher.ToBgrHex(darkColors[0]);
                if (darkColors.Count > 1)
                {
                    themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1).RGB = global::Conversion.ColorMatcher.ToBgrHex(darkColors[1]);
                }
            }
            if (lightColors.Count > 0)
            {
                themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2).RGB = global::Conversion.ColorMatcher.ToBgrHex(lightColors[0]);
                if (lightColors.Count > 1)
                {
                    themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1).RGB = global::Conversion.ColorMatcher.ToBgrHex(lightColors[1]);
                }
            }
            for (int i = 0; i < accentColors.Count; i++)
            {
                if (i >= 8)
                {
                    break;
                }
                themeColorScheme.Colors((Microsoft.Office.Core.MsoThemeColorSchemeIndex)(i + 5)).RGB = global::Conversion.ColorMatcher.ToBgrHex(accentColors[i]);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::SyvoMex.HRESULT ProcessSlides(string filePath, List<int> slideIndexes, bool keepSourceFormatting, bool option = false, string firstText = "", string secondText = "")
        {
            // The single undo entry opened here covers both insertion attempts made by
            // ProcessSlidesWithFallback.
            global::PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            // The inserted-slide insertedSlides is not returned to the caller; only the result code is.
            List<Microsoft.Office.Interop.PowerPoint.Slide> insertedSlides = new List<global::Microsoft.Office.Interop.PowerPoint.Slide>();
            return this.ProcessSlidesWithFallback(filePath, slideIndexes, keepSourceFormatting, ref insertedSlides, option, firstText, secondText);
        }

        /// <summary>
        /// Tries InsertSlidesByCopy first. Any result other than S_OK triggers InsertSlidesFromFile
        /// with the same arguments and the same insertedSlides list, and the second result is
        /// returned as is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::SyvoMex.HRESULT ProcessSlidesWithFallback(string filePath, List<int> slideIndexes, bool keepSourceFormatting, ref List<Microsoft.Office.Interop.PowerPoint.Slide> insertedSlides, bool option = false, string firstText = "", string secondText = "")
        {
            global::SyvoMex.HRESULT hrresult = this.InsertSlidesByCopy(filePath, slideIndexes, keepSourceFormatting, ref insertedSlides, option, firstText, secondText);
            if (hrresult != global::SyvoMex.HRESULT.S_OK)
            {
                hrresult = this.InsertSlidesFromFile(filePath, slideIndexes, keepSourceFormatting, ref insertedSlides, option, firstText, secondText);
            }
            return hrresult;
        }
    }
}
