/*
 * Adds slide-editing commands to the animation form. It builds click-triggered show/hide sequences
 * among the selected shapes, opens a centered palette window, creates picture slides from chosen
 * files, inserts blurred picture copies of shapes, changes text to upper or lower case, and
 * shuffles shape positions. Each handler reads the live PowerPoint selection and the modifier keys
 * through the helper classes, then writes straight to the presentation through the Office interop
 * objects. The only inputs the handlers share are the keys held at click time and the number typed
 * in the search box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SlideTools
{
    internal partial class AnimationForm : App.Common.TitleBarForm, Editing.IItemEditor
    {
/// <summary>
/// Turns the first two selected shapes into a click toggle, optionally tied to a third or fourth
/// shape. Every sequence is an interactive sequence on the first shape's timeline, keyed to clicks
/// on one shape. Clicking first hides it and shows second. Clicking second hides it and shows
/// first. With exactly three shapes, the third gets a colour flash: it changes to a random
/// highlight colour and back to its original fill or font colour. With four or more, the third and
/// fourth act as extra show/hide triggers. Fewer than two selected shapes does nothing, and shapes
/// past the fourth are ignored.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
                private void BuildInteractiveSequences(object sender, EventArgs e)
                {
                    // Starts empty so the count checks below are safe even when the helper finds
                    // no selection.
                    List<Microsoft.Office.Interop.PowerPoint.Shape> selectedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                    {
                        selectedShapes = PowerPointTools2.PowerPointHelpers.CollectSelectedShapes();
                        if (selectedShapes.Count >= 2)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape firstShape = selectedShapes[0];
                            Microsoft.Office.Interop.PowerPoint.Shape secondShape = selectedShapes[1];
                            // All sequences go on this single timeline, so the whole group of
                            // shapes is assumed to be on the first shape's slide.
                            Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(firstShape);
                            Microsoft.Office.Interop.PowerPoint.Shape thirdShape = null;
                            Microsoft.Office.Interop.PowerPoint.Shape fourthShape = null;
                            bool isTextShape = false;
                            // Picked once per call, so every highlight step in this run uses the
                            // same colour, and each new run gets a new colour.
                            int highlightColor = Conversion.ColorMatcher.RandomBgrHex();
                            Microsoft.Office.Interop.PowerPoint.Sequence sequence;
                            Microsoft.Office.Interop.PowerPoint.Effect effect;
                            Microsoft.Office.Interop.PowerPoint.Sequence colorSequence;
                            Microsoft.Office.Interop.PowerPoint.Effect colorEffect;
                            if (selectedShapes.Count >= 3)
                            {
                                thirdShape = selectedShapes[2];
                                // Decides whether the colour steps change the font colour or the
                                // fill colour of the third shape. The same flag is reused for the
                                // restore steps further down.
                                isTextShape = ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(thirdShape);
                                if (selectedShapes.Count > 3)
                                {
                                    fourthShape = selectedShapes[3];
                                    // Four-shape case. The -1 index adds the sequence at the end
                                    // of the existing interactive sequences. This one fires when
                                    // the third shape is clicked.
                                    sequence = timeLine.InteractiveSequences.Add(-1);
                                    // An Appear effect with Exit set to true makes the target
                                    // disappear. So the click hides the third shape itself.
                                    effect = sequence.AddTriggerEffect(thirdShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    // Setting WithPrevious makes this step play together with the
                                    // click step above, not wait for another click. The same
                                    // pattern is used for every follow-on effect in this method.
                                    effect = sequence.AddTriggerEffect(fourthShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    effect = sequence.AddTriggerEffect(firstShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    effect = sequence.AddTriggerEffect(secondShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    // Mirror sequence triggered by the fourth shape. It hides the
                                    // fourth, shows the third, hides second and shows first,
                                    // undoing what the third-shape trigger did.
                                    sequence = timeLine.InteractiveSequences.Add(-1);
                                    effect = sequence.AddTriggerEffect(fourthShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, fourthShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    effect = sequence.AddTriggerEffect(thirdShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, fourthShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    effect = sequence.AddTriggerEffect(secondShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, fourthShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    effect = sequence.AddTriggerEffect(firstShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, fourthShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                }
                                else
                                {
                                    // Exactly three shapes. A click on the third shape flashes it
                                    // to the highlight colour over 0.1 seconds, hiding first and
                                    // showing second.
                                    colorSequence = timeLine.InteractiveSequences.Add(-1);
                                    colorEffect = colorSequence.AddTriggerEffect(thirdShape, isTextShape ? Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor : Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    // Behaviors is a 1-based COM collection. Item 1 is the colour
                                    // behaviour that the ChangeFillColor or ChangeFontColor effect
                                    // creates.
                                    colorEffect.Behaviors[1].ColorEffect.To.RGB = highlightColor;
                                    colorEffect.Timing.Duration = 0.1f;
                                    colorEffect = colorSequence.AddTriggerEffect(firstShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    colorEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    colorEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    colorEffect = colorSequence.AddTriggerEffect(secondShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    colorEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    // This step keeps the default OnShapeClick timing, so it waits
                                    // for a second click on the third shape. That click starts a
                                    // new group that undoes the first one.
                                    colorEffect = colorSequence.AddTriggerEffect(thirdShape, isTextShape ? Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor : Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    // The restore colour is read from the shape now, while the
                                    // sequence is being built. If the shape's colour changes
                                    // later, the animation still restores this snapshot.
                                    colorEffect.Behaviors[1].ColorEffect.To.RGB = (isTextShape ? thirdShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB : thirdShape.Fill.ForeColor.RGB);
                                    colorEffect.Timing.Duration = 0.1f;
                                    // In the second click group, second is hidden and first shown
                                    // again, which returns the pair to their starting state.
                                    colorEffect = colorSequence.AddTriggerEffect(secondShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    colorEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    colorEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    colorEffect = colorSequence.AddTriggerEffect(firstShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, thirdShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    colorEffect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                }
                            }
                            // Runs for every selection of two or more shapes. Clicking the first
                            // shape hides it and shows the second.
                            sequence = timeLine.InteractiveSequences.Add(-1);
                            effect = sequence.AddTriggerEffect(firstShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, firstShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                            effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            effect = sequence.AddTriggerEffect(secondShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, firstShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                            effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            // With a third shape, the first-shape trigger also hides the third
                            // (four shapes) or flashes it to the highlight colour (three shapes).
                            if (thirdShape != null)
                            {
                                if (fourthShape != null)
                                {
                                    effect = sequence.AddTriggerEffect(thirdShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, firstShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                }
                                else
                                {
                                    effect = sequence.AddTriggerEffect(thirdShape, isTextShape ? Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor : Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, firstShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Behaviors[1].ColorEffect.To.RGB = highlightColor;
                                    effect.Timing.Duration = 0.1f;
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                }
                            }
                            // Reverse trigger. Clicking the second shape hides it and shows the
                            // first again.
                            sequence = timeLine.InteractiveSequences.Add(-1);
                            effect = sequence.AddTriggerEffect(secondShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, secondShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                            effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            effect = sequence.AddTriggerEffect(firstShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, secondShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                            effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            if (thirdShape != null)
                            {
                                if (fourthShape != null)
                                {
                                    // Four-shape case. The second-shape trigger also hides the
                                    // fourth, then the method returns because there are no colour
                                    // steps to add.
                                    effect = sequence.AddTriggerEffect(fourthShape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, secondShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                    effect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    return;
                                }
                                // Three-shape case. The second-shape trigger brings the third back
                                // to the colour captured from the shape while the sequences are
                                // built, matching the highlight set by the first-shape trigger.
                                effect = sequence.AddTriggerEffect(thirdShape, isTextShape ? Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor : Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, secondShape, "", Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                                effect.Behaviors[1].ColorEffect.To.RGB = (isTextShape ? thirdShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB : thirdShape.Fill.ForeColor.RGB);
                                effect.Timing.Duration = 0.1f;
                                effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            }
                        }
                    }
                }

        /// <summary>
        /// Opens the palette extractor window as a topmost window centered on the active PowerPoint
        /// window. Example: a window center of (800, 450) and a 400×300 form put its top-left
        /// corner at (600, 300).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
                        private void ShowCenteredPanel(object sender, EventArgs e)
                        {
                            PaletteExtractor.PaletteExtractorForm paletteExtractorForm = new PaletteExtractor.PaletteExtractorForm();
                            Point point = PowerPointTools2.PowerPointHelpers.GetActiveWindowCenter();
                            paletteExtractorForm.Location = new Point(point.X - paletteExtractorForm.Width / 2, point.Y - paletteExtractorForm.Height / 2);
                            paletteExtractorForm.TopMost = true;
                            // Location and TopMost are set before this call, so the window appears
                            // in its final place.
                            paletteExtractorForm.RestoreWindow();
                        }

    /// <summary>
    /// Lets the user pick one or more files and adds one blank slide per file. Each slide holds
    /// that picture, fitted to the slide size.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
                private void CreateSlidesFromList(object sender, EventArgs e)
                {
                    int count = 1;
                    if (PowerPointTools2.PowerPointHelpers.IsShiftPressed() && !string.IsNullOrEmpty(searchBox.Text))
                    {
                        int.TryParse(searchBox.Text, out count);
                    }
                    // Returns without changes when the user picks nothing, because the count check
                    // below sees an empty list.
                    List<string> fileNames = ShapeArrangement.ShapeArranger.GetInstance().PickFileNames(true, Resources3.StringTable.GetString2(60798), Resources3.StringTable.GetString2(154186));
                    if (fileNames.Count <= 0)
                    {
                        return;
                    }
                    Slides slides = PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides;
                    SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                    // By default the new slides go after the last slide. With slides selected,
                    // they go right after the first selected slide; that collection is 1-based, so
                    // [1] is its first item.
                    int insertIndex = slides.Count + 1;
                    if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                    {
                        insertIndex = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1].SlideIndex + 1;
                    }
                    using (List<string>.Enumerator enumerator = fileNames.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            string current = enumerator.Current;
                            // Each file's position in the list offsets the insert index. Example:
                            // insertIndex 4 with three files gives slides 4, 5 and 6, in the order
                            // the files were picked.
                            Slide slide = slides.Add(insertIndex + fileNames.IndexOf(current), PpSlideLayout.ppLayoutBlank);
                            Microsoft.Office.Interop.PowerPoint.Shape shape = ShapeArrangement.ShapeArranger.GetInstance().AddPictureToSlide(slide, current, 0f, 0f, -1f, -1f);
                            // Computes a rectangle that fits the picture's current size into the
                            // slide size.
                            RectangleF rectangleF = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(slideSize, new SizeF(shape.Width, shape.Height), false);
                            // Aspect lock is turned off so that setting Width and then Height
                            // applies the computed rectangle exactly. With the lock on, the Height
                            // assignment would also rescale the width.
                            shape.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
                            shape.Width = rectangleF.Width;
                            shape.Height = rectangleF.Height;
                            shape.Left = rectangleF.Left;
                            shape.Top = rectangleF.Top;
                        }
                    }
                }

    /// <summary>
    /// Exports each selected shape as an image, blurs it, and inserts the result as a new picture
    /// over the original. The picture takes the original's position, size and z-order, and the
    /// original shape stays on the slide.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
                private void ConvertShapesToImages(object sender, EventArgs e)
                {
                    if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                    {
                        // Shows a warning and stops when nothing is selected.
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201812), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                        return;
                    }
                    // The blur strength defaults to 20. Any integer typed in the search box
                    // replaces it, including 0 or negative values, because only a failed parse
                    // keeps the default.
                    int blurAmount = 20;
                    int parsedAmount = 0;
                    if (int.TryParse(searchBox.Text, out parsedAmount))
                    {
                        blurAmount = parsedAmount;
                    }
                    int blurMode = 0;
                    // The modifier keys choose the blur mode. The combined checks come first,
                    // because Shift alone or Alt alone would otherwise also match a two-key
                    // combination. Ctrl+Shift gives 1, Ctrl+Alt 2, Shift 3, Alt 4. No keys, or
                    // Ctrl alone, gives 0, the plain blur.
                    if (PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsShiftPressed())
                    {
                        blurMode = 1;
                    }
                    else if (PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsAltPressed())
                    {
                        blurMode = 2;
                    }
                    else if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
                    {
                        blurMode = 3;
                    }
                    else if (PowerPointTools2.PowerPointHelpers.IsAltPressed())
                    {
                        blurMode = 4;
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
                    {
                        string path = PowerPointClipboard.PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
                        Bitmap bitmap = (Bitmap)System.Drawing.Image.FromFile(path);
                        Bitmap blurred = null;
                        // Modes 1 to 4 go to the directional blur as its direction argument. Mode
                        // 0 blurs a clone of the whole bitmap in place through the ref parameters.
                        if (blurMode > 0)
                        {
                            blurred = ImageProcessing.ImageEffects.ApplyDirectionalBlur(bitmap, blurAmount, blurMode);
                        }
                        else
                        {
                            blurred = (Bitmap)bitmap.Clone();
                            Rectangle rect = new Rectangle(Point.Empty, blurred.Size);
                            ImageProcessing.ImageEffects.ApplyBlurEffect(ref blurred, ref rect, blurAmount, false);
                        }
                        string tempDirectory = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(81208);
                        PathHelper.DirectoryCreate(tempDirectory);
                        // A new GUID gives each output file its own name, so shapes processed in
                        // the same run or in earlier runs never overwrite each other.
                        string outputPath = tempDirectory + Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(58226);
                        blurred.Save(outputPath, ImageFormat.Png);
                        // If the save left no file, that shape is skipped and the loop continues
                        // with the others.
                        if (!File.Exists(outputPath))
                        {
                            continue;
                        }
                        // The picture is moved and resized to the original shape's box, then
                        // placed at the original's z-order position, so it covers the same area.
                        Microsoft.Office.Interop.PowerPoint.Shape picture = ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(outputPath, 0f, 0f, -1f, -1f, false);
                        picture.Left = shape.Left;
                        picture.Top = shape.Top;
                        picture.Width = shape.Width;
                        picture.Height = shape.Height;
                        ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(picture, shape.ZOrderPosition);
                    }
                }

    /// <summary>
    /// Changes the text of the selected shapes to upper case, or to lower case while Ctrl is held.
    /// Shapes without editable text are skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
                private void ToggleTextCase(object sender, EventArgs e)
                {
                    if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                    {
                        // When the selection includes shapes inside a group, the leaf shapes are
                        // used so that grouped text boxes are reached too.
                        Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = (PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes() ? PowerPointTools2.PowerPointHelpers.GetSelectedLeafShapeRange() : PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(shape))
                            {
                                // The Ctrl state is read again for every shape, so all shapes use
                                // the key state at the moment each is processed.
                                shape.TextFrame2.TextRange.Text = (!PowerPointTools2.PowerPointHelpers.IsControlPressed()) ? shape.TextFrame2.TextRange.Text.ToUpper() : shape.TextFrame2.TextRange.Text.ToLower();
                            }
                        }
                    }
                }

        /// <summary>
        /// Reference equality. Both parameters are typed object, so == compares references, not
        /// values. It serves as the pair predicate for the shuffle in ArrangeShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSameObject(object first, object second)
        {
            return first == second;
        }

    /// <summary>
    /// Swaps the selected shapes' positions by shuffling a snapshot of their bounds and giving each
    /// shape one shuffled entry. Without Ctrl, only centers move. With Ctrl, each shape also takes
    /// the rotation of its new slot, and is cropped (pictures) or fitted (other shapes) into the
    /// slot's box. A selection of zero or one shape does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
            private void ArrangeShapes(object sender, EventArgs e)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> selectionShapes = PowerPointTools2.PowerPointHelpers.GetShapesOfSelection();
                if (selectionShapes.Count > 1)
                {
                    // Bounds are captured for every shape before anything moves, so later moves in
                    // the loop cannot change the slots that earlier shapes are assigned to.
                    List<ShapeBounds> boundsList = new List<ShapeBounds>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in selectionShapes)
                    {
                        boundsList.Add(new ShapeBounds(item));
                    }
                    boundsList = Shuffling.ListShuffler.ShuffleAvoidingPairs(boundsList, new Shuffling.ListShuffler.PairPredicate(IsSameObject));
                    for (int i = 0; i < boundsList.Count; i++)
                    {
                        // The shape list keeps its original order while boundsList is shuffled, so
                        // index i pairs shape i with a possibly different shape's old slot.
                        Microsoft.Office.Interop.PowerPoint.Shape shape = selectionShapes[i];
                        if (!PowerPointTools2.PowerPointHelpers.IsControlPressed())
                        {
                            // Center of the target slot. Example: Left 100, Width 50, Top 20,
                            // Height 40 gives (125, 40).
                            PointF point = new PointF(boundsList[i].Bounds.Left + boundsList[i].Bounds.Width / 2f, boundsList[i].Bounds.Top + boundsList[i].Bounds.Height / 2f);
                            ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(shape, point);
                            continue;
                        }
                        shape.Rotation = boundsList[i].Rotation;
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsPictureShape(shape))
                        {
                            // Pictures are cropped to the slot's size and then centered in it, so
                            // they fill the slot rather than being stretched.
                            ShapeArrangement.ShapeArranger.GetInstance().CropPictureToSize(shape, boundsList[i].Bounds.Size, true, 0);
                            PointF point2 = new PointF(boundsList[i].Bounds.Left + boundsList[i].Bounds.Width / 2f, boundsList[i].Bounds.Top + boundsList[i].Bounds.Height / 2f);
                            ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(shape, point2);
                            continue;
                        }
                        // Other shapes are fitted into the slot's bounds, starting from their
                        // current rectangle, and then take the fitted size and position.
                        RectangleF rectangleF = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangleInBounds(boundsList[i].Bounds, new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height), false);
                        shape.Width = rectangleF.Width;
                        shape.Height = rectangleF.Height;
                        shape.Left = rectangleF.Left;
                        shape.Top = rectangleF.Top;
                    }
                }
            }
    }
}
