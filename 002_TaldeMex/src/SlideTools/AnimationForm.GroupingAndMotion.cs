/*
 * Event handlers for the animation form that act on the current PowerPoint selection: moving
 * shapes to the centre worked out from slide guides, grouping, renaming duplicate shape names,
 * adding horizontal or vertical offset animations, animating several shape groups onto one shared
 * centre, and re-filling pictures with a slightly enlarged copy. Each handler reads the selection
 * through PowerPointHelpers and changes the slide through the PowerPoint interop objects, and most
 * of them share no state. The exception is AnimateGroupsToCenter, which keeps adding to
 * shapeGroups across clicks, so what one click does depends on the clicks before it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using System.IO;
using App.Common;
using Editing;
using Resources3;
using ShapeNameTranslation;
using Dialogs3;
using AnimationTools2;
using Layout;
using MotionPathEditing;
using OfficeFeatures;
using PowerPointClipboard;
using PowerPointTools2;
using ShapeArrangement;
namespace SlideTools
{
    internal partial class AnimationForm : TitleBarForm, IItemEditor
    {
        // Shape groups collected by AnimateGroupsToCenter, one list per selection.
        private List<List<Shape>> shapeGroups = new List<List<Shape>>();

        /// <summary>
        /// Moves the selected shapes so their centre sits on a point worked out from the
        /// presentation guides, and does nothing unless the GuideAlignment feature is available.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGuidesClick(object a, EventArgs e)
        {
            try
            {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GuideAlignment))
                {
                    List<PointF> horizontalPoints = new List<PointF>();

                    List<PointF> verticalPoints = new List<PointF>();

                    Presentation activePresentation = PowerPointHelpers.GetActivePresentation();

                    SizeF sizeF = PowerPointHelpers.GetSlideSize();

                    // Each guide adds two points, which are its two ends across the slide. A count
                    // of 2 therefore means exactly one guide of that orientation, and a count of 4
                    // means two.
                    foreach (Guide guide in activePresentation.Guides)
                    {
                        if (guide.Orientation == PpGuideOrientation.ppHorizontalGuide)
                        {
                            horizontalPoints.Add(new PointF(0f, guide.Position));
                            horizontalPoints.Add(new PointF(sizeF.Width, guide.Position));
                        }
                        else
                        {
                            verticalPoints.Add(new PointF(guide.Position, 0f));
                            verticalPoints.Add(new PointF(guide.Position, sizeF.Height));
                        }
                    }

                    List<Shape> selectedShapes = PowerPointHelpers.GetSelectedShapeList();
                    GeometryHelper.GetBoundsExcluding(selectedShapes, 1f, 1f, null);

                    // Only two layouts are handled: one horizontal plus one vertical guide, or two
                    // of each. Any other mix, such as one horizontal and two vertical guides,
                    // leaves the shapes where they are.
                    if (horizontalPoints.Count == 2 && verticalPoints.Count == 2)
                    {
                        PointF crossing = GeometryHelper.GetWeightedPoint(horizontalPoints[0], horizontalPoints[1], verticalPoints[0], verticalPoints[1]);
                        ShapeArranger.GetInstance().MoveShapesToCenter(selectedShapes, crossing, true);
                    }
                    else if (horizontalPoints.Count == 4 && verticalPoints.Count == 4)
                    {
                        // The four results pair each horizontal guide with each vertical guide, in
                        // the order the Guides collection returned them.
                        PointF value = GeometryHelper.GetWeightedPoint(horizontalPoints[0], horizontalPoints[1], verticalPoints[0], verticalPoints[1]);

                        PointF value2 = GeometryHelper.GetWeightedPoint(horizontalPoints[2], horizontalPoints[3], verticalPoints[0], verticalPoints[1]);

                        PointF value3 = GeometryHelper.GetWeightedPoint(horizontalPoints[0], horizontalPoints[1], verticalPoints[2], verticalPoints[3]);

                        PointF value4 = GeometryHelper.GetWeightedPoint(horizontalPoints[2], horizontalPoints[3], verticalPoints[2], verticalPoints[3]);

                        List<float> cornerXs = new List<float>
                        {
                            value.X,
                            value2.X,
                            value3.X,
                            value4.X
                        };
                        List<float> cornerYs = new List<float>
                        {
                            value.Y,
                            value2.Y,
                            value3.Y,
                            value4.Y
                        };
                        // Sorting puts the smallest and largest coordinates at the ends, so the
                        // box does not depend on which guide came first. For example, corners
                        // (500,50), (100,50), (500,300) and (100,300) give the box
                        // (100,50,400,250), and the shapes are moved to (300,175).
                        cornerXs.Sort();

                        cornerYs.Sort();

                        RectangleF bounds = new RectangleF(cornerXs[0], cornerYs[0], cornerXs[cornerXs.Count - 1] - cornerXs[0], cornerYs[cornerYs.Count - 1] - cornerYs[0]);
                        ShapeArranger.GetInstance().MoveShapesToCenter(selectedShapes, new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f), true);
                    }
                }
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// With Ctrl held, the selected shapes are grouped. Without it, every group in the
        /// selection is ungrouped recursively, and the leaf shapes are gathered into a local list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GroupSelectedShapes2(object a, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                if (PowerPointHelpers.IsControlPressed())
                {
                    shapeRange.Group();
                }
                else
                {
                    List<Shape> ungroupedShapes = new List<Shape>();

                    foreach (Shape item in shapeRange)
                    {
                        CollectUngroupedShapes(item, ref ungroupedShapes);
                    }
                }
            }
        }

        /// <summary>
        /// Walks a shape tree depth-first. A group is ungrouped and each of its children is
        /// visited, while any other shape is appended to b. Nested groups are therefore flattened
        /// completely, and b receives the leaves in the order the ungrouped ranges return them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectUngroupedShapes(Shape a, ref List<Shape> b)
        {
            if (a.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {

                ShapeRange shapeRange = a.Ungroup();
                foreach (Shape item in shapeRange)
                {
                    CollectUngroupedShapes(item, ref b);
                }

            }
            else
            {
                b.Add(a);
            }
        }

        /// <summary>
        /// Gives each repeated shape name on the first selected slide a numbered suffix, and the
        /// first shape with a given name keeps it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenameDuplicateShapes(object a, EventArgs b)
        {
            Dictionary<string, int> nameCounts = new Dictionary<string, int>();
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // PowerPoint collections are 1-based, so index 1 is the first selected slide.
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];

                foreach (Shape item in slide.Shapes)
                {
                    // Names are compared after translation. Two shapes with different raw names
                    // that translate to the same text count as duplicates.
                    string translatedName = Translator.GetInstance().TranslateText(StringTable.GetString2(64452), item.Name);
                    if (!nameCounts.ContainsKey(translatedName))
                    {
                        nameCounts.Add(translatedName, 0);
                    }
                    else
                    {
                        // The count holds how many renames that name has already had, so three
                        // shapes whose names translate to "Rect" end up as the unchanged original,
                        // "Rect_1" and "Rect_2". A renamed shape gets the translated name plus the
                        // suffix, not its raw name.
                        item.Name = translatedName + "_" + (nameCounts[translatedName] + 1).ToString();
                        nameCounts[translatedName]++;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyEntranceAnimation(object a, EventArgs e)
        {
            ApplyMotionAnimation(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyExitAnimation(object a, EventArgs e)
        {
            ApplyMotionAnimation(false);
        }

        /// <summary>
        /// A true argument animates along X and false along Y. The entrance handler passes true and
        /// the exit handler passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMotionAnimation(bool a)
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                return;
            }

            // The default distance is 0.05. A number typed in searchBox replaces it, and it is
            // parsed with the current culture.
            float distance = 0.05f;
            float result = 0f;
            if (!string.IsNullOrEmpty(searchBox.Text) && float.TryParse(searchBox.Text, out result))
            {
                distance = result;
            }

            ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
            // Without Ctrl, each shape gets a property animation. With Ctrl, it gets a motion path
            // that continues from its last motion path. Holding Shift reverses the direction in
            // both modes.
            bool usePropertyAnimation = !PowerPointHelpers.IsControlPressed();

            bool forward = !PowerPointHelpers.IsShiftPressed();

            // All new effects go into the main sequence of the timeline taken from the first
            // selected shape.
            TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(shapeRange[1]);
            foreach (Shape item in shapeRange)
            {
                if (usePropertyAnimation)
                {
                    Effect effect2 = AnimationHelper.AddShapeEffect(timeLine.MainSequence, item, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    AnimationBehavior animationBehavior2 = effect2.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    animationBehavior2.PropertyEffect.Property = (a ? MsoAnimProperty.msoAnimX : MsoAnimProperty.msoAnimY);

                    AnimationPoint animationPoint6 = animationBehavior2.PropertyEffect.Points.Add();
                    animationPoint6.Time = 0f;
                    // The two keyframe strings swap between time 0 and time 1 when Shift is held,
                    // so the reversed animation plays the forward one backwards.
                    animationPoint6.Value = (forward ? (a ? "from(" : "from(0%,") : (a ? "from(0%,0%) to(" : "from(0%,0%) to(0%,")) + distance.ToString();
                    animationPoint6 = animationBehavior2.PropertyEffect.Points.Add();
                    animationPoint6.Time = 1f;
                    animationPoint6.Value = (forward ? (a ? "from(0%,0%) to(" : "from(0%,0%) to(0%,") : (a ? "from(" : "from(0%,")) + distance.ToString();

                    // Property-animated shapes skip the motion-path logic below.
                    continue;
                }

                List<Effect> effects = PowerPointHelpers.GetMainEffects(item);

                Effect effect = null;
                string motionPath = "";

                // Effects are searched from the last to the first, and behaviours from the highest
                // 1-based index down. The first motion behaviour found with a non-empty path is
                // the most recently added one, and both loops stop there.
                for (int effectIndex = effects.Count - 1; effectIndex >= 0; effectIndex--)
                {
                    for (int behaviorIndex = effects[effectIndex].Behaviors.Count; behaviorIndex >= 1; behaviorIndex--)
                    {
                        AnimationBehavior animationBehavior = effects[effectIndex].Behaviors[behaviorIndex];
                        if (animationBehavior.Type == MsoAnimType.msoAnimTypeMotion && !string.IsNullOrEmpty(animationBehavior.MotionEffect.Path))
                        {
                            effect = effects[effectIndex];
                            motionPath = animationBehavior.MotionEffect.Path;
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(motionPath))
                    {
                        break;
                    }
                }

                // With no earlier motion path, the new path starts at 0 0. Otherwise it starts at
                // the earlier path's end point, so the shape moves on from where the earlier
                // motion left it.
                string pathStart = "\\l compensation:yes, origin:layout, path:\"M 0 0";
                float offsetX = 0f;
                float offsetY = 0f;
                if (effect != null && motionPath != "")
                {
                    MotionPathEditor pathEditor = new MotionPathEditor(motionPath);
                    PointF pointF = pathEditor.GetEndPoint();
                    pathStart = "\\l compensation:yes, origin:layout, path:\"M " + pointF.X.ToString(CultureInfo.InvariantCulture) + " " + pointF.Y.ToString(CultureInfo.InvariantCulture);
                    offsetY = pointF.Y;
                    offsetX = pointF.X;
                }

                Effect effect3 = timeLine.MainSequence.AddEffect(item, a ? MsoAnimEffect.msoAnimEffectPathLeft : MsoAnimEffect.msoAnimEffectPathUp);
                // Only one coordinate is offset. For example, with an earlier end point of
                // (0.1,0.2) and a distance of 0.05, a horizontal path ends at X 0.15 with Y still
                // 0.2. The reversed variants append " N" to the same path.
                if (forward)
                {
                    if (a)
                    {
                        motionPath = string.Format("{0}E {1}E {2}", pathStart, distance + offsetX, offsetY);
                    }
                    else
                    {
                        motionPath = string.Format("{0}E {1}E {2}", pathStart, offsetX, offsetY + distance);
                    }
                }
                else if (a)
                {
                    motionPath = string.Format("{0}E {1}E {2} N", pathStart, distance + offsetX, offsetY);
                }
                else
                {
                    motionPath = string.Format("{0}E {1}E {2} N", pathStart, offsetX, offsetY + distance);
                }

                // Behaviour 1 of the newly added path effect is assumed to be its motion
                // behaviour, and its default path is overwritten.
                effect3.Behaviors[1].MotionEffect.Path = motionPath;
            }
        }

        /// <summary>
        /// Runs over several clicks. A Ctrl-click, or any click while no group is stored, records
        /// the current selection as a group and stops. When exactly one group is stored, a plain
        /// click adds the selection as a second group and then builds the animations. When two or
        /// more groups are stored, a plain click builds the animations for them directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnimateGroupsToCenter(object a, EventArgs e)
        {
            if (PowerPointHelpers.IsControlPressed() || shapeGroups.Count == 0)
            {
                // Shift keeps the groups already stored, so a Ctrl+Shift click adds another group
                // instead of starting over.
                if (!PowerPointHelpers.IsShiftPressed())
                {
                    shapeGroups.Clear();
                }
                List<Shape> selection = PowerPointHelpers.CollectSelectedShapes();

                List<Shape> lastGroup = ((shapeGroups.Count > 0) ? shapeGroups[shapeGroups.Count - 1] : null);
                // If the selection differs in size from the last group and shares no shape with
                // it, it is not recorded and the click does nothing.
                if (lastGroup != null && lastGroup.Count != selection.Count)
                {
                    bool noOverlap = true;
                    for (int i = 0; i < lastGroup.Count; i++)
                    {
                        if (selection.IndexOf(lastGroup[i]) != -1)
                        {
                            noOverlap = false;
                        }
                    }

                    if (noOverlap)
                    {
                        return;
                    }
                }

                shapeGroups.Add(selection);
                return;
            }
            else if (shapeGroups.Count == 1)
            {
                List<Shape> selection = PowerPointHelpers.CollectSelectedShapes();

                List<Shape> lastGroup = ((shapeGroups.Count > 0) ? shapeGroups[shapeGroups.Count - 1] : null);
                if (lastGroup != null && lastGroup.Count != selection.Count)
                {
                    bool noOverlap = true;
                    for (int i = 0; i < lastGroup.Count; i++)
                    {
                        if (selection.IndexOf(lastGroup[i]) != -1)
                        {
                            noOverlap = false;
                        }
                    }

                    if (noOverlap)
                    {
                        return;
                    }
                }

                shapeGroups.Add(selection);
            }
            // Each group's bounding box is stored with its area as the key. After ordering, the
            // centre of the last entry becomes the target point p for every group.
            List<KeyValuePair<float, RectangleF>> groupAreas = new List<KeyValuePair<float, RectangleF>>();

            foreach (List<Shape> item in shapeGroups)
            {
                RectangleF bounds = GeometryHelper.GetBoundsExcluding(item, 1f, 1f, null);
                groupAreas.Add(new KeyValuePair<float, RectangleF>(bounds.Width * bounds.Height, bounds));
            }

            groupAreas = groupAreas.OrderBy(GetKeyPosition).ToList();

            PointF p = new PointF(groupAreas[groupAreas.Count - 1].Value.Left + groupAreas[groupAreas.Count - 1].Value.Width / 2f, groupAreas[groupAreas.Count - 1].Value.Top + groupAreas[groupAreas.Count - 1].Value.Height / 2f);

            // Effects for all groups go into the main sequence of the first shape of the first
            // group.
            TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(shapeGroups[0][0]);

            for (int j = 0; j < shapeGroups.Count; j++)
            {
                RectangleF groupRect = GeometryHelper.GetBoundsExcluding(shapeGroups[j], 1f, 1f, null);
                PointF groupCenter = new PointF(groupRect.Left + groupRect.Width / 2f, groupRect.Top + groupRect.Height / 2f);
                // Each shape keeps its offset from its own group's centre, so the group arrives at
                // p with its layout intact. For example, a group centre of (200,100), a shape
                // centre of (220,90) and p at (480,270) give an offset of (20,-10) and values
                // built from 500 and 260.
                Dictionary<Shape, PointF> offsets = new Dictionary<Shape, PointF>();

                int k = 0;

                foreach (Shape shape in shapeGroups[j])
                {
                    PointF shapeCenter = GeometryHelper.GetShapeCenter(shape);
                    offsets.Add(shape, new PointF(shapeCenter.X - groupCenter.X, shapeCenter.Y - groupCenter.Y));

                    Effect effect = AnimationHelper.AddShapeEffect(timeLine.MainSequence, shape, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                    AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                    AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add();
                    animationPoint.Time = 0f;
                    // The first group gets different start strings from the later groups.
                    animationPoint.Value = (j == 0 ? "0" : "from(");
                    animationPoint = animationBehavior.PropertyEffect.Points.Add();
                    animationPoint.Time = 1f;
                    animationPoint.Value = "from(#ppt_x#" + $"{p.X + offsets[shape].X}" + ") to(#ppt_x#)";

                    AnimationBehavior animationBehavior2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    animationBehavior2.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                    AnimationPoint animationPoint2 = animationBehavior2.PropertyEffect.Points.Add();
                    animationPoint2.Time = 0f;
                    animationPoint2.Value = (j == 0 ? "1" : "from(0%,");
                    animationPoint2 = animationBehavior2.PropertyEffect.Points.Add();
                    animationPoint2.Time = 1f;
                    animationPoint2.Value = "from(#ppt_y#" + $"{p.Y + offsets[shape].Y}" + ") to(#ppt_y#)";

                    try
                    {
                        // Deletes the effect's first behaviour. If Delete throws, the trigger
                        // change is skipped for that shape as well, and the error is ignored.
                        effect.Behaviors[1].Delete();
                        // The first shape of a group starts on a click and the rest start with the
                        // previous effect, so each group moves as one click step.
                        effect.Timing.TriggerType = (k == 0 ? MsoAnimTriggerType.msoAnimTriggerOnPageClick : MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                    }
                    catch
                    {
                    }

                    k++;
                }
            }
        }

        /// <summary>
        /// Without a selection, shows a warning and returns. Otherwise every selected picture is
        /// replaced with a stretched copy, and shapes that are not pictures are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSnapClick(object a, EventArgs e)
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2("请选择图片", this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            List<Shape> selectedShapes = PowerPointHelpers.CollectSelectedShapes();

            foreach (Shape item in selectedShapes)
            {
                if (ShapeArranger.GetInstance().IsPictureShape(item))
                {
                    // The picture is exported to a file first. If that file does not exist
                    // afterwards, the shape is left unchanged.
                    string imagePath = PowerPointHelper2.CopyShapeToFile(item);
                    if (File.Exists(imagePath))
                    {
                        Bitmap bitmap = new Bitmap(imagePath);

                        // The canvas is 10 pixels wider and taller than the source, and the source
                        // is scaled to fill it. A 200x100 image becomes 210x110 and is stretched,
                        // not padded.
                        Bitmap canvas = new Bitmap(bitmap.Width + 10, bitmap.Height + 10);

                        Graphics graphics = Graphics.FromImage(canvas);
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        // The canvas is cleared to transparent before the image is drawn onto it.
                        graphics.Clear(Color.Transparent);
                        graphics.DrawImage(bitmap, new Rectangle(0, 0, canvas.Width, canvas.Height), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
                        // The temp file name comes from the current tick count, so repeated runs
                        // get separate names.
                        string pngPath = PowerPointHelper2.GetTempSubFolder("temp") + DateTime.Now.Ticks.ToString() + ".png";
                        canvas.Save(pngPath);
                        ShapeArranger.GetInstance().ApplyPictureFill(item, pngPath);
                        // The PNG is only needed while the fill is applied. Afterwards it is
                        // deleted, and a failed delete is ignored.
                        try
                        {
                            File.Delete(pngPath);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }
}
