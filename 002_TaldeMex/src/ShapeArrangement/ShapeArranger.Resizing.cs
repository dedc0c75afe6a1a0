/*
 * Resizes, frames and converts PowerPoint shapes, mostly by drawing a rectangle or square around a
 * shape and grouping the two so the group's box takes the wanted size while the shape itself keeps
 * its look. The resize methods build that frame as a freeform or added rectangle, then hand it to
 * AlignAndGroupShape or OffsetAndGroupShape. Those helpers hide the frame, position it relative to
 * the shape, and group the two through the current selection. They also restore stacking order
 * when the GroupZOrder feature is available, and move effects onto the group through a temporary
 * copy. Grouping relies on selection state, so each path selects the original first and then adds
 * the frame.
 */
namespace ShapeArrangement
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Office.Interop.PowerPoint;
    using System.Drawing;
    using Microsoft.Office.Core;
    using System.Runtime.CompilerServices;
    using App.Animation.Shared;
    using Layout;
    using OfficeFeatures;
    using PowerPointClipboard;
    using PowerPointTools2;
    using SlideAnimation2;
    using Application = Microsoft.Office.Interop.PowerPoint.Application;
    using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
    using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
    using FreeformBuilder = Microsoft.Office.Interop.PowerPoint.FreeformBuilder;

    internal partial class ShapeArranger
    {
        /// <summary>
        /// Merges the selection with targetShape as the primary shape, by a route that depends on
        /// the host. Under WPS the merge runs as a command named by the enum value; under a modern
        /// Office build it goes through ShapeRange.MergeShapes; on any other host, and for an
        /// unlisted MergeMode, nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyMergeOperation(ShapeRange selectedShapes, Shape targetShape, MergeMode action)
        {
            Application app = AnimationStore.CurrentAnimation.Application;
            if (PowerPointHelpers.GetOfficeVersion() == PowerPointHelpers.DesktopMode.Wps)
            {
                // The members are collected into a list first so the loop below works on a fixed
                // set while the selection is rebuilt.
                List<Shape> selectedList = new List<Shape>();
                foreach (var sharp in selectedShapes)
                {
                    selectedList.Add((Shape)sharp);
                }
                // Selecting the target alone replaces the selection, so it becomes its first
                // member; msoFalse in the loop then adds each other shape without dropping the
                // ones already selected.
                targetShape.Select();
                foreach (var sharp in selectedList)
                {
                    if ((Shape)sharp != targetShape)
                        sharp.Select(MsoTriState.msoFalse);
                }

                // The command name is the enum member's name, so renaming a MergeMode member
                // changes the command that is sent.
                SyvoMex.PowerPointHelper.ExcutemCmd(app, action.ToString());
            }
            else if (PowerPointHelpers.IsModernOffice())
            {
                switch (action)
                {
                    case MergeMode.ShapesCombine:
                        selectedShapes.MergeShapes(MsoMergeCmd.msoMergeCombine, targetShape);
                        break;
                    case MergeMode.ShapesFragment:
                        selectedShapes.MergeShapes(MsoMergeCmd.msoMergeFragment, targetShape);
                        break;
                    case MergeMode.ShapesIntersect:
                        selectedShapes.MergeShapes(MsoMergeCmd.msoMergeIntersect, targetShape);
                        break;
                    case MergeMode.ShapesSubtract:
                        selectedShapes.MergeShapes(MsoMergeCmd.msoMergeSubtract, targetShape);
                        break;
                    case MergeMode.ShapesUnion:
                        selectedShapes.MergeShapes(MsoMergeCmd.msoMergeUnion, targetShape);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gives shapes a common size by wrapping each in a frame. One shape is squared to its
        /// longer side, so 100 wide and 60 high becomes a 100 by 100 group. Several shapes each get
        /// a frame of the largest width and the largest height found, and these may come from
        /// different shapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MatchShapeSizes(ShapeRange selectedShapes)
        {

            TagShapeRangeNames(selectedShapes);
           
            if (selectedShapes.Count == 1)
            {
                var shape = selectedShapes[1];
                   if(shape.Height != shape.Width)
                {
                    ResizeShapeExact(shape, Math.Max(shape.Height, shape.Width), Math.Max(shape.Height, shape.Width));
                }
            }

            else
            {

                // Both maxima start at zero, so only real shape sizes can win; with shapes 80x40
                // and 50x90, every shape is framed to 80x90.
                float maxWidth = 0;
                float maxHeight = 0;
                foreach (Shape shape in selectedShapes)
                {
                    
                    if (shape.Width > maxWidth)
                        maxWidth = shape.Width;
                    if (shape.Height > maxHeight)
                        maxHeight = shape.Height;

                }
                
                foreach (Shape shape in selectedShapes)
                {
                    // ResizeShapeExact returns a shape untouched when it already has that size,
                    // and otherwise groups it centred in the frame.
                    ResizeShapeExact(shape, maxWidth, maxHeight);
                }
               
            }

        }

        /// <summary>
        /// Frames every selected shape with its own copy of one shared box, so all resulting groups
        /// have the same size and position. The box is the union of the shapes' bounds grown by 10
        /// on each side. For shapes at (0,0,50,50) and (100,20,30,30), the union spans 0..130 by
        /// 0..50 and the frame is (-10,-10,150,70).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GroupWithBoundingBox(ShapeRange selectedShapes)
        {


            List<Shape> list = new List<Shape>();
            // SizeF is used as a pair: Width holds the minimum edge and Height the maximum, first
            // horizontally, then vertically. Both start from the first shape, so the range must
            // hold at least one shape.
            SizeF width_range = new SizeF(selectedShapes[1].Left, selectedShapes[1].Left + selectedShapes[1].Width);
            SizeF height_range = new SizeF(selectedShapes[1].Top, selectedShapes[1].Top + selectedShapes[1].Height);
            foreach (Shape shape in selectedShapes)
            {
                // The shapes are collected here, before the loop below adds rectangles and changes
                // the selection.
                list.Add(shape);
                if (shape.Left < width_range.Width)
                {
                    width_range.Width = shape.Left;

                }
                if (shape.Left + shape.Width > width_range.Height)
                {
                    width_range.Height = shape.Left + shape.Width;
                }
                if (shape.Top < height_range.Width)
                {
                    height_range.Width = shape.Top;

                }
                if (shape.Top + shape.Height > height_range.Height)
                {
                    height_range.Height = shape.Top + shape.Height;
                }
            }
            var pathRectangle = new RectangleF(width_range.Width, height_range.Width, width_range.Height - width_range.Width, height_range.Height - height_range.Width);
            // Inflate grows each side by 10, so width and height each increase by 20.
            pathRectangle.Inflate(10, 10);
            var slide = selectedShapes.Parent as Slide;
            foreach (var shape in list)
            {

                // A new frame is added for each shape, so each shape is grouped with its own
                // rectangle rather than all shapes sharing one group.
                var rectangle = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, pathRectangle.Left, pathRectangle.Top, pathRectangle.Width, pathRectangle.Height);
                rectangle.Fill.Visible = MsoTriState.msoFalse;
                rectangle.Line.Visible = MsoTriState.msoFalse;
                // The frame is selected alone and the shape is then added, giving the two-member
                // selection that Group turns into a group.
                rectangle.Select();
                shape.Select(MsoTriState.msoFalse);
                bool isCropped = false;
                Shape croppedTempShape = null;
                // When the shape has effects, a copy is kept so those effects can be copied onto
                // the new group; the copy is then deleted.
                if (PowerPointHelpers.HasAnyEffect(shape))
                {
                    isCropped = true;
                    croppedTempShape = PowerPointHelper2.PasteShapeCopy(shape, true, true, true);
                }
              
                var selectShape = PowerPointHelpers.GetSelectedShapeRange();
                TagShapeRangeNames(selectShape);
                var groupSharp = selectShape.Group();
                if (isCropped)
                {
                    ShapeAnimator.CopyShapeAnimation(croppedTempShape, groupSharp, false, false);
                    croppedTempShape.Delete();
                }
            }

        }

        /// <summary>
        /// 让元素按照当前中心向四周扩充。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddEnclosingSquare(Shape shape, float scale = 1)
        {
            // Draws a square centred on the shape whose side is scale times the shape's diagonal,
            // so the shape fits inside it at any rotation about its centre. For a 30 by 40 shape
            // the diagonal is 50, so with scale 1 the square is 50 by 50. A scale below 1 is
            // raised to 1, and the square is drawn but not grouped with the shape.
            TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));

            //第三步：绘画一个矩形框
            scale = scale <= 1 ? 1 : scale;

            var slide = PowerPointHelpers.GetOwningSlide(shape);

            // xHalf is half the side length; the corners lie at the centre plus or minus xHalf on
            // both axes.
            double xHalf = (scale * Math.Sqrt(Math.Pow(shape.Width, 2) + Math.Pow(shape.Height, 2))) / 2;

            PointF shapeMiddle = new PointF((float)(shape.Left + shape.Width / 2d), (float)(shape.Top + shape.Height / 2d));
            var building = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, (float)(shapeMiddle.X - xHalf), (float)(shapeMiddle.Y - xHalf));

            // The nodes trace the corners clockwise from the top-left, and the last node returns
            // to the start point to close the outline.
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, (float)(shapeMiddle.X + xHalf), (float)(shapeMiddle.Y - xHalf), 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, (float)(shapeMiddle.X + xHalf), (float)(shapeMiddle.Y + xHalf), 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, (float)(shapeMiddle.X - xHalf), (float)(shapeMiddle.Y + xHalf), 0, 0, 0, 0);

            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, (float)(shapeMiddle.X - xHalf), (float)(shapeMiddle.Y - xHalf), 0, 0, 0, 0);
            building.ConvertToShape();


        }

        /// <summary>
        /// 向左右等方向移动
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeShapesAligned(ShapeRange selectedShapes, float xScale, float yScale, AnchorPosition direction)
        {
            // Each shape is framed and grouped on its own, with the same factors and anchor.
            foreach (var shape in selectedShapes)
            {
                ResizeShapeAligned((Shape)shape, xScale, yScale, direction);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NoOpShapesAdjust(ShapeRange selectedShapes, float width, float height, float rotate)
        {
            foreach (Shape shape in selectedShapes)
            {
                NoOpShapeAdjust(shape, width, height, rotate);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ScaleShapesWithTrace(ShapeRange selectedShapes, float xScale, float yScale, float xMove, float yMove, bool keepOriginalSize = false)
        {
            // This always uses the multiplying mode of ScaleShapeWithTrace, so xScale and yScale
            // act as factors, not as added amounts.
            foreach (Shape shape in selectedShapes)
            {
                ScaleShapeWithTrace(shape, xScale, yScale, xMove, yMove, keepOriginalSize, false);
            }
        }

        /// <summary>
        /// 多个方向移动一定的值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeShapeAligned(Shape shape, float xScale, float yScale, AnchorPosition direction)
        {
            // Grows a shape by factors, anchored at one side or corner, by grouping it with a
            // frame. Factors below 1 are raised to 1 so the frame never shrinks. For bounds of 100
            // by 50 with xScale 2 and yScale 1 the frame is 200 by 50, and AlignAndGroupShape then
            // slides it so the chosen anchor of the shape stays in place.
            xScale = xScale <= 1 ? 1 : xScale;
            yScale = yScale <= 1 ? 1 : yScale;

            Slide slide = PowerPointHelpers.GetOwningSlide(shape);

            // The frame starts at the bounds' top-left corner; only its size is set here, and its
            // placement is left to AlignAndGroupShape.
            RectangleF size = GeometryHelper.GetShapeBounds(shape, 1f, 1f);

            var building = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, size.Left, size.Top);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left + xScale * size.Width, size.Top, 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left + xScale * size.Width, size.Top + yScale * size.Height, 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left, size.Top + yScale * size.Height, 0, 0, 0, 0);

            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left, size.Top, 0, 0, 0, 0);
            var rectangle = building.ConvertToShape();
            AlignAndGroupShape(shape, rectangle, direction);

        }

        /// <summary>
        /// 一定大小的额外增加
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ScaleShapeWithTrace(Shape shape, float xPixel, float yPixel, float xMove, float yMove, bool keepOriginalSize = false, bool addPixels = false)
        {
            // Enlarges a shape by a factor or by a fixed amount, then lets OffsetAndGroupShape
            // place the frame. With addPixels, the frame is the shape's width plus xPixel.
            // Otherwise xPixel is a factor clamped to at least 1, so an 80-wide shape with xPixel
            // 1.5 gets a 120-wide frame.
            float moreXPixel = 0;
            float moreYPixel = 0;
            if (addPixels)
            {
                moreXPixel = shape.Width + xPixel;
                moreYPixel = shape.Height + yPixel;
            }
            else
            {
                xPixel = xPixel <= 1 ? 1 : xPixel;
                yPixel = yPixel <= 1 ? 1 : yPixel;
                moreXPixel = (shape.Width) * xPixel;
                moreYPixel = (shape.Height) * yPixel;
            }

            Slide slide = PowerPointHelpers.GetOwningSlide(shape);
            // The frame's corner comes from the bounds, while its size comes from Width and Height
            // above.
            RectangleF size = GeometryHelper.GetShapeBounds(shape, 1f, 1f);
            var building = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, size.Left, size.Top);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left + moreXPixel, size.Top, 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left + moreXPixel, size.Top + moreYPixel, 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left, size.Top + moreYPixel, 0, 0, 0, 0);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, size.Left, size.Top, 0, 0, 0, 0);

            var rectangle = building.ConvertToShape();
            // xPixel and yPixel are passed on as the divisors for the move fractions in
            // OffsetAndGroupShape.
            OffsetAndGroupShape(shape, rectangle, xPixel, yPixel, xMove, yMove, keepOriginalSize);
        }


        /// <summary>
        /// Produces a group of exactly width by height with the shape centred in it and returns the
        /// group, or returns the shape itself if its size already matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape ResizeShapeExact(Shape shape, float width, float height)
        {
            if (shape.Width == width && height == shape.Height)
                return shape;
           
            PowerPointHelpers.GetOwningSlide(shape);
            var resultShape = PowerPointHelper2.AddRectangleOverShape(shape);
            // The aspect lock is turned off so Width and Height can be set independently, then
            // restored to its earlier state.
            MsoTriState aspect = resultShape.LockAspectRatio;
            resultShape.LockAspectRatio = MsoTriState.msoFalse;
            resultShape.Left = shape.Left;
            resultShape.Top = shape.Top;
            resultShape.Width = width;
            resultShape.Height = height;
            resultShape.LockAspectRatio = aspect;
            TagShapeName(resultShape, -1, Resources3.StringTable.GetString2(60354));
            // Center anchoring moves the frame by half the size difference on each axis.
            return AlignAndGroupShape(shape, resultShape, AnchorPosition.Center);

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NoOpShapeAdjust(Shape shape, float width, float height, float rotate)
        {
        }

        /// <summary>
        /// Positions the frame against the original shape's bounds, groups the two, and returns the
        /// group. The shifts use differences, not ratios. With bounds 100 wide and a frame 200
        /// wide, both starting at left 50, xScale is 100 and Center moves the frame to left 0, so
        /// both centres sit at 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Shape AlignAndGroupShape(Shape originalShape, Shape temporyShape, AnchorPosition direction)
        {
            // The original's stacking position is recorded before the group is made; -1 marks that
            // the GroupZOrder feature is off, in which case the value is not used.
            int postion = FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder) ? originalShape.ZOrderPosition : -1;
            temporyShape.Fill.Visible = MsoTriState.msoFalse;
            temporyShape.Line.Visible = MsoTriState.msoFalse;
            bool isCropped = false;
            Shape croppedTempShape = null;
            if (PowerPointHelpers.HasAnyEffect(originalShape))
            {
                isCropped = true;
                croppedTempShape = PowerPointHelper2.PasteShapeCopy(originalShape, true, true, true);
            }

            RectangleF size = GeometryHelper.GetShapeBounds(originalShape, 1f, 1f);
            var yScale = temporyShape.Height - size.Height;
            var xScale = temporyShape.Width - size.Width;
            // Top keeps the top edges aligned, so the frame grows downward, and Bottom grows it
            // upward. Left and Right keep that edge and centre the other axis, and the corner
            // values keep that corner. Any value not listed leaves the frame at the shape's
            // top-left, which anchors the top-left corner.
            switch (direction)
            {
                case AnchorPosition.Center:
                    temporyShape.Left -= xScale / 2;
                    temporyShape.Top -= yScale / 2;
                    break;
                case AnchorPosition.Top:
                    temporyShape.Left -= xScale / 2;
                    break;
                case AnchorPosition.Bottom:
                    temporyShape.Left -= xScale / 2;
                    temporyShape.Top -= yScale;
                    break;
                case AnchorPosition.Left:
                    temporyShape.Top -= yScale / 2;
                    break;
                case AnchorPosition.Right:
                    temporyShape.Left -= xScale;
                    temporyShape.Top -= yScale / 2;
                    break;
                case AnchorPosition.TopRight:
                    temporyShape.Left -= xScale;
                    break;
                case AnchorPosition.BottomLeft:
                    temporyShape.Top -= yScale;
                    break;
                case AnchorPosition.BottomRight:
                    temporyShape.Left -= xScale;
                    temporyShape.Top -= yScale;
                    break;
            }

            // Selecting the original alone and then adding the frame forms the selection that is
            // grouped.
            originalShape.Select();
            temporyShape.Select(MsoTriState.msoFalse);
            var selectShape = PowerPointHelpers.GetSelectedShapeRange();
            var groupSharp = selectShape.Group();
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder))
            {
                int groupPosition = groupSharp.ZOrderPosition;
                // Sends the frame backward once for each step the new group lies above the
                // recorded position; when the group is at or below that position, the loop does
                // not run.
                for (int i = 0; i < groupPosition - postion; i++)
                {
                    temporyShape.ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }
            groupSharp.Select(MsoTriState.msoTrue);
            if (isCropped && croppedTempShape != null)
            {
                ShapeAnimator.CopyShapeAnimation(croppedTempShape, groupSharp, false, false);
                croppedTempShape.Delete();
            }

            TagShapeName(groupSharp, -1, Resources3.StringTable.GetString2(60354));

            return groupSharp;

        }


        /// <summary>
        /// Works like AlignAndGroupShape but places the frame by explicit offsets. With
        /// keepOriginalSize, the frame moves left and up by exactly xMove and yMove. Otherwise it
        /// moves by the extra size times xMove/xScale: a shape 80 wide, a frame 120 wide, xMove
        /// 0.75 and xScale 1.5 give 40 times 0.5, a shift of 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Shape OffsetAndGroupShape(Shape originalShape, Shape temporyShape, float xScale, float yScale, float xMove, float yMove, bool keepOriginalSize = false)
        {
            int postion = FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder) ? originalShape.ZOrderPosition : -1;
            temporyShape.Fill.Visible = MsoTriState.msoFalse;
            temporyShape.Line.Visible = MsoTriState.msoFalse;

            if (keepOriginalSize)
            {
                temporyShape.Left -= xMove;
                temporyShape.Top -= yMove;

            }
            else
            {
                temporyShape.Left -= ((temporyShape.Width - originalShape.Width) * (xMove / xScale));
                temporyShape.Top -= ((temporyShape.Height - originalShape.Height) * (yMove / yScale));
            }



            originalShape.Select();
            temporyShape.Select(MsoTriState.msoFalse);

            // The effects copy is made after the selection is set and before grouping, so it can
            // later pass those effects onto the group.
            bool isCropped = false;
            Shape croppedTempShape = null;
            if (PowerPointHelpers.HasAnyEffect(originalShape))
            {
                isCropped = true;
                croppedTempShape = PowerPointHelper2.PasteShapeCopy(originalShape, true, true, true);
            }

            var selectShape = PowerPointHelpers.GetSelectedShapeRange();
            TagShapeRangeNames(selectShape);
            var groupSharp = selectShape.Group();

            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder))
            {
                int groupPosition = groupSharp.ZOrderPosition;
                for (int i = 0; i < groupPosition - postion; i++)
                {
                    temporyShape.ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }

            // Leaving the group selected makes it the current selection for the caller.
            groupSharp.Select(MsoTriState.msoTrue);
            if (isCropped && croppedTempShape != null)
            {
                ShapeAnimator.CopyShapeAnimation(croppedTempShape, groupSharp, false, false);
                croppedTempShape.Delete();
            }

            return groupSharp;

        }

        /// <summary>
        /// Replaces a shape with a straight line along one diagonal of its box, rotated like the
        /// shape, and returns the line. The flips choose the diagonal. With no flip it runs
        /// top-left to bottom-right, with a horizontal flip top-right to bottom-left, with a
        /// vertical flip bottom-left to top-right, and with both bottom-right to top-left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape ConvertToLineSegment(Shape shape, Slide newSlide = null, bool deleteOld = true)
        {
            // Without a target slide, the line goes onto the shape's own slide.
            newSlide = newSlide == null ? PowerPointHelpers.GetOwningSlide(shape) : newSlide;

            float Left = shape.Left;
            float Top = shape.Top;
            float Right = Left + shape.Width;
            float Botton = Top + shape.Height;
            int position = FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder) ? shape.ZOrderPosition : -1;

            PointF LeftTop = new PointF(Left, Top);
            PointF RightTop = new PointF(Right, Top);
            PointF LeftBotton = new PointF(Left, Botton);
            PointF RightBotton = new PointF(Right, Botton);

            PointF Middle = new PointF(Left + shape.Width / 2, Top + shape.Height / 2);

            // The corners turn about the box centre by the shape's rotation, because Left, Top,
            // Width and Height describe the unrotated box.
            LeftTop = GeometryHelper.RotatePoint(Middle, LeftTop, shape.Rotation);
            RightTop = GeometryHelper.RotatePoint(Middle, RightTop, shape.Rotation);
            LeftBotton = GeometryHelper.RotatePoint(Middle, LeftBotton, shape.Rotation);
            RightBotton = GeometryHelper.RotatePoint(Middle, RightBotton, shape.Rotation);

            PointF start;
            PointF end;
            if (shape.HorizontalFlip == MsoTriState.msoTrue)
            {
                if (shape.VerticalFlip == MsoTriState.msoTrue)
                {
                    start = RightBotton;
                    end = LeftTop;
                }
                else
                {
                    start = RightTop;
                    end = LeftBotton;
                }
            }
            else
            {
                if (shape.VerticalFlip == MsoTriState.msoTrue)
                {
                    start = LeftBotton;
                    end = RightTop;
                }
                else
                {
                    start = LeftTop;
                    end = RightBotton;
                }
            }

            Slide slide = newSlide;
            FreeformBuilder building = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingAuto, start.X, start.Y);
            building.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, end.X, end.Y, 0, 0, 0, 0);
            Shape resultShape = building.ConvertToShape();

            // PickUp and Apply copy the original's formatting onto the line.
            shape.PickUp();
            resultShape.Apply();
            // Animations are copied before the original can be deleted.
            if (PowerPointHelpers.HasAnyEffect(shape))
            {
                ShapeAnimator.CopyShapeAnimation(shape, resultShape, false, false);
            }
            if (deleteOld)
            {
                shape.Delete();
            }

            // The new line starts at the top of the stack. If the original sat at position 3 of 5,
            // the line starts at 6 and becomes 5 after the deletion; sending it back 5 minus 3
            // times puts it at 3.
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder))
            {
                int resultPosition = resultShape.ZOrderPosition;
                for (int i = 0; i < resultPosition - position; i++)
                {
                    resultShape.ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }

            return resultShape;
        }



        /// <summary>
        /// Returns four points forming a thin quadrilateral around the same diagonal
        /// ConvertToLineSegment would draw, offset by size on each side. The points run start, end,
        /// end, start, so they trace the outline in order. Mostly horizontal lines get vertical
        /// offsets, and mostly vertical lines get horizontal ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetEdgeAnchorPoints(Shape shape, out List<PointF> resultpo, float size = 0.1F)
        {
            resultpo = new List<PointF>();

            float Left = shape.Left;
            float Top = shape.Top;
            float Right = Left + shape.Width;
            float Botton = Top + shape.Height;
            int position = FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.GroupZOrder) ? shape.ZOrderPosition : -1;

            PointF LeftTop = new PointF(Left, Top);
            PointF RightTop = new PointF(Right, Top);
            PointF LeftBotton = new PointF(Left, Botton);
            PointF RightBotton = new PointF(Right, Botton);

            PointF Middle = new PointF(Left + shape.Width / 2, Top + shape.Height / 2);

            LeftTop = GeometryHelper.RotatePoint(Middle, LeftTop, shape.Rotation);
            RightTop = GeometryHelper.RotatePoint(Middle, RightTop, shape.Rotation);
            LeftBotton = GeometryHelper.RotatePoint(Middle, LeftBotton, shape.Rotation);
            RightBotton = GeometryHelper.RotatePoint(Middle, RightBotton, shape.Rotation);

            PointF start;
            PointF end;
            if (shape.HorizontalFlip == MsoTriState.msoTrue)
            {
                if (shape.VerticalFlip == MsoTriState.msoTrue)
                {
                    start = RightBotton;
                    end = LeftTop;
                }
                else
                {
                    start = RightTop;
                    end = LeftBotton;
                }
            }
            else
            {
                if (shape.VerticalFlip == MsoTriState.msoTrue)
                {
                    start = LeftBotton;
                    end = RightTop;
                }
                else
                {
                    start = LeftTop;
                    end = RightBotton;
                }
            }

            // Atan2 gives the line's direction from start to end, from -180 to 180 degrees once
            // converted.
            double atan2radians = Math.Atan2(end.Y - start.Y, end.X - start.X);
            double atan2angle = (atan2radians * 180) / Math.PI;

            // Adding 90, or 450 for angles below -90, maps the angle into the range 0 to 360.
            if (((atan2angle >= -90) && (atan2angle <= 180)))
            {
                atan2angle = atan2angle + 90;
            }
            else
            {
                atan2angle = atan2angle + 450;
            }

            // These two bands hold lines within 45 degrees of horizontal. From (0,0) to (100,10)
            // the angle is about 5.7, which becomes 95.7, so the points are (0,-0.1), (100,9.9),
            // (100,10.1) and (0,0.1).
            if (((((atan2angle >= 45) && (atan2angle <= 135)) || ((atan2angle >= 225) && (atan2angle <= 315)))))
            {

                resultpo.Add(new PointF(start.X, start.Y - size));
                resultpo.Add(new PointF(end.X, end.Y - size));
                resultpo.Add(new PointF(end.X, end.Y + size));
                resultpo.Add(new PointF(start.X, start.Y + size));
            }
            else
            {
                // Steeper lines are widened along X instead, since a vertical offset would barely
                // separate points on a near-vertical line.
                resultpo.Add(new PointF(start.X - size, start.Y));
                resultpo.Add(new PointF(end.X - size, end.Y));
                resultpo.Add(new PointF(end.X + size, end.Y));
                resultpo.Add(new PointF(start.X + size, start.Y));


            }

        }


    }
}
