/*
 * Reads straight-edged corner points from PowerPoint freeform shapes, sets up default layout
 * options and a shared arranger instance, and offers small accessors and tests over shapes and
 * animation effects. The static constructor creates SharedInstance through the instance
 * constructor, so LayoutOptions and CreatedAt are filled in before the shared arranger is first
 * used. BuildShapeRecord passes a shape's center through ToPointModel to get a Vertex for the
 * triangulation code. The nested types hold layout options, per-run working lists of shapes,
 * connection groups and path data, and lists describing an animation sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Geometry.Delaunay;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        #region Methods

        /// <summary>
        /// Maps node index to node position for every freeform node whose own segment and following
        /// segment are both straight lines. Null or non-freeform input gives an empty dictionary.
        /// Node collections are 1-based, and Points[1, 1] and Points[1, 2] are the node's X and Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, PointF> GetFreeformNodePoints(Shape shape)
        {
            Dictionary<int, PointF> dictionary = new Dictionary<int, PointF>();
            if (shape != null && shape.Type == MsoShapeType.msoFreeform)
            {
                ShapeNodes sn = shape.Nodes;
                // The first and last nodes are treated as the same point when they differ by less
                // than this in both X and Y.
                float tolerance = 0.05f;
                int count = shape.Nodes.Count;
                var p1 = new PointF(shape.Nodes[1].Points[1, 1], shape.Nodes[1].Points[1, 2]);
                var p2 = new PointF(shape.Nodes[count].Points[1, 1], shape.Nodes[count].Points[1, 2]);
                // A closed outline wraps around, so the last node can be tested against node 1 as
                // its next node.
                bool closed = Math.Abs(p1.X - p2.X) < tolerance && Math.Abs(p1.Y - p2.Y) < tolerance;
                // The loop starts at 2, so node 1 is never added even when the path is closed.
                for (int i = 2; i <= count; i++)
                {
                    var index = i;
                    var nextindex = i == count ? 1 : i + 1;
                    // On an open path the last node has no following segment and is skipped. For
                    // example, with 4 closed nodes the pairs tested are (2,3), (3,4) and (4,1).
                    // With 4 open nodes only (2,3) and (3,4) are tested.
                    if (i != count || closed)
                    {
                        var type1 = sn[index].SegmentType;
                        var type2 = sn[nextindex].SegmentType;
                        if (type1 == MsoSegmentType.msoSegmentLine && type2 == MsoSegmentType.msoSegmentLine)
                        {
                            // The key is the loop index, so each key is added once and Add cannot
                            // throw on a duplicate.
                            dictionary.Add(i, new PointF(shape.Nodes[index].Points[1, 1], shape.Nodes[index].Points[1, 2]));
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Fills LayoutOptions with the LayoutSettings defaults and stamps CreatedAt with local
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeArranger()
        {
            this.LayoutOptions = new LayoutSettings();
            this.CreatedAt = DateTime.Now;
        }

        /// <summary>
        /// Comparison for sorting files by last write time, oldest first. It returns a negative
        /// number when first was written earlier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareByLastWriteTime(FileInfo first, FileInfo second)
        {
            return first.LastWriteTime.CompareTo(second.LastWriteTime);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PointGeometry.Vertex BuildShapeRecord(Shape shape)
        {
            return this.ToPointModel(this.GetShapeCenter(shape));
        }

        /// <summary>
        /// Returns true for any single dash style and false only for the Mixed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsUniformDashStyle(MsoLineDashStyle style)
        {
            return (style != MsoLineDashStyle.msoLineDashStyleMixed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetZOrderPosition(Shape shape)
        {
            return shape.ZOrderPosition;
        }

        /// <summary>
        /// Returns the effect's Index, which is its position within its timeline sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex(Effect effect)
        {
            return effect.Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex2(Effect effect)
        {
            return effect.Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex3(Effect effect)
        {
            return effect.Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex4(Effect effect)
        {
            return effect.Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex5(Effect effect)
        {
            return effect.Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetShapeZOrderIndex(Shape shape)
        {
            return shape.ZOrderPosition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex6(Effect effect)
        {
            return effect.Index;
        }

        /// <summary>
        /// The 1E-06 threshold treats float noise as no rotation. A rotation of exactly 360 still
        /// counts as rotated here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasRotation(Shape shape)
        {
            return (Math.Abs(shape.Rotation) > 1E-06);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNotRectangle(Shape shape)
        {
            return (shape.AutoShapeType != MsoAutoShapeType.msoShapeRectangle);
        }

        /// <summary>
        /// Returns true only for picture and texture fills. Solid, gradient, patterned and
        /// background fills give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasPictureOrTextureFill(Shape shape)
        {
            return ((shape.Fill.Type == MsoFillType.msoFillPicture) || (shape.Fill.Type == MsoFillType.msoFillTextured));
        }

        /// <summary>
        /// Applies modulo 360 first, so 360 or 720 gives 0 and returns false, while 370 gives 10
        /// and returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasNonZeroNormalizedRotation(Shape shape)
        {
            return (Math.Abs((float) (shape.Rotation % 360f)) > 1E-06);
        }

        /// <summary>
        /// Runs once before the first static access, so SharedInstance is ready when it is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShapeArranger()
        {
            SharedInstance = new ShapeArranger();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNotRectangleShape(Shape shape)
        {
            return (shape.AutoShapeType != MsoAutoShapeType.msoShapeRectangle);
        }

        #region Nested Types

        /// <summary>
        /// Layout options with defaults: smooth corners and resizing on, at least one row and
        /// column, line width and zoom of 1, width 10 to 30, height 10 to 15, left padding 10, and
        /// cells 100 by 100 with a maximum of 400 by 400. Every other field keeps its default of
        /// false or 0.
        /// </summary>
        internal class LayoutSettings
        {
            public bool ShowBorder;

            public bool UseSmoothCorners;

            public bool ShowGrid;

            public bool AllowResize;

            public bool ShowLabels;

            public bool ShowTitles;

            public bool ShowNotes;

            public bool ShowShadows;

            public bool UseDashedLines;

            public bool ShowHiddenShapes;

            public int MinRows;

            public int MinColumns;

            public int SpacingRows;

            public int LineWidth;

            public int MaxRows;

            public int MaxColumns;

            public int ZoomFactor;

            public float MinWidth;

            public float MaxWidth;

            public float PaddingTop;

            public float MinHeight;

            public float MaxHeight;

            public float PaddingLeft;

            public int Step;

            public SizeF DefaultCellSize;

            public SizeF MaxCellSize;

            public bool UseStoredPaths;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LayoutSettings()
            {
                UseSmoothCorners = true;
                AllowResize = true;
                MinRows = 1;
                MinColumns = 1;
                LineWidth = 1;
                ZoomFactor = 1;
                MinWidth = 10f;
                MaxWidth = 30f;
                MinHeight = 10f;
                MaxHeight = 15f;
                PaddingLeft = 10f;
                DefaultCellSize = new SizeF(100f, 100f);
                MaxCellSize = new SizeF(400f, 400f);
            }
        }

        /// <summary>
        /// Working data for one arrangement pass. All four lists are created empty, so callers can
        /// add to them without null checks.
        /// </summary>
        private class ArrangeState
        {
            public List<Shape> Shapes;

            /// <summary>
            /// Three levels of nesting: a list of groups, each holding lists of placed shape pairs.
            /// </summary>
            public List<List<List<PlacedShape>>> ConnectionGroups;

            public List<List<PathSection>> NodeSegments;

            public List<List<PointF>> NodePoints;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ArrangeState()
            {
                Shapes = new List<Shape>();
                ConnectionGroups = new List<List<List<PlacedShape>>>();
                NodeSegments = new List<List<PathSection>>();
                NodePoints = new List<List<PointF>>();
            }

            /// <summary>
            /// Records two shapes together with the point that anchors them to each other. The
            /// constructor stores all three values as given.
            /// </summary>
            public class PlacedShape
            {
                public Shape FirstShape;

                public Shape SecondShape;

                public PointF AnchorPoint;

                [MethodImpl(MethodImplOptions.NoInlining)]
                public PlacedShape(Shape firstShape, Shape secondShape, PointF anchorPoint)
                {
                    FirstShape = firstShape;
                    SecondShape = secondShape;
                    AnchorPoint = anchorPoint;
                }
            }
        }

        private partial class AnimationSequenceData
        {
            /// <summary>
            /// A static slot for one AnimationSequenceData shared by the whole class.
            /// </summary>
            private static AnimationSequenceData Instance;

            public List<ShapeConnection> EffectEntries;

            /// <summary>
            /// Connector start and end ids are kept in separate lists of long shape ids.
            /// </summary>
            public List<long> ConnectorStartIds;

            public List<long> ConnectorEndIds;

            public List<long> ConnectedShapeIds;

            public List<IndexedShapePair> LabelPairs;

            public List<long> TaggedShapeIds;

            public List<ParameterSet> EntranceParameters;

            public List<ParameterSet> ExitParameters;

            public List<ShapeGroup> Groups;

            public List<ShapeGroup> ChildGroups;

            public List<ShapeConnection> ReverseLinks;

            public List<ShapeGroup> Groups2;
        }

        #endregion
    }
}
