/*
 * Rearranges, resizes, recolors, duplicates and converts PowerPoint shapes through the Office
 * interop objects, using either the current selection or a ShapeRange passed in. Several entry
 * points resolve the selection the same way: leaf shapes inside groups when the selection reaches
 * into a group, otherwise the top-level selected shapes. They then hand those shapes to a worker
 * such as MatchShapeSize or to the instance's resize, crop and grouping helpers.
 * ArrangeByModifierKeys opens an undo entry and picks its action from the Ctrl, Shift and Alt keys
 * held at that moment. The flipToggle field is read by every alignment case as the
 * relative-to-slide argument of ShapeRange.Align. Many steps swallow exceptions, so a failing
 * shape or copy lets the rest of the command continue.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using App.Animation.Shared;
using Resources3;
using SyvoMex;
using System.Drawing;
using PowerPointTools2;
using SlideAnimation2;
using Layout;
using Telemetry.Usage;
using PowerPointClipboard;
using LinkVisualConfig;
using System.Security.Cryptography;
using Conversion;
using PowerPointCropping;
using ShapeExplosion;
using System.Windows.Forms;

namespace ShapeArrangement {
    internal partial class ShapeArranger
    {
        #region Methods

        /// <summary>
        /// Aligns or centers the shapes of shapeRange according to eAlignType. The six edge and
        /// center commands call ShapeRange.Align, passing flipToggle as the RelativeTo argument:
        /// true aligns against the slide, false aligns against the range itself. HSpace and VSpace
        /// run a PowerPoint command by name on the current application instead of using shapeRange.
        /// fitSlide moves the whole range so the center of its bounding box sits on the slide
        /// center.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AlignShapes(ShapeRange shapeRange, AlignCommand eAlignType)
        {
            float offsetY;
            float offsetX;
            switch (eAlignType)
            {
                case AlignCommand.Left:
                    shapeRange.Align(MsoAlignCmd.msoAlignLefts, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.Right:
                    shapeRange.Align(MsoAlignCmd.msoAlignRights, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.Top:
                    shapeRange.Align(MsoAlignCmd.msoAlignTops, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.Bottom:
                    shapeRange.Align(MsoAlignCmd.msoAlignBottoms, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.HCenter:
                    shapeRange.Align(MsoAlignCmd.msoAlignCenters, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.VCenter:
                    shapeRange.Align(MsoAlignCmd.msoAlignMiddles, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.HSpace:
                    PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, StringTable.GetString2(63748));
                    return;
                case AlignCommand.VSpace:
                    PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, StringTable.GetString2(63806));
                    return;
                // Center applies the horizontal and the vertical center alignment one after the
                // other. Both calls use the same RelativeTo value.
                case AlignCommand.Center:
                    shapeRange.Align(MsoAlignCmd.msoAlignCenters, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    shapeRange.Align(MsoAlignCmd.msoAlignMiddles, flipToggle ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    return;
                case AlignCommand.fitSlide:
                    {
                        // The bounds are taken once, before any shape moves. This is enough
                        // because the vertical shift does not change the horizontal center used
                        // further down.
                        RectangleF rectangleF = GeometryHelper.GetShapeRangeBounds(shapeRange, 1f, 1f);
                        SizeF slideSize = PowerPointHelpers.GetSlideSize();
                        // Each axis is shifted only when it is off-center by more than 1E-05. For
                        // example, bounds with top 100 and height 200 have a center of 200; on a
                        // slide 540 high the center is 270, so every shape moves down by 70.
                        if (!GeometryHelper.FloatApproxEqual(rectangleF.Top + rectangleF.Height / 2f, slideSize.Height / 2f, 1E-05f))
                        {
                            offsetY = slideSize.Height / 2f - (rectangleF.Top + rectangleF.Height / 2f);
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                            {
                                // Each shape moves by the same offset, so the shapes keep their
                                // spacing relative to one another.
                                shape.Top += offsetY;
                            }
                        }

                        // Once the horizontal center already matches, the method returns here,
                        // after any vertical shift has been done.
                        if (GeometryHelper.FloatApproxEqual(rectangleF.Left + rectangleF.Width / 2f, slideSize.Width / 2f, 1E-05f))
                        {
                            return;
                        }

                        offsetX = slideSize.Width / 2f - (rectangleF.Left + rectangleF.Width / 2f);
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in shapeRange)
                        {
                            shape2.Left += offsetX;
                        }

                        return;
                    }
            }

            // Every case above returns, so only a command that no case handles reaches this line.
            // Such a command inverts flipToggle, which changes the RelativeTo value for later
            // alignment calls.
            flipToggle = !flipToggle;
        }

        /// <summary>
        /// Flips or rotates the selected shapes. When the selection reaches into a group it acts on
        /// the leaf shapes; otherwise it acts on the selected top-level shapes. A fangxiang of 0
        /// flips the whole range, vertically or horizontally depending on bIsVertical. A value of 1
        /// adds 90 degrees to each shape's rotation, and any other value subtracts 90. Any
        /// exception, including having no usable selection, ends the method silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FlipOrRotateSelection(bool bIsVertical = false, int fangxiang = 0)
        {
            try
            {
                ShapeRange shapeRange = null;
                if (PowerPointHelpers.SelectionHasChildShapes())
                {
                    shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
                }
                else if (PowerPointHelpers.HasSelectedShapes(null))
                {
                    shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                }

                // With no selection of either kind there is nothing to change.
                if (shapeRange == null)
                {
                    return;
                }

                if (fangxiang == 0)
                {
                    shapeRange.Flip(bIsVertical ? MsoFlipCmd.msoFlipVertical : MsoFlipCmd.msoFlipHorizontal);
                    return;
                }

                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    // Rotation is changed shape by shape, so each shape turns about its own center
                    // rather than about the range.
                    shape.Rotation += (fangxiang == 1) ? (90) : (-90);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves the selection the same way FlipOrRotateSelection does, then passes the shapes
        /// as a list to MatchShapeSize with the given type. Nothing happens when no shapes are
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MatchSelectionSize(int type)
        {
            ShapeRange shapeRange = PowerPointHelpers.SelectionHasChildShapes() ? PowerPointHelpers.GetSelectedLeafShapeRange() : (PowerPointHelpers.HasSelectedShapes(null) ? PowerPointHelpers.GetSelectedShapeRange() : null);
            if (shapeRange == null)
            {
                return;
            }

            MatchShapeSize(ListShapes(shapeRange), type);
        }

        /// <summary>
        /// Resizes every shape in listShape to match the last shape in the list, which acts as the
        /// reference and is left unchanged. A type of 0 copies the height, 1 copies the width, and
        /// 2 copies both; any other value changes nothing. The list must not be empty, because the
        /// reference is read by index Count - 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MatchShapeSize(List<Microsoft.Office.Interop.PowerPoint.Shape> listShape, int type)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shape = listShape[listShape.Count - 1];
            // The reference size is captured once, before the loop. Case 2 uses it for the fit and
            // the crop.
            SizeF sizeF = new SizeF(shape.Width, shape.Height);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in listShape)
            {
                // The reference is skipped by object identity, so the same object appearing more
                // than once in the list is skipped each time.
                if (shape2 == shape)
                {
                    continue;
                }

                switch (type)
                {
                    case 0:
                        shape2.Height = shape.Height;
                        break;
                    case 1:
                        shape2.Width = shape.Width;
                        break;
                    case 2:
                        {
                            // The aspect lock is cleared so that setting the height does not also
                            // rescale the width. The shape's original lock state is restored once
                            // the case is done.
                            MsoTriState lockAspectRatio = shape2.LockAspectRatio;
                            shape2.LockAspectRatio = MsoTriState.msoFalse;
                            // Holding Ctrl, or the shape not being a picture, makes it stretch to
                            // the exact reference size. Otherwise the picture is fitted with
                            // ComputeFitRectangle and then cropped by CropPictureToSize toward the
                            // reference size.
                            if (PowerPointHelpers.IsControlPressed() || !GetInstance().IsPictureShape(shape2))
                            {
                                shape2.Height = shape.Height;
                                shape2.Width = shape.Width;
                            }
                            else
                            {
                                RectangleF rectangleF = ComputeFitRectangle(sizeF, new SizeF(shape2.Width, shape2.Height), true);
                                // The Left and Top of the fit rectangle are added as offsets to
                                // the shape's current position, not assigned as absolute
                                // coordinates.
                                shape2.Left += rectangleF.Left;
                                shape2.Top += rectangleF.Top;
                                shape2.Width = rectangleF.Width;
                                shape2.Height = rectangleF.Height;
                                GetInstance().CropPictureToSize(shape2, sizeF, true, 0);
                            }
                            shape2.LockAspectRatio = lockAspectRatio;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs one of several arrange actions on shapeRange, chosen from Control.ModifierKeys.
        /// Each branch re-reads the keys, so the result depends on the state at each check.
        /// Ctrl+Shift+Alt groups the selection with a bounding box when two or more shapes are
        /// selected, and otherwise resizes each shape. Ctrl+Shift, Ctrl alone and Shift alone call
        /// ResizeShapeAligned with different factor and anchor arguments. Ctrl+Alt matches sizes.
        /// No modifier opens the crop form. Every branch except the small-selection resize records
        /// a usage event first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ArrangeByModifierKeys(ShapeRange shapeRange)
        {
            // The undo entry is opened before any branch, so each action below is added to it.
            PowerPointHelpers.StartUndoEntry();
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    // With no selected shapes, or fewer than two, grouping is not attempted. Each
                    // shape of shapeRange is resized instead, and no usage event is recorded for
                    // this path.
                    if (!PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.GetSelectedShapeRange().Count < 2)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                        {
                            GetInstance().ResizeShapeAligned(shape, 2f, 2f, AnchorPosition.Left);
                        }

                        return;
                    }

                    UsageTracker.GetInstance().Record(StringTable.GetString2(63860), StringTable.GetString2(63868), StringTable.GetString2(63876), StringTable.GetString2(63882));
                    // The call inside does not use the loop item. It acts on the current selection
                    // once, and the loop then ends.
                    foreach (object item in shapeRange)
                    {
                        _ = (Microsoft.Office.Interop.PowerPoint.Shape)item;
                        // This call runs only when shapeRange has at least one shape, because it
                        // sits inside the loop body.
                        GetInstance().GroupWithBoundingBox(PowerPointHelpers.GetSelectedShapeRange());
                        break;
                    }

                    return;
                }

                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    UsageTracker.GetInstance().Record(StringTable.GetString2(63860), StringTable.GetString2(63906), StringTable.GetString2(63876), StringTable.GetString2(63914));
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in shapeRange)
                    {
                        GetInstance().ResizeShapeAligned(shape2, 2f, 2f, AnchorPosition.Left);
                    }

                    return;
                }

                if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    UsageTracker.GetInstance().Record(StringTable.GetString2(63860), StringTable.GetString2(63938), StringTable.GetString2(63876), StringTable.GetString2(63946));
                    GetInstance().MatchShapeSizes(shapeRange);
                    return;
                }

                UsageTracker.GetInstance().Record(StringTable.GetString2(63860), StringTable.GetString2(63970), StringTable.GetString2(63876), StringTable.GetString2(63978));
                // Ctrl alone passes factors 2 and 1 with the Right anchor, while Ctrl+Shift uses 2
                // and 2 with the Left anchor.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape3 in shapeRange)
                {
                    GetInstance().ResizeShapeAligned(shape3, 2f, 1f, AnchorPosition.Right);
                }

                return;
            }

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(63860), StringTable.GetString2(64002), StringTable.GetString2(63876), StringTable.GetString2(64010));
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape4 in shapeRange)
                {
                    // Shift alone passes factors 1 and 2 with the Top anchor.
                    GetInstance().ResizeShapeAligned(shape4, 1f, 2f, AnchorPosition.Top);
                }

                return;
            }

            UsageTracker.GetInstance().Record(StringTable.GetString2(63860), StringTable.GetString2(64034), StringTable.GetString2(63876), StringTable.GetString2(64042));
            {
                // The crop form is built for the first shape of the current selection, not for
                // shapeRange. Index 1 is used because interop shape ranges are 1-based.
                ShapeCropForm cropForm = ShapeCropForm.GetOrCreate(PowerPointHelpers.GetSelectedShapeRange()[1]);
                {
                    System.Drawing.Point point = PowerPointHelpers.GetActiveWindowCenter();
                    // The form is centered on the active window's center point. For example, a
                    // center of (800, 450) and a form of 400 by 300 give a location of (600, 300).
                    cropForm.Location = new System.Drawing.Point(point.X - cropForm.Width / 2, point.Y - cropForm.Height / 2);
                    cropForm.RestoreWindow();
                }
            }
        }

        /// <summary>
        /// Gives a shape the color one way across its fill, line and text. A visible fill is made
        /// solid and recolored, a visible line is recolored, and existing text has its font fill
        /// recolored. For a group, each direct group item is recolored first, outside the try
        /// block, and then the same steps are tried on the group shape itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyColorToShape(Microsoft.Office.Interop.PowerPoint.Shape shape, Color color)
        {
            if (shape.Type == MsoShapeType.msoGroup)
            {
                // GroupItems is 1-based, so the loop runs from 1 to Count inclusive.
                for (int i = 1; i <= shape.GroupItems.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape subobj = shape.GroupItems[i];
                    if (shape.GroupItems[i].Fill.Visible == MsoTriState.msoTrue)
                    {
                        // Solid is called before the color is set, so gradient or pattern fills
                        // become plain fills of the new color.
                        subobj.Fill.Solid();
                        // ColorMatcher.ToBgrHex converts the color into the integer form assigned
                        // to the interop RGB property.
                        subobj.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                    }

                    if (subobj.Line.Visible == MsoTriState.msoTrue)
                    {
                        subobj.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                    }

                    // Text is recolored only when the shape has a text frame that actually
                    // contains text.
                    if (subobj.HasTextFrame == MsoTriState.msoTrue && subobj.TextFrame2.HasText == MsoTriState.msoTrue)
                    {
                        subobj.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                    }
                }
            }

            // Exceptions raised while coloring the top-level shape are swallowed. Any exception
            // from the group loop above is not caught here.
            try
            {
                if (shape.Fill.Visible == MsoTriState.msoTrue)
                {
                    shape.Fill.Solid();
                    shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                }

                if (shape.Line.Visible == MsoTriState.msoTrue)
                {
                    shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                }

                if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                {
                    shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(color);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For each shape of shapeRange, makes settings.CopyNum duplicates centered on the
        /// original. Depending on the settings, each copy can be rotated, recolored or made more
        /// transparent, and is then tagged. When settings.CopyAfterAnim is positive, the original
        /// and its copies are then animated together with a disperse effect. The range's shape
        /// names are tagged first through TagShapeRangeNames.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateCopies(ShapeRange shapeRange)
        {
            TagShapeRangeNames(shapeRange);
            LookLinkSettings settings = LookLinkSettings.GetInstance();
            // The random generator used for random rotation angles is seeded from the hash code of
            // a new RNGCryptoServiceProvider object.
            Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeRange)
            {
                int copyIndex = 0;
                // The list starts with the original, so the disperse animation moves the original
                // together with its copies.
                List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape> { item };
                // The post-increment compares the old value and then increments it, so the body
                // sees copyIndex values 1 through CopyNum. A CopyNum of 0 or less makes no copies,
                // which also keeps the divisions by CopyNum below from running.
                while (copyIndex++ < settings.CopyNum)
                {
                    try
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelper2.DuplicateShape(item, false);
                        CenterOnShape(shape, item);
                        if (settings.CopyAfterRotate > 0)
                        {
                            // Mode 1 gives a random angle. Mode 2 gives copyIndex * 360 / CopyNum,
                            // stepping forward. Any other positive value steps backward, giving
                            // 360 minus that amount. For example, with CopyNum 4, mode 2 gives 90,
                            // 180, 270 and 360.
                            shape.Rotation = ((settings.CopyAfterRotate == 1) ? ((float)(random.NextDouble() * 360.0)) : ((settings.CopyAfterRotate != 2) ? ((float)(360.0 - (double)copyIndex * (360.0 / (double)settings.CopyNum))) : ((float)((float)copyIndex * (360f / settings.CopyNum)))));
                        }

                        if (settings.CopyAfterColor > 0)
                        {
                            // Color mode 1 sets a random color, but only when the original has a
                            // visible solid fill.
                            if (settings.CopyAfterColor == 1 && item.Fill.Visible == MsoTriState.msoTrue && item.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(ColorMatcher.RandomColor());
                            }
                            else if (settings.CopyAfterColor == 2 && item.Fill.Visible == MsoTriState.msoTrue && item.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                ColorMatcher.HslColor hslColor = new ColorMatcher.HslColor(ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(item.Fill.ForeColor)));
                                // Each copy's hue moves by copyIndex * CopyAfterValue percent of 360.
                                // For example, with a value of 10, copy 2 shifts by 72 degrees.
                                hslColor.SetHue(hslColor.GetHue() + (double)((float)copyIndex * (settings.CopyAfterValue / 100f * 360f)));
                                // A hue above 360 is reflected back down from 720. For example,
                                // 300 plus 72 gives 372, which becomes 348.
                                if (hslColor.GetHue() > 360.0)
                                {
                                    hslColor.SetHue(720.0 - hslColor.GetHue());
                                }

                                shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(hslColor.Color);
                            }
                            else if (settings.CopyAfterColor == 3 && ((item.Fill.Visible == MsoTriState.msoTrue && item.Fill.Type == MsoFillType.msoFillSolid) || item.Fill.Type == MsoFillType.msoFillPicture || item.Fill.Type == MsoFillType.msoFillTextured))
                            {
                                // Transparency falls as copyIndex grows. For example, with a value of
                                // 20, copies 1 to 3 get 0.8, 0.6 and 0.4. Once the product exceeds
                                // 100, the result goes negative.
                                shape.Fill.Transparency = 1f - settings.CopyAfterValue / 100f * (float)copyIndex;
                            }
                        }

                        // A copy is added to the animation list and tagged only after all of its
                        // adjustments succeed. A copy that throws is skipped without being added
                        // to the list.
                        list.Add(shape);
                        PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(64054), StringTable.GetString2(57888));
                    }
                    catch
                    {
                    }
                }

                // The disperse animation starts once for each original shape, inside the outer
                // loop. SpreadMode is 0 for mode 1 and 1 for any other positive mode, and the time
                // setting is multiplied by 1000.
                if (settings.CopyAfterAnim > 0)
                {
                    AnimationEffect animationEffect = AnimationEffect.GetInstance();
                    animationEffect.MaxDistance = 100f;
                    animationEffect.FrameInterval = 5f;
                    animationEffect.SpreadMode = ((settings.CopyAfterAnim == 1) ? 0 : 1);
                    animationEffect.Start(AnimationEffect.AnimationType.Disperse, list, settings.CopyAfterAnimTime * 1000f);
                }
            }
        }

        /// <summary>
        /// Replaces shapeObj with a picture version and returns the new shape, or null when nothing
        /// is returned. SmartArt is converted by running a PowerPoint command on the selected
        /// shape. Tables, arc and pie autoshapes, graphics, ink and charts are copied and pasted
        /// back as an enhanced metafile, then centered over the original. Any other shape type is
        /// left untouched and null is returned. When backReOrder is true, the shape name is tagged
        /// before and after the conversion. The original name is restored on the returned shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape ConvertToPicture(Microsoft.Office.Interop.PowerPoint.Shape shapeObj, bool blMethod1 = false, bool backReOrder = true)
        {
            if (backReOrder)
            {
                TagShapeName(shapeObj, -1, StringTable.GetString2(60354));
            }

            Microsoft.Office.Interop.PowerPoint.Shape result = null;
            // The name is read before the original is deleted, so it can be given to the result at
            // the end.
            string name = shapeObj.Name;
            try
            {
                Microsoft.Office.Interop.PowerPoint.Slide parent = PowerPointHelpers.GetOwningSlide(shapeObj);
                switch (shapeObj.Type)
                {
                    case MsoShapeType.msoSmartArt:
                        {
                            // The SmartArt must be selected first, because the command acts on the
                            // selection and its output is then read back from the selection. This
                            // path deletes the original but leaves result as null.
                            shapeObj.Select();
                            PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, StringTable.GetString2(64082));
                            Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                            CenterOnShape(shape, shapeObj);
                            shapeObj.Delete();
                            break;
                        }
                    case MsoShapeType.msoTable:
                    case MsoShapeType.msoAutoShape when shapeObj.AutoShapeType == MsoAutoShapeType.msoShapeArc:
                    case MsoShapeType.msoAutoShape when shapeObj.AutoShapeType == MsoAutoShapeType.msoShapePie:
                    case MsoShapeType.msoGraphic:
                    case MsoShapeType.msoInk:
                    case MsoShapeType.msoInkComment:
                    case MsoShapeType.msoChart:
                        {
                            // The original goes onto the clipboard before the paste. When it has
                            // animation effects, a separate pasted copy keeps those effects so
                            // they can be moved onto the new pieces later.
                            PowerPointHelper2.CopyShape(shapeObj);
                            bool hasEffects = false;
                            Microsoft.Office.Interop.PowerPoint.Shape animationCopy = null;
                            if (PowerPointHelpers.HasAnyEffect(shapeObj))
                            {
                                hasEffects = true;
                                animationCopy = PowerPointHelper2.PasteShapeCopy(shapeObj, true, true, true);
                            }

                            ShapeRange shapeRange = parent.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile);
                            // Ungrouping the pasted metafile picture breaks it into drawing
                            // shapes.
                            shapeRange[1].Ungroup();
                            try
                            {
                                shapeRange.Select();
                            }
                            finally
                            {
                                _ = shapeObj.ZOrderPosition;
                                // The newest shape on the slide, the one at index Count, is taken
                                // as the pasted result and centered over the original.
                                Microsoft.Office.Interop.PowerPoint.Shape pastedShape = parent.Shapes[parent.Shapes.Count];
                                CenterOnShape(pastedShape, shapeObj);
                                if (!blMethod1)
                                {
                                    // When blMethod1 is false, the result is ungrouped once more.
                                    // Only if this produces more than one piece is the original
                                    // deleted and the pieces selected; otherwise the original
                                    // stays on the slide. This path never sets result.
                                    ShapeRange ungrouped = parent.Shapes[parent.Shapes.Count].Ungroup();
                                    if (ungrouped.Count > 1)
                                    {
                                        // The start index is computed before the original is
                                        // deleted. For example, 10 shapes and 3 pieces give 6.
                                        int index = parent.Shapes.Count - ungrouped.Count - 1;
                                        shapeObj.Delete();
                                        parent.Shapes[index].Select();
                                        for (int j = index; j <= parent.Shapes.Count; j++)
                                        {
                                            // Passing msoFalse adds each shape to the current
                                            // selection instead of replacing it. This builds the
                                            // selection that receives the copied animation.
                                            parent.Shapes[j].Select(MsoTriState.msoFalse);
                                        }

                                        if (hasEffects && animationCopy != null)
                                        {
                                            ShapeAnimator.CopyAnimationToShapes(animationCopy, PowerPointHelpers.GetSelectedShapeRange());
                                            animationCopy.Delete();
                                        }
                                    }
                                }
                                else
                                {
                                    // When blMethod1 is true, the last shape on the slide is the
                                    // return value. The original is deleted, and a failure to
                                    // delete it is ignored.
                                    result = parent.Shapes[parent.Shapes.Count];
                                    try
                                    {
                                        shapeObj.Delete();
                                    }
                                    catch
                                    {
                                    }
                                    if (hasEffects && animationCopy != null)
                                    {
                                        ShapeAnimator.CopyAnimationToShapes(animationCopy, PowerPointHelpers.GetSelectedShapeRange());
                                        animationCopy.Delete();
                                    }
                                }
                            }

                            break;
                        }
                }
            }
            catch (SystemException)
            {
            }

            // The result gets the original shape's name back and, when backReOrder is set, the
            // same tag as the original received before conversion.
            if (result != null)
            {
                result.Name = name;
                if (backReOrder)
                {
                    TagShapeName(result, -1, StringTable.GetString2(60354));
                }
            }

            return result;
        }

        #endregion
    }
}
