/*
 * Inserts files into the active PowerPoint presentation as shapes or as slides, applies template
 * files, and copies a file's slides into a new presentation. InsertFiles first settles on a target
 * slide. It then either places each file on that slide as a shape (package, picture or imported
 * slide shapes) laid out on a centered grid, or loads whole slides after it. Placed shapes get
 * name tags, optional fill, line and frame styling, and per-file tags, and can then stand in for a
 * list of existing target shapes, matched by tags or by position. ApplyTemplateFile applies a
 * template to the open presentation, or hands the file to CopySlidesFromFile when no presentation
 * is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using static SyvoMex.TaldeMex;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {

        /// <summary>
        /// Returns S_FAILED when no slide can be found or created, or when a step outside the inner
        /// catches throws. Returns E_NONEFILE for an insertType other than 1 to 4, and S_OK
        /// otherwise. Types 1, 3 and 4 put shapes on a single slide, while type 2 inserts slides
        /// after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT InsertFiles(List<string> files, int insertType, bool forceNewSlide = false, bool insertOnly = true, int frameType = 0, int fillMode = 0, Dictionary<string, Dictionary<string, string>> tagsByHash = null, bool matchByTags = false, List<string> names = null, bool fitToSlide = false, bool cropToSlide = true, bool keepAspect = false, bool embed = false, List<Shape> targetShapes = null, bool fillTargets = false)
        {
            Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
            Slide slide = null;
            int index;
            try
            {
                // The default position is after the last slide, and it is used only when nothing
                // is selected.
                index = presentation.Slides.Count + 1;
                if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                {
                    // With slides selected, the slide pane is activated and the highest selected
                    // slide becomes the target; index then points just past that slide.
                    PowerPointTools2.PowerPointHelpers.ActivatePaneOfViewType(PpViewType.ppViewSlide);
                    List<Slide> list = PowerPointTools2.PowerPointHelpers.GetSelectedSlideList();
                    // The selection is sorted with GetSlideNumber before the last entry is taken,
                    // so with slides 4 and 2 selected the shapes go on slide 4 and index becomes
                    // 5.
                    list = list.OrderBy(GetSlideNumber).ToList<Slide>();
                    index = list[list.Count - 1].SlideIndex + 1;
                    slide = list[list.Count - 1];
                }
                // Without a usable selection, the document window is activated and a blank slide
                // is appended at index to serve as the target.
                if (slide == null)
                {
                    PowerPointTools2.PowerPointHelpers.GetActiveDocumentWindow().Activate();
                    slide = presentation.Slides.Add(index, PpSlideLayout.ppLayoutBlank);
                }
                slide.Select();
            }
            catch
            {
            }
            // Slide is still null only if a failure came before it was assigned, and in that case
            // nothing is inserted. A failure in Select alone still lets insertion go on.
            if (slide == null)
            {
                return HRESULT.S_FAILED;
            }
            try
            {
                // Types 1, 3 and 4 share the grid geometry, but only type 1 with more than one
                // file is placed on the grid; every other shape is centered on the slide.
                if (insertType == 1 || insertType == 3 || insertType == 4)
                {
                    SizeF sizeF = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                    float cellSize = 150f;
                    float gap = 20f;
                    // StartX centers one row of files.Count cells, each 150 wide with 20 between
                    // them. On a 960-wide slide with 3 files the row is 490 wide, so startX is
                    // 235.
                    float startX = (sizeF.Width - (cellSize * (float)files.Count + gap * (float)(files.Count - 1))) / 2f;
                    float startY = sizeF.Height / 2f - cellSize / 2f;
                    int columns = files.Count;
                    int rows = 1;
                    // The grid wraps only when the row overflows the slide by more than one cell,
                    // 75 on each side. On a 960-wide slide, 6 files give a 1000-wide row and
                    // startX -20, so they stay in one row; 7 files give -105 and wrap.
                    if (startX < -75f)
                    {
                        // Columns is how many 170-point steps fit in the truncated slide width:
                        // 960 / 170 gives 5. Twelve files then fill 2 rows with 2 left over, so
                        // rows becomes 3, startX becomes 65 and, on a 540-high slide, startY
                        // becomes 25.
                        columns = (int)sizeF.Width / (int)(cellSize + gap);
                        rows = files.Count / columns;
                        if (files.Count % columns != 0)
                        {
                            rows++;
                        }
                        startX = (sizeF.Width - (cellSize * (float)columns + gap * (float)(columns - 1))) / 2f;
                        startY = (sizeF.Height - (cellSize * (float)rows + gap * (float)(rows - 1))) / 2f;
                    }
                    // Collects the shapes that will replace targetShapes. For type 4, each file
                    // reassigns it to that file's imported shapes.
                    List<Shape> insertedShapes = new List<Shape>();
                    for (int i = 0; i < files.Count; i++)
                    {
                        string file = files[i];
                        Shape shape = null;
                        if (insertType == 1)
                        {
                            shape = PowerPointClipboard.PowerPointHelper2.LoadPackageIntoSlide(slide, file);
                        }
                        else if (insertType == 4)
                        {
                            insertedShapes = SlideShapeImport.SlideXmlImporter.LoadSlideShapes(slide, file);
                            if (insertedShapes.Count > 0)
                            {
                                // When a file imports more than one shape, they are grouped so the
                                // rest of the loop handles the file as a single shape.
                                shape = ((insertedShapes.Count <= 1) ? insertedShapes[0] : PowerPointTools2.PowerPointHelpers.ToSlideShapeRange(slide, insertedShapes).Group());
                            }
                        }
                        else
                        {
                            // Width and height of -1 let AddPicture keep the picture's own size,
                            // unless fitToSlide supplies a size fitted to the slide.
                            float width = -1f;
                            float height = -1f;
                            if (fitToSlide)
                            {
                                RectangleF fitRectangle = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangleForFile(sizeF, file, true);
                                width = fitRectangle.Width;
                                height = fitRectangle.Height;
                            }
                            try
                            {
                                // AddPicture2 is tried only outside WPS and for an appVersion
                                // above 2. If it throws, shape stays null and AddPicture below
                                // inserts the picture instead. Either call puts the picture's
                                // top-left corner at the slide center; it is centered properly
                                // further down.
                                if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType != ApplicationType.APP_WPS && (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2)
                                {
                                    shape = slide.Shapes.AddPicture2(file, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, sizeF.Width / 2f, sizeF.Height / 2f, width, height, Microsoft.Office.Core.MsoPictureCompress.msoPictureCompressDocDefault);
                                }
                            }
                            catch
                            {
                            }
                            if (shape == null)
                            {
                                shape = slide.Shapes.AddPicture(file, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, sizeF.Width / 2f, sizeF.Height / 2f, width, height);
                            }
                            // Cropping to the slide needs an appVersion of at least 2 and
                            // cropToSlide set.
                            if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion >= 2 && cropToSlide)
                            {
                                ShapeArrangement.ShapeArranger.GetInstance().CropToSlideSize(shape, false);
                            }
                            ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
                            if (names != null && i < names.Count)
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(78644), names[i % names.Count]);
                            }
                            // The kind tag gets one value for insertType 3 and another for every
                            // other type.
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(72912), (insertType == 3) ? Resources3.StringTable.GetString2(63876) : Resources3.StringTable.GetString2(72424));
                        }
                        // Every file type gets the name and tags here. Names only cover the first
                        // names.Count files; later files keep the base name.
                        if (shape != null)
                        {
                            ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
                            if (names != null && i < names.Count)
                            {
                                ShapeArrangement.ShapeArranger.AppendToShapeName(shape, names[i % names.Count], false);
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(78644), names[i % names.Count]);
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(72912), (insertType == 3) ? Resources3.StringTable.GetString2(63876) : Resources3.StringTable.GetString2(72424));
                            }
                            // FillMode 1 shows the fill and hides the outline, 2 does the reverse,
                            // and any other value leaves the styling as loaded.
                            if (insertType == 1 && fillMode > 0)
                            {
                                if (shape.Type == MsoShapeType.msoGroup)
                                {
                                    // Each group member is styled on its own, and a member that
                                    // throws on Fill or Line is skipped without stopping the
                                    // others.
                                    foreach (Shape groupItem in shape.GroupItems)
                                    {
                                        try
                                        {
                                            if (fillMode == 1)
                                            {
                                                groupItem.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                                groupItem.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                            }
                                            else if (fillMode == 2)
                                            {
                                                groupItem.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                                groupItem.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else if (fillMode == 1)
                                {
                                    shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                }
                                else if (fillMode == 2)
                                {
                                    shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                }
                            }
                            if (insertType == 1 && frameType > 0)
                            {
                                RectangleF bounds = Layout.GeometryHelper.GetShapeBounds(shape, 1f, 1f);
                                PointF center = Layout.GeometryHelper.GetShapeCenter(shape);
                                // The frame is a square 1.618 times the longer side of the shape's
                                // bounds, centered on the shape. A 100 by 60 shape gets a 161.8
                                // square whose left edge sits 80.9 left of the shape's center.
                                float frameSize = ((bounds.Width > bounds.Height) ? bounds.Width : bounds.Height) * 1.618f;
                                // FrameType 2 gives a rectangle, 1 gives an oval, and any other
                                // positive value gives a rounded rectangle.
                                Shape frame = slide.Shapes.AddShape((frameType == 2) ? MsoAutoShapeType.msoShapeRectangle : ((frameType == 1) ? MsoAutoShapeType.msoShapeOval : MsoAutoShapeType.msoShapeRoundedRectangle), center.X - frameSize / 2f, center.Y - frameSize / 2f, frameSize, frameSize);
                                // With the outline-only fillMode 2 the frame is left unfilled;
                                // otherwise it gets a solid fill at 10 percent transparency.
                                if (fillMode != 2)
                                {
                                    frame.Fill.Solid();
                                    frame.Fill.ForeColor.RGB = 15790320;
                                    frame.Fill.Transparency = 0.1f;
                                }
                                else
                                {
                                    frame.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                }
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(frame, Resources3.StringTable.GetString2(62064), Resources3.StringTable.GetString2(57888));
                                // The frame outline takes the shape's line color when
                                // GetUniformLineColor finds a single color; a result of -1 keeps
                                // the default outline.
                                int lineColor = ShapeArrangement.ShapeArranger.GetInstance().GetUniformLineColor(shape);
                                if (lineColor != -1)
                                {
                                    frame.Line.ForeColor.RGB = lineColor;
                                }
                                // When the ZOrder feature is available, the frame's z-order is set
                                // from the shape's index as found by FindShapeIndex.
                                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrder))
                                {
                                    ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(frame, PowerPointTools2.PowerPointHelpers.FindShapeIndex(shape));
                                }
                                List<Shape> shapes = new List<Shape>
                                {
                                    shape,
                                    frame
                                };
                                // Shape and frame are grouped, and from here on the group stands
                                // for the file in tagging, positioning and replacement.
                                shape = PowerPointTools2.PowerPointHelpers.ToShapeRange(shapes).Group();
                            }
                            // Tags listed under the file's hash are copied onto the shape; files
                            // whose hash is not in tagsByHash get no extra tags.
                            if (tagsByHash != null && tagsByHash.Count > 0 && tagsByHash.ContainsKey(Hashing.FileHashHelper.GetFileHash(file)))
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in tagsByHash[Hashing.FileHashHelper.GetFileHash(file)])
                                {
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, keyValuePair.Key, keyValuePair.Value);
                                }
                            }
                            // While targets are being replaced, the first targetShapes.Count
                            // shapes skip positioning and the later naming, because each of them
                            // takes a target's place below. Shapes beyond that count are placed
                            // like plain inserts.
                            if (targetShapes != null && !insertOnly)
                            {
                                insertedShapes.Add(shape);
                                if (insertedShapes.Count <= targetShapes.Count)
                                {
                                    continue;
                                }
                            }
                            if (insertType == 1 && files.Count > 1)
                            {
                                // Each shape is scaled to fit a 150 by 150 cell and centered in
                                // cell i. With 5 columns, i = 7 is column 2 of row 1, so its
                                // center x is 2 × 170 + startX + 75.
                                RectangleF cellRectangle = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(cellSize, 150f), new SizeF(shape.Width, shape.Height), false);
                                shape.Width = cellRectangle.Width;
                                shape.Height = cellRectangle.Height;
                                PointF cellCenter = new PointF((float)(i % columns) * (cellSize + gap) + startX + cellSize / 2f, (float)(i / columns) * (cellSize + gap) + startY + cellSize / 2f);
                                ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(shape, cellCenter);
                            }
                            else
                            {
                                // A single file, or any type other than 1, is centered on the
                                // slide.
                                ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(shape, new PointF(sizeF.Width / 2f, sizeF.Height / 2f));
                            }
                            if (shape != null)
                            {
                                ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
                                if (names != null && i < names.Count)
                                {
                                    ShapeArrangement.ShapeArranger.AppendToShapeName(shape, names[i % names.Count], false);
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(78644), names[i % names.Count]);
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(72912), (insertType == 3) ? Resources3.StringTable.GetString2(63876) : Resources3.StringTable.GetString2(72424));
                                }
                            }
                        }
                    }
                    // Replacement runs only when targets were given, insertOnly is false and at
                    // least one shape was collected.
                    if (targetShapes != null && !insertOnly && insertedShapes.Count > 0)
                    {
                        List<Shape> replacedShapes = new List<Shape>();
                        if (matchByTags)
                        {
                            foreach (Shape newShape in insertedShapes)
                            {
                                // Each new shape takes the first target whose tags match, and that
                                // target is removed so no second shape can claim it. New shapes
                                // with no match stay on the slide but drop out of the result list.
                                Shape target = targetShapes.Find((Shape item) => this.HaveMatchingTags(item, newShape));
                                if (target != null)
                                {
                                    Shape replaced = ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(target, newShape, true, true, false, true, insertType == 3, false, true, false);
                                    targetShapes.Remove(target);
                                    replacedShapes.Add(replaced);
                                }
                            }
                            insertedShapes = replacedShapes;
                        }
                        else
                        {
                            // FillAllTargets ends true only if the list is not empty and every
                            // target is a non-picture shape with a picture or solid fill, with
                            // fillTargets set and insertType 3. The first target that fails these
                            // tests clears it and ends the scan.
                            bool fillAllTargets = false;
                            for (int j = 0; j < targetShapes.Count; j++)
                            {
                                if (fillTargets && targetShapes[j].Type != MsoShapeType.msoPicture && insertType == 3 && (targetShapes[j].Fill.Type == MsoFillType.msoFillPicture || targetShapes[j].Fill.Type == MsoFillType.msoFillSolid))
                                {
                                    fillAllTargets = true;
                                    continue;
                                }
                                fillAllTargets = false;
                                break;
                            }
                            if (fillAllTargets && fillTargets && insertType == 3)
                            {
                                // One file fills every target with the same image. Several files
                                // are dealt out in turn, so with 2 files and 5 targets the targets
                                // get files 0, 1, 0, 1, 0.
                                if (files.Count == 1)
                                {
                                    ShapeArrangement.ShapeArranger.GetInstance().FillShapesWithImage(targetShapes, files[0], false, null, null, false);
                                }
                                else if (files.Count > 1)
                                {
                                    for (int k = 0; k < targetShapes.Count; k++)
                                    {
                                        ShapeArrangement.ShapeArranger.GetInstance().FillShapeWithPicture(targetShapes[k], files[k % files.Count]);
                                    }
                                }
                                // Since the targets now show the pictures themselves, the inserted
                                // shapes are deleted and the targets become the result.
                                try
                                {
                                    if (insertedShapes.Count > 0)
                                    {
                                        foreach (Shape insertedShape in insertedShapes)
                                        {
                                            insertedShape.Delete();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                insertedShapes = targetShapes;
                            }
                            else
                            {
                                List<Shape> shapesToDelete = new List<Shape>();
                                // A throw here stops work on the remaining targets, but
                                // replacements already made are kept and queued sources are still
                                // deleted below.
                                try
                                {
                                    for (int l = 0; l < targetShapes.Count; l++)
                                    {
                                        // When there are more targets than inserted shapes, pasted
                                        // copies fill the gap in turn: with 2 inserted shapes and
                                        // 5 targets, targets 2, 3 and 4 get copies of shapes 0, 1
                                        // and 0.
                                        Shape source = (l < insertedShapes.Count) ? insertedShapes[l] : PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(insertedShapes[l % insertedShapes.Count], true, true, true);
                                        // A fillable non-picture target keeps its own shape. The
                                        // file becomes its picture fill, the source's picture
                                        // effects are copied onto it, and the source is queued for
                                        // deletion.
                                        if (fillTargets && targetShapes[l].Type != MsoShapeType.msoPicture && insertType == 3 && (targetShapes[l].Fill.Type == MsoFillType.msoFillPicture || targetShapes[l].Fill.Type == MsoFillType.msoFillSolid))
                                        {
                                            ShapeArrangement.ShapeArranger.TagShapeName(targetShapes[l], -1, Resources3.StringTable.GetString2(60354));
                                            ShapeArrangement.ShapeArranger.GetInstance().FillShapeWithPicture(targetShapes[l], files[l % files.Count]);
                                            ShapeArrangement.ShapeArranger.GetInstance().CopyPictureEffects(source, targetShapes[l]);
                                            shapesToDelete.Add(source);
                                            replacedShapes.Add(targetShapes[l]);
                                        }
                                        else if (fillTargets && insertType == 3 && targetShapes[l].Type == MsoShapeType.msoPicture)
                                        {
                                            // A picture target is replaced by the source after the
                                            // source's crop is reset, its size is fitted against
                                            // the target's size, and it is cropped to exactly that
                                            // size.
                                            source.PictureFormat.CropTop = 0f;
                                            source.PictureFormat.CropLeft = 0f;
                                            source.PictureFormat.CropRight = 0f;
                                            source.PictureFormat.CropBottom = 0f;
                                            RectangleF targetRectangle = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(targetShapes[l].Width, targetShapes[l].Height), new SizeF(source.Width, source.Height), true);
                                            source.Width = targetRectangle.Width;
                                            source.Height = targetRectangle.Height;
                                            ShapeArrangement.ShapeArranger.GetInstance().CropPictureToSize(source, new SizeF(targetShapes[l].Width, targetShapes[l].Height), true, 0);
                                            Shape replaced = ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(targetShapes[l], source, true, true, false, true, insertType == 3, false, true, false);
                                            replacedShapes.Add(replaced);
                                        }
                                        else
                                        {
                                            // Before a pasted copy replaces a target, pending
                                            // window messages are processed on both sides of a 100
                                            // ms pause.
                                            if (l >= insertedShapes.Count)
                                            {
                                                System.Windows.Forms.Application.DoEvents();
                                                Thread.Sleep(100);
                                                System.Windows.Forms.Application.DoEvents();
                                            }
                                            // Any other target is replaced outright by the source
                                            // shape.
                                            source = ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(targetShapes[l], source, true, true, false, true, insertType == 3, false, true, false);
                                            replacedShapes.Add(source);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                // Queued sources are deleted only after every target is handled,
                                // because later copies may still be pasted from them.
                                try
                                {
                                    if (shapesToDelete.Count > 0)
                                    {
                                        foreach (Shape shapeToDelete in shapesToDelete)
                                        {
                                            shapeToDelete.Delete();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                insertedShapes = replacedShapes;
                            }
                        }
                        // The first Select replaces the current selection with the first result.
                        // The loop then adds each result (msoFalse adds to the selection), leaving
                        // the whole result list selected.
                        insertedShapes[0].Select(MsoTriState.msoTrue);
                        for (int m = 0; m < insertedShapes.Count; m++)
                        {
                            insertedShapes[m].Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else if (insertType == 2)
                {
                    int n = 0;
                    while (n < files.Count)
                    {
                        string slideFile = files[n];
                        // Each file's slides go after the current slide, and slide then moves to
                        // the last slide loaded. This keeps the files in list order after the
                        // starting slide.
                        SlideRange slideRange = PowerPointClipboard.PowerPointHelper2.LoadSlidesFromFile(presentation, slideFile, slide.SlideIndex);
                        slide = slideRange[slideRange.Count];
                        // Tags listed under the file's hash go onto the last slide loaded from
                        // that file.
                        if (tagsByHash != null && tagsByHash.Count > 0 && tagsByHash.ContainsKey(Hashing.FileHashHelper.GetFileHash(slideFile)))
                        {
                            foreach (KeyValuePair<string, string> keyValuePair2 in tagsByHash[Hashing.FileHashHelper.GetFileHash(slideFile)])
                            {
                                PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, keyValuePair2.Key, keyValuePair2.Value);
                            }
                        }
                        if (slide != null && names != null && n < names.Count)
                        {
                            // Only the first names.Count files get a name tag on their slide.
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(77772), names[n % names.Count]);
                        }
                        n++;
                    }
                }
                else
                {
                    // Any insertType outside 1 to 4 inserts nothing, although a new blank slide
                    // may already have been added above.
                    return HRESULT.E_NONEFILE;
                }
            }
            catch
            {
                // Any exception not caught further in returns S_FAILED, and shapes or slides added
                // before it remain in the presentation.
                return HRESULT.S_FAILED;
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Returns true only when both shapes have tag dictionaries that hold the same two keys
        /// with equal values. A null dictionary or a missing key on either side gives false, and
        /// values are compared as exact, case-sensitive strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HaveMatchingTags(Shape first, Shape second)
        {
            Dictionary<string, string> dictionary = PowerPointTools2.PowerPointHelpers.GetShapeTags(first);
            Dictionary<string, string> dictionary2 = PowerPointTools2.PowerPointHelpers.GetShapeTags(second);
            if (dictionary != null && dictionary2 != null && dictionary.ContainsKey(Resources3.StringTable.GetString2(78686)) && dictionary.ContainsKey(Resources3.StringTable.GetString2(78702)) && dictionary2.ContainsKey(Resources3.StringTable.GetString2(78686)) && dictionary2.ContainsKey(Resources3.StringTable.GetString2(78702)) && dictionary[Resources3.StringTable.GetString2(78686)] == dictionary2[Resources3.StringTable.GetString2(78686)] && dictionary[Resources3.StringTable.GetString2(78702)] == dictionary2[Resources3.StringTable.GetString2(78702)])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A file whose extension is neither of the two accepted ones is renamed on disk by
        /// appending one, picked by whether appVersion is MSO_2003. The file is moved, not copied,
        /// so the old path no longer exists afterwards. The extension check is case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyTemplateFile(string templatePath, string templateTag = "")
        {
            if (!string.Equals(Path.GetExtension(templatePath), Resources3.StringTable.GetString2(78724)) && !string.Equals(Path.GetExtension(templatePath), Resources3.StringTable.GetString2(67636)))
            {
                string path = templatePath;
                templatePath += ((App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2003) ? Resources3.StringTable.GetString2(78724) : Resources3.StringTable.GetString2(67636));
                File.Move(path, templatePath);
            }
            // The undo entry is started before any change is made to the presentation.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            if (PowerPointTools2.PowerPointHelpers.HasActivePresentation())
            {
                // A presentation with no slides gets a blank first slide before the template is
                // applied.
                if (!PowerPointTools2.PowerPointHelpers.HasPresentationSlides())
                {
                    PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                }
                try
                {
                    // Tagged layouts are removed before ApplyTemplate brings in the new design.
                    RemoveTaggedLayouts();
                    PowerPointTools2.PowerPointHelpers.GetActivePresentation().ApplyTemplate(templatePath);
                    // The template tag is stored only when templateTag is not empty; both paths
                    // return S_OK.
                    if (templateTag != "")
                    {
                        PowerPointTools2.PowerPointHelpers.SetPresentationTag(PowerPointTools2.PowerPointHelpers.GetActivePresentation(), Resources3.StringTable.GetString2(78736), templateTag);
                        return HRESULT.S_OK;
                    }
                }
                catch (SystemException)
                {
                    // Only SystemException is turned into S_FAILED; other exceptions reach the
                    // caller.
                    return HRESULT.S_FAILED;
                }
                return HRESULT.S_OK;
            }
            // With no open presentation, the template's slides are copied into a new presentation
            // instead.
            return this.CopySlidesFromFile(templatePath);
        }

        /// <summary>
        /// Opens the file read-only without a window, builds a new presentation that uses it as
        /// template, copies a custom slide size, and moves every slide across through the
        /// clipboard. Returns S_OK on every path that returns; exceptions from Open or the later
        /// COM calls reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT CopySlidesFromFile(string fileName)
        {
            Presentation presentation = PowerPointTools2.PowerPointHelpers.GetPowerPointApp().Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
            if (presentation != null)
            {
                Presentation presentation2 = PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);
                if (presentation2 != null)
                {
                    // Applying the same file as template brings its masters and layouts into the
                    // new presentation before the slides are pasted.
                    presentation2.ApplyTemplate(fileName);
                    PageSetup pageSetup = presentation.PageSetup;
                    if (pageSetup != null)
                    {
                        PageSetup pageSetup2 = presentation2.PageSetup;
                        // Only a custom slide size is copied across, and a width or height that is
                        // zero or less is left as the new presentation has it.
                        if (pageSetup.SlideSize == PpSlideSizeType.ppSlideSizeCustom)
                        {
                            float slideHeight = pageSetup.SlideHeight;
                            float slideWidth = pageSetup.SlideWidth;
                            if (slideWidth > 0f)
                            {
                                pageSetup2.SlideWidth = slideWidth;
                            }
                            if (slideHeight > 0f)
                            {
                                pageSetup2.SlideHeight = slideHeight;
                            }
                        }
                    }
                    Slides slides = presentation.Slides;
                    if (slides != null)
                    {
                        // Range with Type.Missing covers every slide of the opened file.
                        SlideRange slideRange = slides.Range(Type.Missing);
                        if (slideRange != null)
                        {
                            // Copying puts the slides on the system clipboard, replacing whatever
                            // it held.
                            slideRange.Copy();
                            Slides slides2 = presentation2.Slides;
                            if (slides2 != null)
                            {
                                // The pasted slides are added to the new presentation; its first
                                // slide is then selected and the hidden source presentation is
                                // closed.
                                SlideRange slideRange2 = slides2.Paste(-1);
                                if (slideRange2 != null)
                                {
                                    slides2[1].Select();
                                    presentation.Close();
                                }
                            }
                        }
                    }
                }
            }
            return HRESULT.S_OK;
        }
    }
}
