/*
 * Lays shapes out on PowerPoint slides: a ring of pie or arc segments with optional rotated
 * labels, a grid of pictures picked from disk, pictures fitted or cropped to a box, guides on a
 * shape's edges, and a rotation that rebuilds a shape through a merge with a rotated square.
 * Pictures come from file dialogs and are loaded through LoadSlideShapes or AddPicture. They are
 * sized through ComputeFitRectangle or GetCroppedImageRect, placed in points, and then selected
 * with SelectShapes. Guide methods switch the window display on or off and add or delete
 * presentation guides, each step behind a feature check with its exceptions swallowed. The one
 * shared state is the flipToggle field, read by IsToggled and inverted by ToggleFlag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Color = System.Drawing.Color;
using Layout;
using PowerPointTools2;
using Telemetry.Usage;
using OfficeFeatures;
using Conversion;
using App.Animation.Shared;





#pragma warning disable 
namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Builds a ring where every segment shares the same cX by cY box centred on (centerX,
        /// centerY), groups everything, and fills dictionary with key 0 for the group, 1 for the
        /// segments (or the oval) and 2 for the labels. Dictionary.Add throws on a key that is
        /// already present, so the caller must pass a dictionary without keys 0 to 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildShapeRing(Microsoft.Office.Interop.PowerPoint.Slide slide, int numContainer, float cX, float cY, float centerX, float centerY, bool addShape, bool addIndex, bool addCenter, ref Dictionary<int, List<Microsoft.Office.Interop.PowerPoint.Shape>> dictionary)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapesText = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapesGroup = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            
            
            // A single container gets a full oval and one centred label, whatever addCenter says,
            // because a one-slice pie would be a whole disc anyway.
            if (numContainer == 1)
            {
                var sp = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, centerX - cX / 2, centerY - cY / 2, cX, cY);
                var sp1 = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, centerX - cX / 2, centerY - 10, cX, 20);
                sp1.TextFrame2.TextRange.Text = Resources3.StringTable.GetString2(63416);
                sp1.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.White);
                sp1.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;

                shapesGroup.Add(sp);
                shapesGroup.Add(sp1);

                shapes.Add(sp);
                shapesText.Add(sp1);
                // Only the fill is hidden, so the oval's outline stays visible as a plain ring.
                if (!addShape)
                {
                    sp.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    
                }
            }
            else if (numContainer > 1)
            {
                
                // Angular span of each segment in degrees, for example 4 containers give 90.
                var rotation = 360f / numContainer;
                
                // Start angle -90 puts the first segment's edge at twelve o'clock, because the
                // angles run clockwise in slide coordinates with y pointing down.
                var acceleration = -90f;

                int i = numContainer;
                while (i-- > 0)
                {
                    // With addIndex set, segments are drawn as arcs (outlines only) instead of
                    // filled pie slices.
                    var sh = slide.Shapes.AddShape(!addIndex ? Microsoft.Office.Core.MsoAutoShapeType.msoShapePie : Microsoft.Office.Core.MsoAutoShapeType.msoShapeArc, centerX - cX / 2, centerY - cY / 2, cX, cY);
                    // The two adjustments are the segment's start and end angles, so with 4
                    // containers the spans are -90..0, 0..90, 90..180 and 180..270.
                    sh.Adjustments[1] = acceleration;
                    sh.Adjustments[2] = acceleration + rotation;
                    acceleration += rotation;
                    shapesGroup.Add(sh);
                    shapes.Add(sh);
                }

                if (addCenter)
                {
                    i = numContainer;
                    // Labels start half a span in, so each one sits on its segment's bisector.
                    // With 4 containers the label angles are -45, 45, 135 and 225.
                    acceleration = -90 + rotation / 2;
                    while (i-- > 0)
                    {
                        // Each label box is as wide as the ring and centred vertically on its
                        // centre, so rotating it about its own centre swings its ends along the
                        // bisector toward the rim.
                        var sp = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, centerX - cX / 2, centerY - 10, cX, 20);
                        sp.TextFrame2.TextRange.Text = Resources3.StringTable.GetString2(63416);
                        sp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.White);

                        // On the right half, the box is rotated by the angle itself and the text
                        // is right-aligned, so the text sits at the end pointing into the segment.
                        // For example, -45 gives rotation -45.
                        if (acceleration >= -90 && acceleration < 90)
                        {
                            sp.Rotation = acceleration;
                            sp.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignRight;
                        }
                        else
                        {
                            // On the left half, rotating by the bare angle would turn the text
                            // upside down. The box is therefore turned a further 180 degrees and
                            // the text left-aligned, which keeps it at the same rim end: 135
                            // becomes 315 and 225 becomes 45.
                            sp.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignLeft; 
                            if (acceleration >= 90 && acceleration <= 180)
                            {
                                sp.Rotation = acceleration + 180;
                            }
                            else
                            {
                                sp.Rotation = acceleration - 180;
                            }
                        }
                        shapesGroup.Add(sp);
                        shapesText.Add(sp);
                        acceleration += rotation; 

                    }
                }
            }

            // The collected shapes are turned into slide indices so they can be fetched as one
            // ShapeRange and grouped, which keeps the ring movable as a unit.
            List<int> rangeId = PowerPointHelpers.GetShapeIndices(shapesGroup, false);
            var shapeRange = slide.Shapes.Range(rangeId.ToArray());
            var shapeGroup = shapeRange.Group();
            // The whole group is hidden only when both segments and index arcs are disabled. The
            // labels are then still created but invisible.
            if (!addIndex && !addShape)
            {
                shapeGroup.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;

            }


            dictionary.Add(0, new List<Microsoft.Office.Interop.PowerPoint.Shape>() { shapeGroup });
            dictionary.Add(1, shapes);
            dictionary.Add(2, shapesText);

        }

        /// <summary>
        /// Picks a target slide, lets the user choose several files, and imports each one as slide
        /// shapes. It then lays the results out in a grid of 150-point cells with 20-point gaps and
        /// selects them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertPicturesInGrid()
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide = null;

            // Slide choice falls through these cases in order: a new presentation with a blank
            // slide, the first selected slide, the presentation's first slide, then a new blank
            // first slide.
            if (!PowerPointHelpers.HasActivePresentation())
            {
                var presentation = PowerPointHelpers.AddNewPresentation(true);
                slide = presentation.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                slide = PowerPointHelpers.GetSelectedSlides()[1];
            }
            else if (PowerPointHelpers.HasPresentationSlides())
            {
                slide = PowerPointHelpers.GetActivePresentation().Slides[1];
            }
            else
            {
                slide = PowerPointHelpers.GetActivePresentation().Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
            }


            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Resources3.StringTable.GetString2(63424);
            openFileDialog.Title = Resources3.StringTable.GetString2(63450);
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (string fileName in openFileDialog.FileNames)
                {
                    // A file that fails to import is skipped silently, so the grid holds only the
                    // files that loaded.
                    try
                    {

                        var sp = SlideShapeImport.SlideXmlImporter.LoadSlideShapes(slide, fileName);
                        // A file yielding several shapes is grouped so it takes a single grid
                        // cell. If grouping fails, that file contributes nothing.
                        if (sp.Count > 1)
                        {
                            try
                            {
                                var range = PowerPointHelpers.ToSlideShapeRange(slide, sp);
                                shapes.Add(range.Group());
                            }
                            catch { }
                        }
                        else if (sp.Count == 1)
                        {
                            shapes.Add(sp[0]);
                        }
                    }
                    catch { }
                }

                // Nothing is laid out or selected when no file produced a shape.
                if (shapes == null || shapes.Count == 0)
                {
                    return;
                }

                var sizeSlide = PowerPointHelpers.GetSlideSize();

                var width = 150f;
                var space = 20f;

                // First tries one centred row. For example, 6 shapes on a 960-point slide need
                // 6*150+5*20 = 1000 points, so left = -20.
                var left = (sizeSlide.Width - (width * shapes.Count + space * (shapes.Count - 1))) / 2;
                var top = sizeSlide.Height / 2 - width / 2;

                int countPerRow = shapes.Count;
                int numLines = 1;

                // A single row may overhang each side by up to half a cell (75 points). Beyond
                // that the shapes wrap. With 8 shapes on 960 points, left is -190, so countPerRow
                // = 960/170 = 5 and numLines = 2. The grid is then recentred with left =
                // (960-830)/2 = 65 and top = (height-320)/2.
                if (left < -75)
                {
                    // Integer division sets how many 170-point steps fit across the slide.
                    countPerRow = (int)sizeSlide.Width / (int)(width + space);
                    numLines = shapes.Count / countPerRow;
                    // A partial last row still needs its own line, so a remainder adds one.
                    if (shapes.Count % countPerRow != 0) numLines++;

                    left = (sizeSlide.Width - (width * countPerRow + space * (countPerRow - 1))) / 2;
                    top = (sizeSlide.Height - (width * numLines + space * (numLines - 1))) / 2;
                }



                for (int i = 0; i < shapes.Count; i++)
                {
                    // Each shape is scaled to fit within a 150 by 150 cell before it is
                    // positioned.
                    var sizeShape = GetInstance().ComputeFitRectangle(new SizeF(width, 150), new SizeF(shapes[i].Width, shapes[i].Height), false);
                    shapes[i].Width = sizeShape.Width;
                    shapes[i].Height = sizeShape.Height;
                    // Cell centre from column i % countPerRow and row i / countPerRow. For
                    // example, i = 6 with 5 per row lands in column 1, row 1, at x = 170+65+75 =
                    // 310.
                    var point = new PointF(i % countPerRow * (width + space) + left + width / 2, i / countPerRow * (width + space) + top + width / 2);
                    GetInstance().MoveShapeCenterTo(shapes[i], point);
                }

                GetInstance().SelectShapes(shapes);
            }
        }

        /// <summary>
        /// Returns null when the file does not exist. With isHidePicture, the picture fills
        /// sizeShape by cropping. Otherwise it is sized by GetCroppedImageRect and centred in the
        /// box whose top-left is point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape AddPictureToSlide(Microsoft.Office.Interop.PowerPoint.Slide slide, PointF point, SizeF sizeShape, string fileName, bool addBackground = false, bool isHidePicture = false)
        {

            if (!File.Exists(fileName))
            {
                return null;
            }
            if (isHidePicture)
            {
                return AddCroppedPicture(slide, point, sizeShape, fileName);
            }
            var sizePic = GetCroppedImageRect(sizeShape, fileName, addBackground);



            // The picture is embedded (not linked) and placed so its centre matches the box
            // centre. For example, a 200-wide picture in a 300-wide box at X 10 gets left
            // 10+150-100 = 60.
            return slide.Shapes.AddPicture(fileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, point.X + sizeShape.Width / 2 - sizePic.Width / 2, point.Y + sizeShape.Height / 2 - sizePic.Height / 2, sizePic.Width, sizePic.Height);

        }
        /// <summary>
        /// Makes the picture cover the whole sizeShape box, then crops the overflow equally from
        /// both sides of one axis so the result matches the box. It is placed with its top-left at
        /// point, and null is returned if the file does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape AddCroppedPicture(Microsoft.Office.Interop.PowerPoint.Slide slide, PointF point, SizeF sizeShape, string fileName)
        {
            if (File.Exists(fileName))
            {
                // Width and height of -1 insert the picture at its natural size before it is
                // resized below.
                var pic = slide.Shapes.AddPicture(fileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, -1, -1);

                var sizePic = GetCroppedImageRect(sizeShape, fileName, true);


                pic.Width = sizePic.Width;
                pic.Height = sizePic.Height;

                // If either side still falls short of the box (compared with a small tolerance),
                // the picture is scaled up with its aspect ratio kept.
                if (GeometryHelper.IsLessThan(pic.Width, sizeShape.Width, 0.0001f) || GeometryHelper.IsLessThan(pic.Height, sizeShape.Height, 0.0001f))
                {
                    float ratio = pic.Width / pic.Height;

                    // The shorter side is set to the box's larger dimension, which guarantees
                    // cover. For example, a 4:3 picture for a 300 by 200 box gets height 300 and
                    // width 400.
                    if (GeometryHelper.IsGreaterThan(pic.Width, pic.Height, 0.0001f))
                    {
                        pic.Height = Math.Max(sizeShape.Width, sizeShape.Height);
                        pic.Width = pic.Height * ratio;
                    }
                    else
                    {
                        pic.Width = Math.Max(sizeShape.Width, sizeShape.Height);
                        pic.Height = pic.Width / ratio;
                    }
                }

                // Width overflow is handled first, and only one axis is cropped.
                if (GeometryHelper.IsGreaterThan(pic.Width, sizeShape.Width, 0.001f))
                {
                    // Crop values are not in displayed points, so the code measures how much the
                    // displayed width shrinks between crop 0 and crop 100 and scales from that.
                    pic.PictureFormat.CropLeft = 0;
                    var width0 = pic.Width;
                    pic.PictureFormat.CropLeft = 100;
                    var width1 = pic.Width;

                    // Half the overflow, converted to crop units, goes to each side. For example,
                    // with width0 400, width1 300 and a 300-wide box, crop = 100/2/100*100 = 50
                    // per side, leaving 300.
                    var crop = (width0 - sizeShape.Width) / 2 / (width0 - width1) * 100;
                    pic.PictureFormat.CropLeft = crop;
                    pic.PictureFormat.CropRight = crop;
                }
                else if (GeometryHelper.IsGreaterThan(pic.Height, sizeShape.Height, 0.001f))
                {
                    pic.PictureFormat.CropTop = 0;
                    var height0 = pic.Height;
                    pic.PictureFormat.CropTop = 100;
                    var height1 = pic.Height;

                    // The same measurement is applied vertically when only the height overflows.
                    var crop = (height0 - sizeShape.Height) / 2 / (height0 - height1) * 100;
                    pic.PictureFormat.CropTop = crop;
                    pic.PictureFormat.CropBottom = crop;
                }

                pic.Left = point.X;
                pic.Top = point.Y;

                return pic;
            }
            return null;

        }

        /// <summary>
        /// Returns the chosen paths, or an empty list when the dialog is cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<String> PickFileNames(bool multiselect, string title, string filter)
        {
            var imagesList = new List<string>();
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = multiselect;

            // The filter text comes from the string table rather than from the filter argument.
            // FilterIndex is 1-based, so 1 selects its first entry.
            openFileDialog.Filter = Resources3.StringTable.GetString2(63474);
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = title;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                imagesList.AddRange(openFileDialog.FileNames);
            }
            return imagesList;
        }



        /// <summary>
        /// Targets a box covering the whole slide from its top-left corner. Returns null for a
        /// missing file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape AddPictureFullSlide(Microsoft.Office.Interop.PowerPoint.Slide slide, string fileName, bool hidePicture = false)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            var sizeSlide = PowerPointHelpers.GetSlideSize();
            var point = new PointF(0, 0);

            // Positionally, hidePicture fills the addBackground parameter while isHidePicture
            // keeps its default of false. The centred, uncropped path therefore runs.
            return AddPictureToSlide(slide, point, sizeSlide, fileName, hidePicture);
        }
        /// <summary>
        /// Returns the background colour actually in effect, or -1 when no background object is
        /// found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetSlideBackgroundColor(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            // If the slide follows the master, its layout is checked next. A layout that also
            // follows the master defers to the master's background, otherwise the layout's
            // background is used. A slide with its own background uses that directly.
            var rangeColorSlide = slide.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue ? slide.CustomLayout.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue ? slide.Master.Background : slide.CustomLayout.Background : slide.Background;
            if (rangeColorSlide != null)
            {
                return PowerPointHelpers.ResolveColorRgb(rangeColorSlide.Fill.ForeColor);
            }
            else
            {
                return -1;
            }
        }


        
        /// <summary>
        /// Selects the shapes as one selection. An empty list selects nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            if (shapes.Count == 1)
            {
                shapes[0].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            else if (shapes.Count > 1)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> sl = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                // Members of a group are replaced by their parent group, added once. For example,
                // A and B inside group G plus a loose C give [G, C].
                if (shapes.Count > 1)
                {
                    foreach (var item in shapes)
                    {
                        if (PowerPointHelpers.IsGroupedShape(item))
                        {
                            var parentShape = item.ParentGroup;
                            if (sl.FindIndex(p => p == parentShape) == -1)
                            {
                                sl.Add(parentShape);
                            }
                        }
                        else
                        {
                            sl.Add(item);
                        }
                    }
                    // The slide holding the first entry is selected before any of its shapes.
                    PowerPointHelpers.GetOwningSlide(sl[0]).Select();
                    // The first shape is selected with replace true, clearing any prior selection.
                    // The rest use false, so they are added to it.
                    sl[0].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                    for (int i = 1; i < sl.Count; i++)
                    {
                        sl[i].Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                }
            }
        }


       
        /// <summary>
        /// Names the shape, records usage, turns the guide display on, and adds horizontal guides
        /// at its top and bottom edges and vertical guides at its left and right edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddShapeGuides(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));

            UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(63684), Resources3.StringTable.GetString2(63692), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(63702));

            try
            {
                var app = PowerPointHelpers.GetPowerPointApp();
                // Classic mode switches grid lines on, and every other mode switches guides on. A
                // failure here is ignored and the guides are still added.
                if (PowerPointHelpers.GetOfficeVersion() == PowerPointHelpers.DesktopMode.Classic)
                {
                    app.DisplayGridLines = MsoTriState.msoTrue;
                }
                else
                {
                    app.DisplayGuides = MsoTriState.msoTrue;
                }
            }
            catch { }


            var presentation = PowerPointHelpers.GetActivePresentation();


            // Each guide is added in its own try block behind the feature check, so one failing
            // guide does not stop the others.
            try
            {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides))
                {
                    presentation.Guides.Add(PpGuideOrientation.ppHorizontalGuide, shape.Top);
                }
            }
            catch (System.SystemException ex)
            { }

            try
            {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides))
                {
                    presentation.Guides.Add(PpGuideOrientation.ppHorizontalGuide, shape.Top + shape.Height);
                }
            }
            catch (System.SystemException ex)
            { }


            try
            {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides))
                {
                    presentation.Guides.Add(PpGuideOrientation.ppVerticalGuide, shape.Left);
                }
            }
            catch (System.SystemException ex)
            { }

            try
            {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides))
                {
                    presentation.Guides.Add(PpGuideOrientation.ppVerticalGuide, shape.Left + shape.Width);
                }
            }
            catch (System.SystemException ex)
            { }
        }


        /// <summary>
        /// Turns the guide display off (grid lines in Classic mode) and deletes every presentation
        /// guide when the feature is available. Errors are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveGuides()
        {
            Microsoft.Office.Interop.PowerPoint._Application pptApp;

            try
            {
                UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(63716), Resources3.StringTable.GetString2(63724), Resources3.StringTable.GetString2(60540), Resources3.StringTable.GetString2(63734));

                pptApp = PowerPointHelpers.GetPowerPointApp();


                if (PowerPointHelpers.GetOfficeVersion() == PowerPointHelpers.DesktopMode.Classic)
                {
                    pptApp.DisplayGridLines = MsoTriState.msoFalse;
                }
                else
                {
                    pptApp.DisplayGuides = MsoTriState.msoFalse;
                }

            }
            catch { }

            var presentation = PowerPointHelpers.GetActivePresentation();


            try
            {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides))
                {
                    // The guides are copied into a list first, so they are deleted after the
                    // collection has been enumerated rather than during it.
                    var guides = new List<Guide>();
                    foreach (Guide guide in presentation.Guides)
                    {
                        guides.Add(guide);
                    }
                    foreach (var guide in guides)
                    {
                        guide.Delete();
                    }
                }
            }
            catch (System.SystemException ex)
            { }
        }

       
        /// <summary>
        /// In Modern mode, any shape that is not an autoshape is just given a text 3-D Z rotation.
        /// Otherwise the shape is rebuilt by merging it with a rotated square, and the result keeps
        /// the original's name, text and stacking position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RotateShapeAsFreeform(Microsoft.Office.Interop.PowerPoint.Shape shape, float angle)
        {
            var ap = AnimationStore.CurrentAnimation.Application;

            var slide = PowerPointHelpers.GetOwningSlide(shape);


            if (PowerPointHelpers.GetOfficeVersion() == PowerPointHelpers.DesktopMode.Modern && shape.Type != MsoShapeType.msoAutoShape)
            {
                shape.TextFrame2.ThreeD.RotationZ = angle;
                return;
            }

            // Name, text and z-order are captured now because the merge replaces the shape.
            var zIndex = shape.ZOrderPosition;
            var name = shape.Name;
            var text = "";
            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    text = shape.TextFrame.TextRange.Text;
                }
            }

            // Half the diagonal, so the square's side equals the shape's diagonal. For example, a
            // 300 by 400 shape gets a 500 by 500 square, which contains the shape at any rotation.
            var diagonal =  Math.Sqrt(Math.Pow(shape.Width, 2) + Math.Pow(shape.Height, 2)) / 2;

            var point = new PointF((float)(shape.Left + shape.Width / 2), (float)(shape.Top + shape.Height / 2));

            var buildFreeForm = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(point.X - diagonal), (float)(point.Y - diagonal));
            buildFreeForm.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(point.X + diagonal), (float)(point.Y - diagonal), 0, 0, 0, 0);
            buildFreeForm.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(point.X + diagonal), (float)(point.Y + diagonal), 0, 0, 0, 0);
            buildFreeForm.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(point.X - diagonal), (float)(point.Y + diagonal), 0, 0, 0, 0);
            buildFreeForm.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(point.X - diagonal), (float)(point.Y - diagonal), 0, 0, 0, 0);
            var newShape = buildFreeForm.ConvertToShape();

            newShape.Rotation = angle;
            // The original's formatting is picked up and applied to the square before the merge.
            shape.PickUp();
            newShape.Apply();

            newShape.Select();

            // With false, the original is added to the selection that holds the square, so both
            // form the merge range.
            shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);

            var range = PowerPointHelpers.GetSelectedShapeRange();

            GetInstance().ApplyMergeOperation(range, newShape, MergeMode.ShapesIntersect);

            // The merge result is taken as the last shape in the slide's collection, that is, the
            // topmost one.
            newShape = slide.Shapes[slide.Shapes.Count];
            newShape.Name = name;
            if (text != "")
            {
                newShape.TextFrame.TextRange.Text = text;
            }

            // Sends the shape backward once per step above the saved position. For example, from
            // position 7 to saved position 3 takes four steps.
            for (int i = newShape.ZOrderPosition; i > zIndex; i--)
            {
                newShape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
            }
            newShape.Select();


        }

        /// <summary>
        /// Reports the flipToggle flag that ToggleFlag inverts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsToggled()
        {
            return flipToggle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleFlag()
        {
            flipToggle = !flipToggle;
        }
        /// <summary>
        /// Converts the list into a ShapeRange and hands it to AlignShapes with the given command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyShapeAction(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, AlignCommand alignCommand)
        {
            AlignShapes(PowerPointHelpers.ToShapeRange(shapes), alignCommand);
        }



    }

}
