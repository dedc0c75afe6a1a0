/*
 * Exports a PowerPoint shape's formatting into an XML store file, and applies stored colour and
 * fill descriptions back onto PowerPoint objects. AddShapeEntry loads the store from FilePath and
 * builds one shape entry holding a tick-based key, the id, a file name and the presentation
 * folder. It then calls the Write* helpers, each gated by flags on the shared options object, adds
 * the entry under the node found by ShapesXPath, saves, and invalidates the Shapes section. Each
 * Write* helper creates one child element, copies interop properties into it as strings, swallows
 * failures and still appends the element. ApplyFill dispatches on the stored fill type and uses
 * ApplyColor and ApplyCoreColor for each colour it sets.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
using System.IO;
using ActivityLogging;
using SyvoMex;
using OfficeFeatures;
using XmlDom;
using PowerPointTools2;
using ShapeArrangement;
using Office.ShapeXml.Base;
using SlideAnimation;
using Microsoft.Office.Core;

namespace ConfigurationLoading
{
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    internal partial class ShapeXmlExporter : AnimationStoreBase
    {
        /// <summary>
        /// Writes 3D settings into a new child element in two independently guarded groups: bevel,
        /// contour, depth and lighting under options.IsVertical, and perspective, material and
        /// rotation under options.IsTransparent. A throw inside one group stops only the rest of
        /// that group, and attributes already set stay. Numbers go through ToString() with the
        /// current culture, so under a comma-decimal culture a depth of 1.5 is written as "1,5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteThreeD(XmlElement element, PowerPoint.ThreeDFormat threeDFormat)
        {
            XmlElement xThreeD = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89318));
            try
            {
                if (options.IsVertical)
                {
                    try
                    {
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91516), threeDFormat.BevelBottomDepth.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91552), threeDFormat.BevelBottomInset.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91588), threeDFormat.BevelBottomType.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91622), threeDFormat.BevelTopDepth.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91652), threeDFormat.BevelTopInset.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91682), threeDFormat.BevelTopType.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91710), threeDFormat.ContourWidth.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91738), threeDFormat.Depth.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91802), threeDFormat.PresetLighting.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91834), threeDFormat.PresetLightingDirection.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91884), threeDFormat.PresetLightingSoftness.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91752), threeDFormat.LightAngle.ToString());
                        // The colour writers run after all attribute reads of this group, so a
                        // failing property read above skips both colours.
                        WriteInteropColor(xThreeD, threeDFormat.ContourColor);
                        WriteInteropColor(xThreeD, threeDFormat.ExtrusionColor);
                    }
                    catch
                    {
                    }
                }
                if (options.IsTransparent)
                {
                    try
                    {
                        // This group is reached even when the bevel group above threw, because
                        // that group's catch is empty.
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91990), threeDFormat.Perspective.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91776), threeDFormat.FieldOfView.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91932), threeDFormat.PresetMaterial.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(91964), threeDFormat.ProjectText.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(92016), threeDFormat.RotationX.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(92038), threeDFormat.RotationY.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(92060), threeDFormat.RotationZ.ToString());
                        xThreeD.SetAttribute(Resources3.StringTable.GetString2(69150), threeDFormat.Z.ToString());
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            // The append sits outside the try, so the parent always gets this element, even with
            // no attributes when both flags are off or every read failed.
            element.AppendChild((XmlNode)xThreeD);
        }

        /// <summary>
        /// Copies the six line-rule and spacing values of a paragraph format into a new child
        /// element. All six share one try, so the first property that throws ends the copying, and
        /// the element is appended with whatever was set before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteParagraphFormat(XmlElement element, Office.ParagraphFormat2 paragraphFormat)
        {
            XmlElement xParagraphFormat = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89780));
            try
            {
                xParagraphFormat.SetAttribute(Resources3.StringTable.GetString2(89804), paragraphFormat.LineRuleAfter.ToString());
                xParagraphFormat.SetAttribute(Resources3.StringTable.GetString2(89834), paragraphFormat.LineRuleBefore.ToString());
                xParagraphFormat.SetAttribute(Resources3.StringTable.GetString2(89866), paragraphFormat.LineRuleWithin.ToString());
                xParagraphFormat.SetAttribute(Resources3.StringTable.GetString2(89898), paragraphFormat.SpaceAfter.ToString());
                xParagraphFormat.SetAttribute(Resources3.StringTable.GetString2(89922), paragraphFormat.SpaceBefore.ToString());
                xParagraphFormat.SetAttribute(Resources3.StringTable.GetString2(84938), paragraphFormat.SpaceWithin.ToString());
            }
            catch
            {
            }
            element.AppendChild((XmlNode)xParagraphFormat);
        }

        /// <summary>
        /// Copies font name, size, style flags, baseline offset, underline, strike-through and
        /// spacing into a new child element, then writes the underline colour through WriteColor.
        /// The name is stored as returned and every other value through ToString(). The first
        /// failing read stops the rest, including the colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteFont(XmlElement element, Office.Font2 font)
        {
            XmlElement xFont = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89948));
            try
            {
                xFont.SetAttribute(Resources3.StringTable.GetString2(71958), font.Name);
                xFont.SetAttribute(Resources3.StringTable.GetString2(83916), font.Size.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(89994), font.Bold.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90006), font.Italic.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90022), font.Equalize.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90042), font.Caps.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90054), font.Smallcaps.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90076), font.Subscript.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90098), font.Superscript.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(89962), font.BaselineOffset.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90196), font.UnderlineStyle.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90124), font.StrikeThrough.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(90154), font.DoubleStrikeThrough.ToString());
                xFont.SetAttribute(Resources3.StringTable.GetString2(84964), font.Spacing.ToString());
                // The underline colour comes last, so it is written only when every attribute
                // above succeeded.
                WriteColor(xFont, font.UnderlineColor);
            }
            catch
            {
            }
            element.AppendChild((XmlNode)xFont);
        }

        /// <summary>
        /// Writes text-frame layout, meaning auto-size, anchors, orientation, word wrap and the
        /// four margins, into a new child element. Path and warp formats are added only under
        /// options.IsHighlighted. AddShapeEntry calls this when IsLocalized or IsHighlighted is
        /// set, so with IsLocalized alone the element carries just the nine layout attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteTextFrame(XmlElement element, PowerPoint.TextFrame2 tf2)
        {
            XmlElement xTextFrame = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89522));
            try
            {
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89646), tf2.AutoSize.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89666), tf2.HorizontalAnchor.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89702), tf2.VerticalAnchor.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89734), tf2.Orientation.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89760), tf2.WordWrap.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89546), tf2.MarginTop.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89568), tf2.MarginBottom.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89596), tf2.MarginLeft.ToString());
                xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89620), tf2.MarginRight.ToString());
                // These two are read only after all nine layout attributes succeeded, since they
                // share the try above.
                if (options.IsHighlighted)
                {
                    xTextFrame.SetAttribute(Resources3.StringTable.GetString2(84914), tf2.PathFormat.ToString());
                    xTextFrame.SetAttribute(Resources3.StringTable.GetString2(84890), tf2.WarpFormat.ToString());
                }
            }
            catch
            {
            }
            element.AppendChild((XmlNode)xTextFrame);
        }

        /// <summary>
        /// Writes shape size, flips, aspect lock and rotation under options.IsMovable, and left/top
        /// position under options.IsGrouped. AddShapeEntry calls it when either flag is set, so the
        /// element normally holds one or both groups. A throw in the first group also skips the
        /// position group, because both share one try.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteShapeGeometry(XmlElement element, PowerPoint.Shape shape)
        {
            XmlElement xShape = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89334));
            try
            {
                if (options.IsMovable)
                {
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89356), shape.Width.ToString());
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89370), shape.Height.ToString());
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89428), shape.HorizontalFlip.ToString());
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89460), shape.VerticalFlip.ToString());
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89488), shape.LockAspectRatio.ToString());
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89408), shape.Rotation.ToString());
                }
                if (options.IsGrouped)
                {
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89386), shape.Left.ToString());
                    xShape.SetAttribute(Resources3.StringTable.GetString2(89398), shape.Top.ToString());
                }
            }
            catch
            {
            }
            element.AppendChild((XmlNode)xShape);
        }

        /// <summary>
        /// Adds one shape entry to the store at FilePath and saves it. The shape-format block and
        /// the text block are each optional and decided by options flags. Returns S_OK after the
        /// save and the section invalidation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT AddShapeEntry(PowerPoint.Shape s, String id, String presentationFolderPath, String filePath)
        {
            // The store is reloaded from disk on every call, so each entry is appended to the
            // current file contents and written back at once.
            EncryptedXmlDocument dataPath = new EncryptedXmlDocument();
            dataPath.Load(FilePath);
            if (dataPath != null)
            {
                XmlNode xSlideData = dataPath.SelectSingleNode(ShapesXPath);
                XmlElement xShapeData = dataPath.CreateElement(SpareText);
                // The key is the current local time in ticks as a decimal string.
                String key = DateTime.Now.Ticks.ToString();
                xShapeData.SetAttribute(Resources3.StringTable.GetString2(65014), key);
                xShapeData.SetAttribute(Resources3.StringTable.GetString2(73210), id);
                // When the referenced file exists, it is copied into baseDirectory under its own
                // name, overwriting any file of that name, and only the bare name is stored. For
                // example, a path ending in media\clip.wav becomes "clip.wav". A path to a missing
                // file is stored unchanged.
                if (File.Exists(filePath))
                {
                    FileInfo fi = new FileInfo(filePath);
                    String copyFileName = SlideAnimator.CombinePath(baseDirectory, fi.Name);
                    File.Copy(filePath, copyFileName, true);
                    filePath = fi.Name;
                }
                xShapeData.SetAttribute(Resources3.StringTable.GetString2(35044), filePath);
                xShapeData.SetAttribute(Resources3.StringTable.GetString2(73248), presentationFolderPath);
                // Each format writer below has its own try, so a shape that lacks one kind of
                // formatting, or throws on reading it, still gets the later parts written.
                if (options.IsVisible)
                {
                    var xShape = dataPath.CreateElement(Resources3.StringTable.GetString2(68676));
                    try
                    {
                        if (options.IsLocked)
                        {
                            // The fill is written only when options.IsLocked is also set inside
                            // this visible block.
                            WriteFill(xShape, s.Fill);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (options.IsEnabled)
                        {
                            WriteInteropLineFormat(xShape, s.Line);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Effects are written if any one of these four flags is set.
                        if (options.HasHover || options.IsSelected || options.IsDragging || options.IsFocused)
                        {
                            WriteShapeEffects(xShape, s);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Shape 3D goes through WriteThreeD2 when resizable or rotatable is set.
                        // The text 3D below uses WriteThreeD with different flags.
                        if (options.IsResizable || options.IsRotatable)
                        {
                            WriteThreeD2(xShape, s.ThreeD);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (options.IsMovable || options.IsGrouped)
                        {
                            WriteShapeGeometry(xShape, s);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // The picture format is read only for embedded or linked pictures, and
                        // only with options.IsExpanded. Other shape types skip it without touching
                        // the picture properties.
                        if (s.Type == Office.MsoShapeType.msoPicture || s.Type == Office.MsoShapeType.msoLinkedPicture)
                        {
                            if (options.IsExpanded)
                            {
                                WritePictureFormat(xShape, s);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // The shape element is appended even if every writer above failed or was gated
                    // off, so the entry then holds an empty child.
                    xShapeData.AppendChild((XmlNode)xShape);
                }
                // The && chain short-circuits, so TextFrame is read only when the shape reports a
                // text frame, and a frame whose text is empty adds no text block. This block has
                // no try of its own. An exception thrown while reading an argument expression here
                // leaves the method before the save.
                if (options.IsAnchored && s.HasTextFrame == Office.MsoTriState.msoTrue && s.TextFrame.TextRange.Text != string.Empty)
                {
                    var xTextFrame = dataPath.CreateElement(Resources3.StringTable.GetString2(77336));
                    // Runs come from ShapeArranger in its returned order. Each run's fill below is
                    // tagged with that run's character count.
                    List<Office.TextRange2> textRangeList = ShapeArranger.GetInstance().GetRunsOfShape(s);
                    // The total character count of the frame's text, e.g. 12 for "Hello, world",
                    // is stored alongside the per-run fills.
                    xTextFrame.SetAttribute(Resources3.StringTable.GetString2(89272), s.TextFrame2.TextRange.Text.Length.ToString());
                    if (options.IsActive)
                    {
                        foreach (var textRange in textRangeList)
                        {
                            // One fill per run. For runs of 5 and 7 characters, two fills are
                            // written with lengths 5 and 7.
                            WriteFill(xTextFrame, textRange.Font.Fill, textRange.Text.Length);
                        }
                    }
                    if (options.IsFlipped)
                    {
                        // The line format comes from the font of the whole text range, not per
                        // run, so mixed outlines across runs are read as a single value.
                        WriteCoreLineFormat(xTextFrame, s.TextFrame2.TextRange.Font.Line);
                    }
                    if (options.IsSnapped || options.IsHorizontal || options.IsLinked)
                    {
                        WriteFontEffects(xTextFrame, s.TextFrame2.TextRange.Font);
                    }
                    if (options.IsVertical || options.IsTransparent)
                    {
                        // WriteThreeD applies the same IsVertical and IsTransparent split
                        // internally, so with only one of them set just that attribute group is
                        // filled.
                        WriteThreeD(xTextFrame, s.TextFrame2.ThreeD);
                    }
                    if (options.IsLocalized || options.IsHighlighted)
                    {
                        WriteTextFrame(xTextFrame, s.TextFrame2);
                    }
                    if (options.IsMirrored)
                    {
                        WriteParagraphFormat(xTextFrame, s.TextFrame2.TextRange.ParagraphFormat);
                    }
                    if (options.IsEditable)
                    {
                        WriteFont(xTextFrame, s.TextFrame2.TextRange.Font);
                    }
                    // The text element is appended after all writers ran, so its children appear
                    // in the order of the calls above.
                    xShapeData.AppendChild((XmlNode)xTextFrame);
                }
                // The entry goes under the node selected by ShapesXPath. The file is then written
                // back to the same FilePath it was loaded from.
                xSlideData.AppendChild((XmlNode)xShapeData);
                dataPath.Save(FilePath);
                // Invalidation happens only after a successful save, so the Shapes section is
                // never marked stale for an entry that was not written.
                InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Copies a stored colour onto a PowerPoint colour format. A mixed colour is left
        /// untouched. An RGB colour sets RGB, and any other type sets ObjectThemeColor. Brightness
        /// is copied from TintAndShade only when the Brightness feature is available. All
        /// exceptions are swallowed, so a failing brightness write keeps the colour already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyColor(PowerPoint.ColorFormat colorformat, ColorFormat2 color)
        {
            if (color.ColorType == MsoColorType.msoColorTypeMixed)
                return;
            try
            {
                if (color.ColorType == MsoColorType.msoColorTypeRGB)
                {
                    colorformat.RGB = color.Rgb;
                }
                else
                {
                    // Every non-RGB, non-mixed type lands here, so scheme and theme colours are
                    // both applied as an object theme colour.
                    colorformat.ObjectThemeColor = color.ThemeColor;
                }
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Brightness))
                    colorformat.Brightness = color.TintAndShade;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same mapping as ApplyColor but for an Office core colour format, used for gradient
        /// stops. Only SystemException is caught, which covers COM failures because COMException
        /// derives from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyCoreColor(Office.ColorFormat colorformat, ColorFormat2 color)
        {
            if (color.ColorType == MsoColorType.msoColorTypeMixed)
                return;
            try
            {
                if (color.ColorType == MsoColorType.msoColorTypeRGB)
                {
                    colorformat.RGB = color.Rgb;
                }
                else
                {
                    colorformat.ObjectThemeColor = color.ThemeColor;
                }
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Brightness))
                    colorformat.Brightness = color.TintAndShade;
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Applies a stored fill description to a PowerPoint fill. Visibility is set first, then
        /// the branch for the stored fill type runs. One outer catch of SystemException ends the
        /// whole method at the first failure, and changes made before it stay on the shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyFill(Microsoft.Office.Interop.PowerPoint.FillFormat fillformat, FillFormat3 format)
        {
            try
            {
                fillformat.Visible = format.IsVisible;
                // For a solid fill, transparency is set before the colour. ApplyColor then returns
                // early for a mixed colour, which leaves the existing fore colour.
                if (format.FillType == MsoFillType.msoFillSolid)
                {
                    fillformat.Transparency = format.Transparency;
                    ApplyColor(fillformat.ForeColor, format.BackColor);
                }
                else if (format.FillType == MsoFillType.msoFillGradient)
                {
                    // A preset, one-colour or two-colour gradient is created first with variant 1.
                    // The two-colour form is used only when the source has at least two stops.
                    // With fewer stops and neither preset nor one-colour, no gradient call is made
                    // and the stop loop works on the target's existing stops.
                    if (format.Gradient.ColorType == MsoGradientColorType.msoGradientPresetColors)
                    {
                        fillformat.PresetGradient(format.Gradient.Style, 1, format.Gradient.PresetType);
                    }
                    else if (format.Gradient.ColorType == MsoGradientColorType.msoGradientOneColor)
                    {
                        fillformat.OneColorGradient(format.Gradient.Style, 1, 0.0f);
                    }
                    else if (format.Gradient.Stops.Count >= 2)
                    {
                        fillformat.TwoColorGradient(format.Gradient.Style, 1);
                    }
                    // Stops that already exist in the target are overwritten in place, and any
                    // extra source stops are inserted. For example, with 4 source stops and 2
                    // target stops after TwoColorGradient, i=0 and 1 rewrite target stops 1 and 2,
                    // and i=2 and 3 are inserted.
                    try
                    {
                        for (int i = 0; i < format.Gradient.Stops.Count; i++)
                        {
                            float position = format.Gradient.Stops[i].Position;
                            float transparency = format.Gradient.Stops[i].Transparency;
                            float brightness = format.Gradient.Stops[i].Color.TintAndShade;
                            // GradientStops is 1-based, so source index i maps to target stop i+1
                            // while i is below the current target count.
                            if (i < fillformat.GradientStops.Count)
                            {
                                fillformat.GradientStops[i + 1].Position = position;
                                ApplyCoreColor(fillformat.GradientStops[i + 1].Color, format.Gradient.Stops[i].Color);
                                fillformat.GradientStops[i + 1].Transparency = transparency;
                            }
                            else
                            {
                                // -1 means no colour could be resolved, and such a stop is skipped
                                // rather than inserted.
                                int stopColor = -1;
                                if (format.Gradient.Stops[i].Color.ColorType == MsoColorType.msoColorTypeRGB)
                                {
                                    stopColor = format.Gradient.Stops[i].Color.Rgb;
                                }
                                else if (format.Gradient.Stops[i].Color.ColorType == MsoColorType.msoColorTypeScheme)
                                {
                                    try
                                    {
                                        // A scheme stop colour is resolved to RGB through the
                                        // theme colour scheme of the first selected slide. Without
                                        // a selection the lookup throws, the failure is logged,
                                        // and the stop stays unresolved.
                                        var slide1 = PowerPointHelpers.GetSelectedSlides()[1];
                                        stopColor = -1;
                                        try
                                        {
                                            // Only theme colour values above zero are looked up.
                                            // Zero or negative values leave stopColor at -1.
                                            if ((int)format.Gradient.Stops[i].Color.ThemeColor > 0)
                                                stopColor = slide1.ThemeColorScheme.Colors((MsoThemeColorSchemeIndex)format.Gradient.Stops[i].Color.ThemeColor).RGB;
                                        }
                                        catch (SystemException ex)
                                        {
                                            XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(92656), ex.Message, true);
                                        }
                                    }
                                    catch (SystemException ex)
                                    {
                                        XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(92656), ex.Message, true);
                                    }
                                }
                                if (stopColor != -1)
                                {
                                    if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Brightness))
                                    {
                                        // Index -1 adds the stop at the end of the collection.
                                        // Brightness is passed only through Insert2 when the
                                        // feature gate allows it.
                                        fillformat.GradientStops.Insert2(stopColor, position, transparency, -1, brightness);
                                    }
                                    else
                                    {
                                        fillformat.GradientStops.Insert(stopColor, position, transparency, -1);
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                    // This sits outside the stop loop's try, so the rotate setting is applied even
                    // when stop copying failed partway.
                    fillformat.RotateWithObject = format.Gradient.Rotated;
                }
                else if (format.FillType == MsoFillType.msoFillPatterned)
                {
                    // A mixed pattern type is skipped entirely, leaving the target's pattern and
                    // colours unchanged.
                    if (format.Pattern.PatternType != MsoPatternType.msoPatternMixed)
                    {
                        // The pattern is set before its colours, so the fill is already a pattern
                        // fill when the two colours are written.
                        fillformat.Patterned(format.Pattern.PatternType);
                        ApplyColor(fillformat.BackColor, format.Pattern.ForeColor);
                        ApplyColor(fillformat.ForeColor, format.Pattern.BackColor);
                    }
                }
                else if (format.FillType == MsoFillType.msoFillTextured || format.FillType == MsoFillType.msoFillPicture)
                {
                    // Picture fills take the same path as textures, and a mixed texture type skips
                    // the whole branch.
                    if (format.Texture.TextureType != MsoTextureType.msoTextureTypeMixed)
                    {
                        try
                        {
                            // Only preset and user-defined textures are created here. The texture
                            // call has its own try, so the scale, offset, alignment and tiling
                            // below are still applied when it fails.
                            if (format.Texture.TextureType == MsoTextureType.msoTexturePreset)
                            {
                                fillformat.PresetTextured(format.Texture.PresetTexture);
                            }
                            else if (format.Texture.TextureType == MsoTextureType.msoTextureUserDefined)
                            {
                                fillformat.UserTextured(format.Texture.TextureName);
                            }
                        }
                        catch
                        {
                        }
                        fillformat.TextureVerticalScale = format.Texture.ScaleY;
                        fillformat.TextureHorizontalScale = format.Texture.ScaleX;
                        fillformat.TextureOffsetX = format.Texture.OffsetX;
                        fillformat.TextureOffsetY = format.Texture.OffsetY;
                        // A mixed rotate setting is not copied, which keeps the fill's current
                        // value.
                        if (format.Texture.RotateWithShape != MsoTriState.msoTriStateMixed)
                            fillformat.RotateWithObject = format.Texture.RotateWithShape;
                        fillformat.TextureAlignment = format.Texture.Alignment;
                        fillformat.TextureTile = format.Texture.Tile;
                    }
                }
                else if (format.FillType == MsoFillType.msoFillBackground)
                {
                    // A background fill takes no further settings and makes the shape use the
                    // slide background.
                    fillformat.Background();
                }
            }
            catch (SystemException)
            {
            }
        }
    }
}
