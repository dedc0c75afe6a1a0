/*
 * Keeps one motion path as a list of path commands and keeps that list in step with a PowerPoint
 * animation behavior. The path text is split on spaces and parsed into StrokeRecorder entries
 * (MoveTo, LineTo, Curve, Close, End). Their points are offsets from the animated shape's center,
 * measured as fractions of the slide width and height; ToAbsolute and ToRelative convert between
 * these and slide points. Several getters call Updated first, which parses again whenever the
 * animation's path or the cached elements no longer match pathData, so edits to elements that were
 * not written back are lost. Editing methods either return new text from FormatPathElements or
 * replace elements and call BuildPathString(true) to store the text on the animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Microsoft.Office.Interop.PowerPoint;
using Sketching;
using ShapeNameTranslation;
using ShapeArrangement;
using SyvoMex;
using Layout;
using PowerPointTools2;
using Resources3;
using Dialogs3;
using Portray.Settings;

namespace MotionPathEditing
{
    // 动作路径动画的编辑类
    internal partial class MotionPathEditor
    {
        /// <summary>
        /// The animation effect this path belongs to, or null when the editor was built from a bare
        /// string. Its Shape gives the origin used by ToAbsolute and ToRelative and the name shown
        /// in details.
        /// </summary>
        private Effect effect;
        /// <summary>
        /// Behavior whose MotionEffect.Path is read and written. It is null for the string
        /// constructor; then SetPath fails, Refresh does nothing and BuildPathString never writes
        /// back.
        /// </summary>
        private AnimationBehavior behavior;
        /// <summary>
        /// Summary text holding the element count and the path, rebuilt by CalculateDetails.
        /// </summary>
        private string description;
        /// <summary>
        /// Path text last parsed into elements. BuildPathString(true) writes to the animation but
        /// leaves this field as it was, so the next Updated sees the animation's path differ from
        /// it and parses again.
        /// </summary>
        private string pathData;
        private string details;
        /// <summary>
        /// When false, Updated returns at once and elements are never reloaded from the animation.
        /// </summary>
        private bool trackEffect;
        /// <summary>
        /// Parsed commands in path order. Parsed End entries have null Points, Close entries have
        /// an empty list, and every other entry holds the numbers read after its command as X,Y
        /// pairs.
        /// </summary>
        private List<StrokeRecorder> elements;
        /// <summary>
        /// Snapshot taken by SaveOriginalElements. ResizeElements always transforms this copy, so
        /// repeated resizes with growing factors start from the same base and do not compound.
        /// </summary>
        private List<StrokeRecorder> originalElements;

        #region 构造函数
        /// <summary>
        /// Takes the path from the behavior's MotionEffect, or composes a two-point path when Path
        /// is empty. ParsePath must run before CalculateDetails, because the description counts
        /// elements. The effect must have a Shape, since CalculateDetails reads its name outside
        /// any guard.
        /// </summary>
        public MotionPathEditor(Effect animationEffect, AnimationBehavior animationBehavior)
        {
            description = "";
            pathData = "";
            details = "";
            trackEffect = true;
            elements = new List<StrokeRecorder>(); //path属性的集合
            originalElements = new List<StrokeRecorder>();
            effect = animationEffect;
            behavior = animationBehavior;
            MotionEffect me = animationBehavior.MotionEffect;
            if (me.Path != "")
            {
                // Copies the animation's text into a new string that is kept as the parse source.
                pathData = new string(me.Path.ToCharArray());
            }
            else //拼path
            {
                // The From/To values are divided by 100 before formatting; for example, FromX 50
                // becomes 0.5 and ToY -25 becomes -0.25.
                float xFrom = me.FromX / 100f;
                float yFrom = me.FromY / 100f;
                float xTo = me.ToX / 100f;
                float yTo = me.ToY / 100f;
                // The same table format string is used by BuildRelativePath, Updated and
                // GetAbsoluteSegmentStrings for two-point paths, with invariant culture so
                // decimals use a dot.
                pathData = string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(68862), xFrom, yFrom, xTo, yTo);
            }
            ParsePath();
            CalculateDetails();
        }

        /// <summary>
        /// Wraps a bare path string with no animation. trackEffect ends up false, so Updated never
        /// reloads, nothing is written back, and details and description stay empty because
        /// CalculateDetails is not run.
        /// </summary>
        public MotionPathEditor(string path)
        {
            description = "";
            pathData = "";
            details = "";
            trackEffect = true;
            elements = new List<StrokeRecorder>(); //path属性的集合
            originalElements = new List<StrokeRecorder>();
            // Overrides the true set above, so this instance tracks only its own elements.
            trackEffect = false;
            pathData = path;
            ParsePath();
        }

        public Effect GetEffect()
        {
            return effect;
        }

        /// <summary>
        /// HasSameEffect compares this reference between two editors.
        /// </summary>
        public AnimationBehavior GetBehavior()
        {
            return behavior;
        }
        #endregion

        #region API
        /// <summary>
        /// 返回描述自身路径信息的字符串
        /// </summary>
        public string GetDescription()
        {
            // Updated may parse again and rebuild description first, so the text reflects the
            // animation's current path.
            Updated();
            return description;
        }

        /// <summary>
        /// 返回路径字符串
        /// </summary>
        public string GetPathData()
        {
            // Returns the cached text without calling Updated. After BuildPathString(true) it can
            // lag behind the animation's path until some method runs Updated.
            return pathData;
        }

        /// <summary>
        /// 返回标签信息
        /// </summary>
        public string GetDetails()
        {
            // Cached label from CalculateDetails; it stays empty for an editor made from a string.
            return details;
        }

        /// <summary>
        /// 节点个数
        /// </summary>
        public int GetElementCount()
        {
            // The count includes Close and End entries, which carry no points.
            Updated();
            return elements.Count;
        }

        /// <summary>
        /// 获取路径节点的集合
        /// </summary>
        public List<StrokeRecorder> GetElements()
        {
            Updated();
            // Returns the live list, not a copy. Changes made through it alter this editor, but
            // unless they are written back the next Updated drops them.
            return elements;
        }

        /// <summary>
        /// 根据当前path重新计算并更新属性值。
        /// </summary>
        public void Refresh()
        {
            // Reads Path directly. It does not compose from FromX/FromY/ToX/ToY as the constructor
            // does.
            if (behavior != null)
            {
                pathData = behavior.MotionEffect.Path;
                ParsePath();
                CalculateDetails();
            }
        }

        /// <summary>
        /// 更新path，传入参数为string
        /// </summary>
        public HRESULT SetPath(string path)
        {
            // Fails when there is no animation to write to.
            if (behavior == null)
                return HRESULT.S_FAILED;
            MotionEffect me = behavior.MotionEffect;
            // The path is stored first and then read back, so elements are parsed from whatever
            // text the MotionEffect holds after the assignment.
            me.Path = path;
            pathData = new string(me.Path.ToCharArray());
            ParsePath();
            CalculateDetails();
            return HRESULT.S_OK;
        }

        /// <summary>
        /// 获取路径图形的包围矩形。
        /// </summary>
        public RectangleF GetBounds()
        {
            GraphicsPath p = null;
            // The bounds are in the stored relative units, slide fractions from the shape center,
            // because flag is false.
            BuildGraphicsPath(ref p, false);
            return p.GetBounds();
        }

        /// <summary>
        /// 从myP1至myP2所产生的相对路径
        /// </summary>
        public static string BuildRelativePath(Shape sd, PointF myP1, PointF myP2, int flag = 0)
        {
            // Turns two slide-point positions into a two-point path in slide-size fractions. With
            // flag 0 the path starts at the origin and ends at myP2 minus myP1; for example, a
            // 960x540 slide with myP1 (100,100) and myP2 (580,370) gives the end (0.5,0.5). Flag 1
            // mirrors this so the path ends at the origin. Any other flag places both points
            // relative to the shape's center.
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            PointF oriCenter = GeometryHelper.GetShapeCenter(sd);
            PointF p1 = Point.Empty;
            PointF p2 = Point.Empty;
            if (flag == 0) //只考虑myP2
            {
                p2 = new PointF((myP2.X - myP1.X) / slideSize.Width, (myP2.Y - myP1.Y) / slideSize.Height);
                p1 = new PointF(0, 0);
            }
            else if (flag == 1) //只考虑myP1
            {
                p1 = new PointF((myP1.X - myP2.X) / slideSize.Width, (myP1.Y - myP2.Y) / slideSize.Height);
                p2 = new PointF(0, 0);
            }
            else //都考虑
            {
                // Only this branch uses oriCenter; the other two are independent of where the
                // shape is.
                p1 = new PointF((myP1.X - oriCenter.X) / slideSize.Width, (myP1.Y - oriCenter.Y) / slideSize.Height);
                p2 = new PointF((myP2.X - oriCenter.X) / slideSize.Width, (myP2.Y - oriCenter.Y) / slideSize.Height);
            }
            return string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(68862), p1.X, p1.Y, p2.X, p2.Y);
        }

        public HRESULT BuildGraphicsPath(ref GraphicsPath p, bool flag = false)
        {
            // Sets p to the lines and Bezier curves in elements, reusing a path that was passed in
            // after Reset. With flag true each point goes through ToAbsolute into slide points.
            // Entries with null Points are skipped, MoveTo only moves the pen, and Close entries
            // and curves with fewer than three points add nothing. Before the first MoveTo the pen
            // sits at PointF.Empty. The result is always S_OK.
            Updated();
            if (p == null) p = new GraphicsPath();
            else p.Reset();
            PointF currentPoint = PointF.Empty;
            PointF p1;
            PointF[] theP;
            foreach (var item in elements)
            {
                if (item.Points == null)
                {
                    continue;
                }
                if (item.Style == PathCommand.MoveTo)
                {
                    currentPoint = flag ? ToAbsolute(item.Points.ElementAt(0)) : item.Points.ElementAt(0);
                }
                else if (item.Style == PathCommand.LineTo)
                {
                    p1 = flag ? ToAbsolute(item.Points.ElementAt(0)) : item.Points.ElementAt(0);
                    p.AddLine(currentPoint, p1);
                    currentPoint = p1;
                }
                else if (item.Style == PathCommand.Curve && item.Points.Count >= 3)
                {
                    theP = flag ? ToAbsolute(item.Points.ToArray()) : item.Points.ToArray();
                    // A cubic Bezier from the pen through the two control points to the third
                    // point, which becomes the new pen position.
                    p.AddBezier(currentPoint, theP[0], theP[1], theP[2]);
                    currentPoint = theP[2];
                }
            }
            return HRESULT.S_OK;
        }

        public HRESULT BuildGraphicsPathFrom(List<StrokeRecorder> tags, ref GraphicsPath p, bool flag = false)
        {
            // Same walk as BuildGraphicsPath over a caller's list. Updated still runs on this
            // editor's elements, which matters only when tags is that same list.
            Updated();
            if (p == null) p = new GraphicsPath();
            else p.Reset();
            PointF currentPoint = PointF.Empty;
            PointF p1;
            PointF[] theP;
            foreach (var item in tags)
            {
                if (item.Points == null)
                {
                    continue;
                }
                if (item.Style == PathCommand.MoveTo)
                {
                    currentPoint = flag ? ToAbsolute(item.Points.ElementAt(0)) : item.Points.ElementAt(0);
                }
                else if (item.Style == PathCommand.LineTo)
                {
                    p1 = flag ? ToAbsolute(item.Points.ElementAt(0)) : item.Points.ElementAt(0);
                    p.AddLine(currentPoint, p1);
                    currentPoint = p1;
                }
                else if (item.Style == PathCommand.Curve && item.Points.Count >= 3)
                {
                    theP = flag ? ToAbsolute(item.Points.ToArray()) : item.Points.ToArray();
                    p.AddBezier(currentPoint, theP[0], theP[1], theP[2]);
                    currentPoint = theP[2];
                }
            }
            return HRESULT.S_OK;
        }

        public double MeasureLength(ref List<double> length)
        {
            double result = 0;
            PointF currentPoint = PointF.Empty;
            foreach (var item in elements)
            {
                if (item.Points == null)
                {
                    continue;
                }

                if (item.Style == PathCommand.MoveTo)
                {
                    currentPoint = ToAbsolute(item.Points.ElementAt(0));
                }
                else if (item.Style == PathCommand.LineTo)
                {
                    var point = ToAbsolute(item.Points.ElementAt(0));
                    var dis = GeometryHelper.GetPointDistance(currentPoint, point);
                    length.Add(dis);

                    result += dis;
                    currentPoint = point;
                }
                else if (item.Style == PathCommand.Curve && item.Points.Count >= 3)
                {
                    var theP = item.Points.ToArray();
                    theP = ToAbsolute(theP);

                    // Sample count passed to the curve-length helper; a higher value costs more
                    // time per curve.
                    const int precision = 100;
                    var dis = GeometryHelper.GetBezierLength(currentPoint, theP[0], theP[1], theP[2], precision);
                    length.Add(dis);
                    result += dis;
                    currentPoint = theP[2];
                }
            }
            return result;
        }

        public List<double> MeasureSubpaths(ref List<List<MeasuredSegment>> eachSeg)
        {
            // Groups drawn segments into subpaths that each begin at a MoveTo, appends each group
            // to eachSeg and returns the matching totals. A group is emitted only when it holds a
            // segment, so consecutive MoveTos produce nothing. For example, M L L M C yields two
            // groups, two lines then one curve, with two totals. eachSeg is appended to, not
            // cleared, so its indexes match the returned list only if it starts empty.
            double result = 0;
            PointF currentPoint = PointF.Empty;
            List<MeasuredSegment> eachseg = new List<MeasuredSegment>();
            List<double> segLen = new List<double>();
            foreach (var item in elements)
            {
                if (item.Points != null)
                {
                    if (item.Style == PathCommand.MoveTo)
                    {
                        currentPoint = ToAbsolute(item.Points.ElementAt(0));

                        if (eachseg.Count > 0)
                        {
                            eachSeg.Add(eachseg);
                            segLen.Add(result);
                            eachseg = new List<MeasuredSegment>();
                            result = 0;
                        }
                    }
                    else if (item.Style == PathCommand.LineTo)
                    {
                        var point = ToAbsolute(item.Points.ElementAt(0));
                        var dis = GeometryHelper.GetPointDistance(currentPoint, point);
                        // A line keeps its two end points; a curve below keeps start, both control
                        // points and end, so each MeasuredSegment can be redrawn on its own.
                        eachseg.Add(new MeasuredSegment(SegmentKind.Line, new List<PointF>() { currentPoint, point }, (float)dis));
                        result += dis;
                        currentPoint = point;
                    }
                    else if (item.Style == PathCommand.Curve && item.Points.Count >= 3)
                    {
                        var theP = item.Points.ToArray();
                        theP = ToAbsolute(theP);

                        const int precision = 100;
                        var dis = GeometryHelper.GetBezierLength(currentPoint, theP[0], theP[1], theP[2], precision);
                        eachseg.Add(new MeasuredSegment(SegmentKind.Curve, new List<PointF>() { currentPoint, theP[0], theP[1], theP[2] }, (float)dis));
                        result += dis;
                        currentPoint = theP[2];
                    }
                }
            }
            // Flushes the last subpath, which no later MoveTo ends.
            if (eachseg.Count > 0)
            {
                eachSeg.Add(eachseg);
                segLen.Add(result);
                result = 0;
            }
            return segLen;
        }

        public List<double> MeasureShapeSubpaths(Shape tagShape, ref List<List<MeasuredSegment>> eachSeg)
        {
            // Same grouping as MeasureSubpaths, but it converts against tagShape instead of
            // looking up the effect's shape, so the path can be measured as if it were attached to
            // another shape.
            double result = 0;
            PointF currentPoint = PointF.Empty;
            List<MeasuredSegment> eachseg = new List<MeasuredSegment>();
            List<double> segLen = new List<double>();
            foreach (var item in elements)
            {
                if (item.Points != null)
                {
                    if (item.Style == PathCommand.MoveTo)
                    {
                        currentPoint = ToAbsolute(tagShape, item.Points.ElementAt(0));
                        if (eachseg.Count > 0)
                        {
                            eachSeg.Add(eachseg);
                            segLen.Add(result);
                            eachseg = new List<MeasuredSegment>();
                            result = 0;
                        }
                    }
                    else if (item.Style == PathCommand.LineTo)
                    {
                        var point = ToAbsolute(tagShape, item.Points.ElementAt(0));
                        var dis = GeometryHelper.GetPointDistance(currentPoint, point);
                        eachseg.Add(new MeasuredSegment(SegmentKind.Line, new List<PointF>() { currentPoint, point }, (float)dis));
                        result += dis;
                        currentPoint = point;
                    }
                    else if (item.Style == PathCommand.Curve && item.Points.Count >= 3)
                    {
                        var theP = item.Points.ToArray();
                        theP = ToAbsolute(tagShape, theP);

                        const int precision = 100;
                        var dis = GeometryHelper.GetBezierLength(currentPoint, theP[0], theP[1], theP[2], precision);
                        eachseg.Add(new MeasuredSegment(SegmentKind.Curve, new List<PointF>() { currentPoint, theP[0], theP[1], theP[2] }, (float)dis));
                        result += dis;
                        currentPoint = theP[2];
                    }
                }
            }
            if (eachseg.Count > 0)
            {
                eachSeg.Add(eachseg);
                segLen.Add(result);
                result = 0;
            }
            return segLen;
        }

        private PointF ToAbsolute(PointF p1)
        {
            // Finds the animated shape and converts a relative point to slide points. It tries the
            // effect's Shape first, then the Effect that owns behavior through its parent
            // AnimationBehaviors collection. Any exception from these lookups is swallowed,
            // including the one thrown when effect and behavior are both null, and the point is
            // then returned unchanged.
            Shape tagShape = null;
            try
            {
                if (effect != null && effect.Shape != null)
                {
                    tagShape = effect.Shape;
                }
                else
                {
                    if (behavior.Parent != null)
                    {
                        AnimationBehaviors abs = behavior.Parent as AnimationBehaviors;
                        if (abs != null && abs.Parent != null)
                        {
                            Effect eff = abs.Parent as Effect;
                            if (eff != null && eff.Shape != null)
                            {
                                tagShape = eff.Shape;
                            }
                        }
                    }
                }
            }
            catch { }
            if (tagShape != null)
            {
                return ToAbsolute(tagShape, p1);
            }
            return p1;
        }

        private PointF ToAbsolute(Shape tgSp, PointF p1)
        {
            // Offsets are fractions of the slide size measured from the shape's center. For
            // example, a shape at Left 100, Width 200, Top 50, Height 100 has center (200,100); on
            // a 960x540 slide, (0.25,-0.1) maps to (440,46).
            if (tgSp != null)
            {
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                PointF oriCenter = new PointF(tgSp.Left + (tgSp.Width / 2), tgSp.Top + (tgSp.Height / 2));
                return new PointF(oriCenter.X + (slideSize.Width * p1.X), oriCenter.Y + (slideSize.Height * p1.Y));
            }
            return p1;
        }

        private PointF ToRelative(PointF p1)
        {
            // Same shape lookup as ToAbsolute, followed by the reverse conversion; without a shape
            // the point is returned as given.
            Shape tagShape = null;
            try
            {
                if (effect != null && effect.Shape != null)
                {
                    tagShape = effect.Shape;
                }
                else
                {
                    if (behavior.Parent != null)
                    {
                        AnimationBehaviors abs = behavior.Parent as AnimationBehaviors;
                        if (abs != null && abs.Parent != null)
                        {
                            Effect eff = abs.Parent as Effect;
                            if (eff != null && eff.Shape != null)
                            {
                                tagShape = eff.Shape;
                            }
                        }
                    }
                }
            }
            catch { }
            if (tagShape != null)
            {
                return ToRelative(tagShape, p1);
            }
            return p1;
        }

        private PointF ToRelative(Shape tgSp, PointF p1)
        {
            // Reverse of ToAbsolute(Shape, PointF): with the example shape and slide, (440,46)
            // maps back to (0.25,-0.1).
            if (tgSp != null)
            {
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                PointF oriCenter = new PointF(tgSp.Left + (tgSp.Width / 2), tgSp.Top + (tgSp.Height / 2));
                return new PointF((p1.X - oriCenter.X) / slideSize.Width, (p1.Y - oriCenter.Y) / slideSize.Height);
            }
            return p1;
        }

        private PointF[] ToAbsolute(PointF[] p1)
        {
            // Array form of the lookup. Without a shape it returns the same array instance, not a
            // converted copy.
            Shape tagShape = null;
            try
            {
                if (effect != null && effect.Shape != null)
                {
                    tagShape = effect.Shape;
                }
                else
                {
                    if (behavior.Parent != null)
                    {
                        AnimationBehaviors abs = behavior.Parent as AnimationBehaviors;
                        if (abs != null && abs.Parent != null)
                        {
                            Effect eff = abs.Parent as Effect;
                            if (eff != null && eff.Shape != null)
                            {
                                tagShape = eff.Shape;
                            }
                        }
                    }
                }
            }
            catch { }
            if (tagShape != null)
            {
                return ToAbsolute(tagShape, p1);
            }
            return p1;
        }

        //一对多的映射
        private PointF[] ToAbsolute(Shape tgSp, PointF[] p1)
        {
            // The result is a new array of the same length, filled point by point in the loop.
            PointF[] newp1 = new PointF[p1.Length];
            if (tgSp != null)
            {
                for (int q = 0; q < p1.Length; ++q)
                {
                    PointF p = p1[q];
                    // Slide size and shape center are read again for every point, so each result
                    // uses the current values.
                    SizeF slideSize = PowerPointHelpers.GetSlideSize();
                    PointF oriCenter = new PointF(tgSp.Left + (tgSp.Width / 2), tgSp.Top + (tgSp.Height / 2));
                    newp1[q] = new PointF(oriCenter.X + (slideSize.Width * p.X), oriCenter.Y + (slideSize.Height * p.Y));
                }
            }
            return newp1;
        }

        private PointF[] ToRelative(PointF[] p1)
        {
            // Array form of ToRelative. When no shape is found it returns the input array itself.
            Shape tagShape = null;
            try
            {
                if (effect != null && effect.Shape != null)
                {
                    tagShape = effect.Shape;
                }
                else
                {
                    if (behavior.Parent != null)
                    {
                        AnimationBehaviors abs = behavior.Parent as AnimationBehaviors;
                        if (abs != null && abs.Parent != null)
                        {
                            Effect eff = abs.Parent as Effect;
                            if (eff != null && eff.Shape != null)
                            {
                                tagShape = eff.Shape;
                            }
                        }
                    }
                }
            }
            catch { }
            if (tagShape != null)
            {
                return ToRelative(tagShape, p1);
            }
            return p1;
        }

        //一对多的映射
        private PointF[] ToRelative(Shape tgSp, PointF[] p1)
        {
            // New array of the same length, filled by the reverse of the absolute mapping.
            PointF[] newp1 = new PointF[p1.Length];
            if (tgSp != null)
            {
                for (int q = 0; q < p1.Length; ++q)
                {
                    PointF p = p1[q];
                    SizeF slideSize = PowerPointHelpers.GetSlideSize();
                    PointF oriCenter = new PointF(tgSp.Left + (tgSp.Width / 2), tgSp.Top + (tgSp.Height / 2));
                    newp1[q] = new PointF((p.X - oriCenter.X) / slideSize.Width, (p.Y - oriCenter.Y) / slideSize.Height);
                }
            }
            return newp1;
        }

        public double FlattenLengths(ref List<double> segLen, ref List<double> angles, int resolution = 1)
        {
            // Breaks the path into straight chords for direction analysis. Each line adds its
            // length and angle. Each curve is halved resolution times into 2^resolution pieces,
            // and each piece adds its arc length and the angle from its first to its last point.
            // Resolution 3 gives 8 pieces; 0 or less leaves the curve whole. Both lists are
            // appended to and grow together, and the total length is returned.
            double result = 0;
            PointF current = PointF.Empty;
            foreach (var t in elements)
            {
                if (t.Points != null)
                {
                    if (t.Style == PathCommand.MoveTo)
                    {
                        current = ToAbsolute(t.Points.ElementAt(0));
                    }
                    else if (t.Style == PathCommand.LineTo)
                    {
                        var p1 = ToAbsolute(t.Points.ElementAt(0));
                        var dis = GeometryHelper.GetPointDistance(current, p1);
                        // Lines of length 1e-6 or less add nothing, so no angle is taken between
                        // coincident points, but the pen still moves on.
                        if (dis <= 0.000001)
                        {
                            current = p1;
                            continue;
                        }
                        var angle = GeometryHelper.GetAngleDegrees(current, p1);

                        angles.Add(angle);
                        segLen.Add(dis);
                        result += dis;
                        current = p1;
                    }
                    else if (t.Style == PathCommand.Curve && t.Points.Count >= 3)
                    {
                        var allPoint = t.Points.ToArray();
                        allPoint = ToAbsolute(allPoint);

                        var list = new List<PointF>()
                        {
                            current,
                            allPoint[0],
                            allPoint[1],
                            allPoint[2]
                        };

                        // Each pass splits every piece at t = 0.5, doubling the list: 1 piece,
                        // then 2, 4, 8.
                        var index = resolution;
                        var listlist = new List<List<PointF>>();
                        listlist.Add(list);
                        while (index-- > 0)
                        {
                            var listlistlist = new List<List<PointF>>();
                            for (int i = 0; i < listlist.Count; ++i)
                            {
                                List<PointF> l, r;
                                GeometryHelper.SplitBezier(listlist[i], out l, out r, 0.5f);
                                listlistlist.Add(l);
                                listlistlist.Add(r);
                            }
                            listlist = listlistlist;
                        }

                        foreach (var item in listlist)
                        {
                            // Each piece's length is measured with the same 100-sample helper as
                            // whole curves elsewhere; its angle uses only its end points, not its
                            // tangent.
                            var dis = GeometryHelper.GetBezierLength(item[0], item[1], item[2], item[3], 100);
                            var angle = GeometryHelper.GetAngleDegrees(item[0], item[3]);

                            angles.Add(angle);
                            segLen.Add(dis);
                            result += dis;
                        }

                        // The pen ends at the curve's last stored point, which is also the last
                        // point of the final piece.
                        current = allPoint[2];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据节点集合生成路径字符串，flag为true时写回动画。
        /// </summary>
        /// <returns>返回字符串。</returns>
        public string BuildPathString(bool flag = false)
        {
            // Writes each element as its command token followed by its coordinates, each number
            // followed by the table separator, in invariant culture. An exception ends the loop
            // but keeps the text built so far; for example, a MoveTo with an empty point list
            // throws when its first point is read. With flag true and a behavior present,
            // non-empty text is stored on the MotionEffect, while pathData is left unchanged.
            string val = "";

            try
            {
                foreach (StrokeRecorder tag in elements)
                {
                    if (tag.Style == PathCommand.MoveTo)
                    {
                        val += StringTable.GetString2(56878);
                        //一个起点
                        PointF p = tag.Points.ElementAt(0);
                        val += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                    }
                    else if (tag.Style == PathCommand.LineTo)
                    {
                        val += StringTable.GetString2(69100);
                        //一个终点
                        PointF p = tag.Points.ElementAt(0);
                        val += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                    }
                    else if (tag.Style == PathCommand.Curve)
                    {
                        // A curve writes every stored point in order, normally two control points
                        // and the end point.
                        val += StringTable.GetString2(69108);
                        var allPoint = tag.Points.ToList();
                        foreach (var p in allPoint)
                        {
                            val += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                        }
                    }
                    else if (tag.Style == PathCommand.Close)
                    {
                        // Close and End write a token only, with no coordinates.
                        val += StringTable.GetString2(69116);
                    }
                    else if (tag.Style == PathCommand.End)
                    {
                        val += StringTable.GetString2(69124);
                    }
                }
            }
            catch (SystemException)
            {
            }

            // Trims one trailing space left after the last number or token.
            if (val != "" && val[val.Length - 1] == ' ')
            {
                val = val.Substring(0, val.Length - 1);
            }

            // An empty result is never written, so the animation keeps its previous path.
            if (val != "")
            {
                if (flag && behavior != null)
                {
                    behavior.MotionEffect.Path = val;
                }
            }
            return val;
        }

        /// <summary>
        /// 反转节点集合，返回反向的路径字符串
        /// </summary>
        public string NormalizePath()
        {
            // Builds the reverse path by reversing the command list and the flattened point list
            // separately, then dealing the points back out: one per MoveTo or LineTo, three per
            // Curve. For example, M a, C p q r becomes M r, C q p a, so each Bezier's control
            // points swap order as they must. elements is not changed, and it must hold at least
            // one entry.
            List<PathCommand> tagtypes = new List<PathCommand>();
            foreach (var tag in elements)
            {
                tagtypes.Add(tag.Style);
            }

            var points = new List<PointF>();
            foreach (var tag in elements)
            {
                if (tag.Points != null && tag.Points.Count > 0)
                {
                    foreach (var p in tag.Points)
                    {
                        points.Add(p);
                    }
                }
            }
            tagtypes.Reverse();
            // The reversed list starts with the old last command; a Close or End there would
            // otherwise lead the new path.
            if (tagtypes.ElementAt(0) == PathCommand.Close || tagtypes.ElementAt(0) == PathCommand.End)
            {
                tagtypes.RemoveAt(0);
            }
            // The new start needs a MoveTo. The old leading MoveTo, now last, is removed so the
            // counts of commands and points still match.
            tagtypes.Insert(0, PathCommand.MoveTo);
            if (tagtypes.ElementAt(tagtypes.Count - 1) == PathCommand.MoveTo)
            {
                tagtypes.RemoveAt(tagtypes.Count - 1);
            }
            // Close and End contribute no points, so reversing the flat list lines the points up
            // with the reversed commands.
            points.Reverse();
            int index = 0;

            var tmpList = new List<StrokeRecorder>();
            foreach (var item in tagtypes)
            {
                var pl = new List<PointF>();
                if (item == PathCommand.MoveTo)
                {
                    pl.Add(points.ElementAt(index));
                    index += 1;
                }
                else if (item == PathCommand.LineTo)
                {
                    pl.Add(points.ElementAt(index));
                    index += 1;
                }
                else if (item == PathCommand.Curve)
                {
                    pl.Add(points.ElementAt(index));
                    pl.Add(points.ElementAt(index + 1));
                    pl.Add(points.ElementAt(index + 2));
                    index += 3;
                }
                tmpList.Add(new StrokeRecorder(item, pl));
            }

            PathCommand lastType = tagtypes.ElementAt(tagtypes.Count - 1);
            if (lastType != PathCommand.End && lastType != PathCommand.Close)
            {
                // Compares the new first and last points exactly: equal points append End,
                // different ones append Close. For M a, L b, L c the reverse is M c, L b, L a, and
                // because c and a differ a Close is added.
                if (points.ElementAt(0).X == points.ElementAt(points.Count - 1).X && points.ElementAt(0).Y == points.ElementAt(points.Count - 1).Y)
                {
                    tmpList.Add(new StrokeRecorder(PathCommand.End, new List<PointF>()));
                }
                else
                {
                    tmpList.Add(new StrokeRecorder(PathCommand.Close, new List<PointF>()));
                }
            }
            return FormatPathElements(tmpList);
        }

        /// <summary>
        /// 以index处的节点为起点重新组织路径
        /// </summary>
        public HRESULT GetTrailingPath(int index, ref string path)
        {
            // Rebuilds the path so it starts at the end point of elements[index] and returns the
            // text through path; elements is not changed. An index at or past the last element
            // returns the reversed path instead, and an index of 0 or below fails.
            if (index >= elements.Count - 1)
            {
                path = NormalizePath();
                return HRESULT.S_OK;
            }
            if (index <= 0)
            {
                return HRESULT.S_FAILED;
            }

            // Needs at least two drawable commands, meaning not End or Close, from index onward;
            // otherwise there is nothing to move to the front.
            int count = 0;
            for (int d = index; d < elements.Count; d++)
            {
                if (elements[d].Style != PathCommand.End && elements[d].Style != PathCommand.Close)
                {
                    count++;
                }
                if (count >= 2)
                {
                    break;
                }
            }
            if (count < 2)
            {
                return HRESULT.S_FAILED;
            }

            // Deep copy, so the End-to-LineTo rewrite below does not touch elements.
            var copy = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                var pl = new List<PointF>();
                if (tag.Points != null && tag.Points.Count > 0)
                {
                    foreach (var p in tag.Points)
                    {
                        pl.Add(p);
                    }
                }
                copy.Add(new StrokeRecorder(tag.Style, pl));
            }

            // first is the nearest MoveTo at or before index (0 if there is none); last is the
            // first End or Close at or after index, left at 0 if there is none.
            int first = 0;
            for (int l = index; l >= 0; l--)
            {
                if (copy.ElementAt(l).Style == PathCommand.MoveTo)
                {
                    first = l;
                    break;
                }
            }
            int last = 0;
            for (int m = index; m < copy.Count; m++)
            {
                if (copy.ElementAt(m).Style == PathCommand.End || copy.ElementAt(m).Style == PathCommand.Close)
                {
                    last = m;
                    break;
                }
            }

            PointF lastPoint = PointF.Empty;
            PointF firstPoint = PointF.Empty;
            bool closed = false;
            // Walks that subpath to decide whether it is closed. A point within 0.0001 of the
            // start in both axes marks it closed. An End is replaced by a LineTo back to the start
            // unless the pen is already there, so the closing edge survives when the path is
            // reordered.
            for (int q = first; q <= last; q++)
            {
                var tag = copy.ElementAt(q);
                if (tag.Style == PathCommand.End)
                {
                    // The closing target defaults to the subpath's MoveTo point, but it is taken
                    // from the next element's last point when that element has points.
                    PointF endPoint = copy[first].Points[copy[first].Points.Count - 1];
                    if (q + 1 < copy.Count && copy[q + 1].Points != null && copy[q + 1].Points.Count > 0)
                    {
                        endPoint = copy[q + 1].Points[copy[q + 1].Points.Count - 1];
                    }
                    copy.RemoveAt(q);
                    if (Math.Abs(lastPoint.X - endPoint.X) > 0.0001f || Math.Abs(lastPoint.Y - endPoint.Y) > 0.0001f)
                    {
                        copy.Insert(q, new StrokeRecorder(PathCommand.LineTo, new List<PointF>() { endPoint }));
                    }
                    closed = true;
                    break;
                }
                if (q != first && tag.Points != null && tag.Points.Count > 0)
                {
                    PointF p = tag.Points[tag.Points.Count - 1];
                    if (Math.Abs(firstPoint.X - p.X) < 0.0001f && Math.Abs(firstPoint.Y - p.Y) < 0.0001f)
                    {
                        closed = true;
                    }
                }
                if (tag.Points.Count > 0)
                {
                    lastPoint = tag.Points[tag.Points.Count - 1];
                    if (first == q)
                    {
                        firstPoint = lastPoint;
                    }
                }
            }

            // Commands after index come first, with Close turned into End, then the commands up to
            // and including index. In a closed path the MoveTos are dropped, because the new path
            // runs on across the old start.
            var tagtypes = new List<PathCommand>();
            for (int u = index + 1; u < copy.Count; u++)
            {
                tagtypes.Add(copy[u].Style);
            }
            for (int v = 0; v < tagtypes.Count; v++)
            {
                if (tagtypes[v] == PathCommand.Close)
                {
                    tagtypes.RemoveAt(v);
                    tagtypes.Insert(v, PathCommand.End);
                }
            }
            for (int x = 0; x <= index; x++)
            {
                if (!closed || copy[x].Style != PathCommand.MoveTo)
                {
                    tagtypes.Add(copy[x].Style);
                }
            }

            // Points follow the same order. Only the end point of elements[index] is taken, since
            // it becomes the new start.
            var points = new List<PointF>();
            for (int k = index; k < copy.Count; k++)
            {
                if (copy[k].Points != null && copy[k].Points.Count > 0)
                {
                    if (k == index)
                    {
                        points.Add(copy[k].Points[copy[k].Points.Count - 1]);
                    }
                    else
                    {
                        foreach (var p in copy[k].Points)
                        {
                            points.Add(p);
                        }
                    }
                }
            }
            for (int k = 0; k <= index; k++)
            {
                if (copy[k].Style != PathCommand.MoveTo || !closed)
                {
                    if (copy[k].Points != null && copy[k].Points.Count > 0)
                    {
                        foreach (var p in copy[k].Points)
                        {
                            points.Add(p);
                        }
                    }
                }
            }
            // The reordered list may begin with a LineTo or Curve, so a MoveTo is added to take
            // the new start point.
            if (tagtypes.ElementAt(0) != PathCommand.MoveTo)
            {
                tagtypes.Insert(0, PathCommand.MoveTo);
            }
            // A closed path whose new first and last points coincide gets an End.
            if (closed)
            {
                if (Math.Abs(points[0].X - points[points.Count - 1].X) < 0.0001f && Math.Abs(points[0].Y - points[points.Count - 1].Y) < 0.0001f)
                {
                    tagtypes.Add(PathCommand.End);
                }
            }

            // Example: M a, L b, L c, L d, End with index 2. The End becomes L a, the commands
            // become M, L, L, L, L with points c, d, a, b, c, and the result is M c, L d, L a, L
            // b, L c, End.
            int pos = 0;
            var tmpList = new List<StrokeRecorder>();
            foreach (var item in tagtypes)
            {
                var pl = new List<PointF>();
                if (item == PathCommand.MoveTo)
                {
                    pl.Add(points.ElementAt(pos));
                    pos += 1;
                }
                else if (item == PathCommand.LineTo)
                {
                    pl.Add(points.ElementAt(pos));
                    pos += 1;
                }
                else if (item == PathCommand.Curve)
                {
                    pl.Add(points.ElementAt(pos));
                    pl.Add(points.ElementAt(pos + 1));
                    pl.Add(points.ElementAt(pos + 2));
                    pos += 3;
                }
                tmpList.Add(new StrokeRecorder(item, pl));
            }
            path = FormatPathElements(tmpList);
            return HRESULT.S_OK;
        }

        /// <summary>
        /// 根据节点集合生成路径字符串
        /// </summary>
        /// <returns>返回string路径</returns>
        public string FormatPathElements(List<StrokeRecorder> tags)
        {
            // Same token layout as BuildPathString for a caller's list, but with no exception
            // handling and no write-back. NormalizePath, GetTrailingPath, RebasePath and the
            // rotate, mirror, align and shift helpers return their text through it.
            string val = "";

            foreach (var item in tags)
            {
                if (item.Style == PathCommand.MoveTo)
                {
                    val += StringTable.GetString2(56878);
                    //一个起点
                    PointF p = item.Points.ElementAt(0);
                    val += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                }
                else if (item.Style == PathCommand.LineTo)
                {
                    val += StringTable.GetString2(69100);
                    //一个终点
                    PointF p = item.Points.ElementAt(0);
                    val += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                }
                else if (item.Style == PathCommand.Curve)
                {
                    val += StringTable.GetString2(69108);
                    List<PointF> pfList = item.Points.ToList();
                    foreach (var p in pfList)
                    {
                        val += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                    }
                }
                else if (item.Style == PathCommand.Close)
                {
                    val += StringTable.GetString2(69116);
                }
                else if (item.Style == PathCommand.End)
                {
                    val += StringTable.GetString2(69124);
                }
            }

            if (val != "" && val[val.Length - 1] == ' ')
            {
                val = val.Substring(0, val.Length - 1);
            }

            return val;
        }

        /// <summary>
        /// 平移所有节点
        /// </summary>
        public HRESULT OffsetElements(float dx, float dy, bool flag = true)
        {
            // Shifts every point by (dx, dy) in the stored relative units and, with flag true,
            // writes the result back. Shifts under 1e-5 in both axes return S_FAILED and leave
            // elements alone. Entries with null Points, such as parsed End entries, are not copied
            // into the new list.
            if (GeometryHelper.FloatApproxEqual(dx, 0f, 1e-05f) && GeometryHelper.FloatApproxEqual(dy, 0f, 1e-05f))
            {
                return HRESULT.S_FAILED;
            }
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        pl.Add(new PointF(p.X + dx, p.Y + dy));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            // Replaces the list instead of editing points in place, so any list returned earlier
            // by GetElements keeps the old points.
            elements = newTags;
            if (flag)
            {
                BuildPathString(true);
            }
            return HRESULT.S_OK;
        }

        public HRESULT MoveLastPoint(float x, float y)
        {
            // Replaces the final point of the last element that has points and writes the path
            // back. For a curve this is its end point, not a control point. The point list is
            // edited in place.
            if (elements.Count > 0)
            {
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    var tag = elements.ElementAt(i);
                    if (tag.Points != null && tag.Points.Count > 0)
                    {
                        tag.Points.RemoveAt(tag.Points.Count - 1);
                        tag.Points.Add(new PointF(x, y));
                        BuildPathString(true);
                        return HRESULT.S_OK;
                    }
                }
            }
            return HRESULT.S_FAILED;
        }

        public HRESULT MoveStartPoint(float x, float y)
        {
            // Replaces the point of the first MoveTo that has one and writes back; returns
            // S_FAILED when there is no such MoveTo.
            foreach (var tag in elements)
            {
                if (tag.Points != null && tag.Style == PathCommand.MoveTo && tag.Points.Count > 0)
                {
                    tag.Points.RemoveAt(0);
                    tag.Points.Insert(0, new PointF(x, y));
                    BuildPathString(true);
                    return HRESULT.S_OK;
                }
            }
            return HRESULT.S_FAILED;
        }

        public PointF GetStartPoint()
        {
            Updated();
            // Returns PointF.Empty when no MoveTo has a point, which cannot be told apart from a
            // real start at (0,0).
            foreach (var tag in elements)
            {
                if (tag.Points != null && tag.Style == PathCommand.MoveTo && tag.Points.Count > 0)
                {
                    return tag.Points.ElementAt(0);
                }
            }
            return PointF.Empty;
        }

        public PointF FindStartPoint(List<StrokeRecorder> tags)
        {
            // Same search over a caller's list, without calling Updated.
            foreach (var tag in tags)
            {
                if (tag.Points != null && tag.Style == PathCommand.MoveTo && tag.Points.Count > 0)
                {
                    return tag.Points.ElementAt(0);
                }
            }
            return PointF.Empty;
        }

        public PointF GetEndPoint()
        {
            Updated();
            // Returns the last point of the last element that has any; Close and End entries are
            // passed over because they carry none.
            if (elements.Count > 0)
            {
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    var tag = elements.ElementAt(i);
                    if (tag.Points != null && tag.Points.Count > 0)
                    {
                        return tag.Points.ElementAt(tag.Points.Count - 1);
                    }
                }
            }
            return PointF.Empty;
        }

        /// <summary>
        /// 去掉末尾的闭合节点
        /// </summary>
        public string RemoveTrailingCloses()
        {
            // Collects only the Close entries at the tail and stops at the first other command, so
            // an End or an earlier Close stays. The trimmed text is returned but not written to
            // the animation, so while tracking, the next Updated reloads the untrimmed path.
            var trailing = new List<StrokeRecorder>();
            if (elements.Count > 0)
            {
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    var tag = elements.ElementAt(i);
                    if (tag.Style != PathCommand.Close)
                    {
                        break;
                    }
                    trailing.Add(tag);
                }
            }
            for (int i = 0; i < trailing.Count; i++)
            {
                elements.Remove(trailing.ElementAt(i));
            }
            return BuildPathString(false);
        }

        /// <summary>
        /// 从末尾查找第一个与起点不同的点
        /// </summary>
        public PointF GetLastDistinctPoint()
        {
            Updated();
            // Scans points backward from the path's end and returns the first that differs exactly
            // from the start point. A closed path that ends on its start therefore yields the
            // point before. Returns PointF.Empty when every point equals the start.
            PointF start = GetStartPoint();
            if (elements.Count > 0)
            {
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    var tag = elements.ElementAt(i);
                    if (tag.Points != null && tag.Points.Count > 0)
                    {
                        for (int j = tag.Points.Count - 1; j >= 0; j--)
                        {
                            PointF p = tag.Points.ElementAt(j);
                            if (p.X != start.X || p.Y != start.Y)
                            {
                                return p;
                            }
                        }
                    }
                }
            }
            return PointF.Empty;
        }

        public string NormalizeToOrigin()
        {
            // Shifts elements so the start lands on (0,0) and returns the text without writing it
            // back. If the start is already within 1e-5 of the origin, OffsetElements refuses and
            // the text comes back unchanged.
            PointF start = GetStartPoint();
            OffsetElements(-start.X, -start.Y, false);
            return BuildPathString(false);
        }

        /// <summary>
        /// 把传入的路径接到本路径的末端
        /// </summary>
        public string RebasePath(string path)
        {
            // Parses another path and shifts it so its first point lands on this path's last
            // distinct point, returning only the shifted continuation; this editor's elements are
            // untouched. The entry holding that first point, normally a MoveTo, is left out, and
            // End entries become Close. For example, with last point (0.2,0.1), a MoveTo to (0,0)
            // then a LineTo to (0.1,0) gives a single LineTo to (0.3,0.1). Returns an empty string
            // when the other path parses to nothing.
            string result = "";
            var tags = new List<StrokeRecorder>();
            ParseElements(path, ref tags);
            if (tags.Count > 0)
            {
                PointF last = GetLastDistinctPoint();
                FindStartPoint(tags);
                var newTags = new List<StrokeRecorder>();
                bool found = false;
                float dx = 0f;
                float dy = 0f;
                foreach (var tag in tags)
                {
                    if (!found)
                    {
                        if (tag.Points != null && tag.Points.Count > 0)
                        {
                            // The shift comes from the first entry's first point only; every later
                            // point gets the same shift.
                            dx = last.X - tag.Points[0].X;
                            dy = last.Y - tag.Points[0].Y;
                            found = true;
                        }
                    }
                    else
                    {
                        var pl = new List<PointF>();
                        if (tag.Points != null)
                        {
                            foreach (var p in tag.Points)
                            {
                                pl.Add(new PointF(p.X + dx, p.Y + dy));
                            }
                        }
                        newTags.Add(new StrokeRecorder(tag.Style == PathCommand.End ? PathCommand.Close : tag.Style, pl));
                    }
                }
                tags = newTags;
                result = FormatPathElements(tags);
            }
            return result;
        }

        public string RotatePath(float angle)
        {
            // Rotates a copy of the path about the center of its bounding box and returns the
            // text, leaving elements unchanged. Points are multiplied by the slide width and
            // height before turning and divided back afterward, so the turn happens in slide
            // points and a circle stays round on a non-square slide. Entries with null Points are
            // dropped from the result.
            GraphicsPath gp = null;
            BuildGraphicsPath(ref gp, false);
            RectangleF bounds = gp.GetBounds();
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            // The bounds are in relative units; multiplying gives the center in the same scaled
            // space as the points below.
            PointF center = new PointF((bounds.Left + bounds.Width / 2f) * slideWidth, (bounds.Top + bounds.Height / 2f) * slideHeight);
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        PointF rotated = GeometryHelper.RotatePoint(center, new PointF(p.X * slideWidth, p.Y * slideHeight), angle);
                        pl.Add(new PointF(rotated.X / slideWidth, rotated.Y / slideHeight));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            return FormatPathElements(newTags);
        }

        public string MirrorPath(bool horizontal)
        {
            // Flips a copy of the path about its bounding-box center in scaled slide space:
            // horizontal uses MirrorPointX, otherwise MirrorPointY. elements stays unchanged, and
            // entries with null Points are dropped.
            GraphicsPath gp = null;
            BuildGraphicsPath(ref gp, false);
            RectangleF bounds = gp.GetBounds();
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            PointF center = new PointF((bounds.Left + bounds.Width / 2f) * slideWidth, (bounds.Top + bounds.Height / 2f) * slideHeight);
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        PointF mirrored = horizontal
                            ? GeometryHelper.MirrorPointX(center, new PointF(p.X * slideWidth, p.Y * slideHeight))
                            : GeometryHelper.MirrorPointY(center, new PointF(p.X * slideWidth, p.Y * slideHeight));
                        pl.Add(new PointF(mirrored.X / slideWidth, mirrored.Y / slideHeight));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            return FormatPathElements(newTags);
        }

        public string RotateInPlace(float angle)
        {
            // Same turn as RotatePath, but it replaces elements and writes the path to the
            // animation.
            GraphicsPath gp = null;
            BuildGraphicsPath(ref gp, false);
            RectangleF bounds = gp.GetBounds();
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            PointF center = new PointF((bounds.Left + bounds.Width / 2f) * slideWidth, (bounds.Top + bounds.Height / 2f) * slideHeight);
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        PointF rotated = GeometryHelper.RotatePoint(center, new PointF(p.X * slideWidth, p.Y * slideHeight), angle);
                        pl.Add(new PointF(rotated.X / slideWidth, rotated.Y / slideHeight));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            elements = newTags;
            return BuildPathString(true);
        }

        public string AlignPathToPoint(PointF offset, PointF target)
        {
            // Moves a copy of the path so its bounding-box center, shifted by offset, lands on
            // target. offset and target are in the same scaled space as that center, slide points
            // from the shape center. For example, on a 960x540 slide a center of (0.1,0.2) is
            // (96,108); with zero offset and target the shift is (-0.1,-0.2), which centers the
            // path on the shape.
            GraphicsPath gp = null;
            BuildGraphicsPath(ref gp, false);
            RectangleF bounds = gp.GetBounds();
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            PointF center = new PointF((bounds.Left + bounds.Width / 2f) * slideWidth + offset.X, (bounds.Top + bounds.Height / 2f) * slideHeight + offset.Y);
            float dx = (target.X - center.X) / slideWidth;
            float dy = (target.Y - center.Y) / slideHeight;
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points == null)
                {
                    // Unlike the other shift helpers, entries with null Points are kept, so End
                    // entries survive in the result.
                    newTags.Add(tag);
                }
                else
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        pl.Add(new PointF(p.X + dx, p.Y + dy));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            return FormatPathElements(newTags);
        }

        public string ShiftPathFromBounds(RectangleF bounds, PointF offset, PointF target)
        {
            // Same shift as AlignPathToPoint, but it uses bounds the caller supplies in relative
            // units, so the path is not rebuilt. Entries with null Points are dropped.
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            PointF center = new PointF((bounds.Left + bounds.Width / 2f) * slideWidth + offset.X, (bounds.Top + bounds.Height / 2f) * slideHeight + offset.Y);
            float dx = (target.X - center.X) / slideWidth;
            float dy = (target.Y - center.Y) / slideHeight;
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        pl.Add(new PointF(p.X + dx, p.Y + dy));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            return FormatPathElements(newTags);
        }

        public void ShiftPathToAnchor(bool useEnd = false)
        {
            // Subtracts the start point, or the end point when useEnd is set, from every point so
            // that point becomes (0,0), then writes back. For example, with start (0.2,-0.1), a
            // point (0.5,0.3) becomes (0.3,0.4).
            PointF anchor = useEnd ? GetEndPoint() : GetStartPoint();
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        pl.Add(new PointF(p.X - anchor.X, p.Y - anchor.Y));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            elements = newTags;
            BuildPathString(true);
        }

        public void AlignShapeToPath(bool useEnd = false)
        {
            // Moves the shape by the path's start or end offset scaled to slide points, then
            // shifts the path back by the same offset. Each path point keeps its place on the
            // slide, and the anchor point now sits at the shape's center. Needs an effect with a
            // shape.
            Shape shape = GetEffect().Shape;
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            PointF anchor = useEnd ? GetEndPoint() : GetStartPoint();
            PointF newCenter = new PointF(shape.Left + shape.Width / 2f + anchor.X * slideWidth, shape.Top + shape.Height / 2f + anchor.Y * slideHeight);
            ShapeArranger.GetInstance().MoveShapeCenterTo(shape, newCenter);
            // Read again after the shape moves; GetStartPoint and GetEndPoint run Updated, which
            // can reload elements first.
            PointF shift = useEnd ? GetEndPoint() : GetStartPoint();
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        pl.Add(new PointF(p.X - shift.X, p.Y - shift.Y));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            elements = newTags;
            BuildPathString(true);
        }

        /// <summary>
        /// 检查路径字符串的格式
        /// </summary>
        public static HRESULT ValidatePath(string path)
        {
            // Checks token structure only. The first token must be one of the two tokens ParsePath
            // maps to MoveTo, and each command must be followed by the right number of tokens
            // before the next command token: two for MoveTo and LineTo, six for curves, none for
            // Close or End. The numbers themselves are not parsed. An empty string or an unknown
            // command gives S_FAILED.
            if (path != string.Empty)
            {
                List<string> points = path.Split(' ').ToList();
                if (points[0] != StringTable.GetString2(69132) && points[0] != StringTable.GetString2(69138))
                {
                    return HRESULT.S_FAILED;
                }
                int i = 0;
                while (i < points.Count)
                {
                    // The command is upper-cased before matching, while the boundary scan below
                    // compares the tokens as they are.
                    string flag = points[i].ToUpper();
                    int j;
                    for (j = i + 1; j < points.Count; ++j)
                    {
                        if (points[j] == StringTable.GetString2(69132) || points[j] == StringTable.GetString2(69138) || points[j] == StringTable.GetString2(69144) || points[j] == StringTable.GetString2(53534) || points[j] == StringTable.GetString2(69150) || points[j] == StringTable.GetString2(69156) || points[j] == StringTable.GetString2(56930) || points[j] == StringTable.GetString2(69162) || points[j] == StringTable.GetString2(69168) || points[j] == StringTable.GetString2(69174))
                            break;
                    }

                    if (flag == StringTable.GetString2(69138) || flag == StringTable.GetString2(69132))
                    {
                        // j is the next command's index, so i + 3 means exactly two values follow.
                        if (j != i + 3)
                            return HRESULT.S_FAILED;
                    }
                    else if (flag == StringTable.GetString2(53534) || flag == StringTable.GetString2(69144))
                    {
                        if (j != i + 3)
                            return HRESULT.S_FAILED;
                    }
                    else if (flag == StringTable.GetString2(69174) || flag == StringTable.GetString2(69168))
                    {
                        // Curves need three X,Y pairs, so six values.
                        if (j != i + 7)
                            return HRESULT.S_FAILED;
                    }
                    else if (flag == StringTable.GetString2(69162) || flag == StringTable.GetString2(56930))
                    {
                        if (j != i + 1)
                            return HRESULT.S_FAILED;
                    }
                    else if (flag == StringTable.GetString2(69156) || flag == StringTable.GetString2(69150))
                    {
                        if (j != i + 1)
                            return HRESULT.S_FAILED;
                    }
                    else
                    {
                        return HRESULT.S_FAILED;
                    }
                    i = j;
                }
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        private void ParsePath()
        {
            if (pathData != null)
            {
                // Rebuilds elements from pathData. It splits on single spaces, walks the commands,
                // and reads each command's values up to the next command token. Empty tokens from
                // repeated spaces are skipped. An unknown command shows a warning and its values
                // are skipped.
                List<string> points = pathData.Split(' ').ToList();
                if (points[0] != StringTable.GetString2(69132) && points[0] != StringTable.GetString2(69138))
                {
                    // A path that does not open with a MoveTo token gets one inserted, with two
                    // table tokens as its values, so the parsed list starts with a MoveTo.
                    points.Insert(0, StringTable.GetString2(69132));
                    points.Insert(1, StringTable.GetString2(57768));
                    points.Insert(2, StringTable.GetString2(57768));
                }

                // Cleared here, so if Convert.ToSingle throws on a bad number, elements holds only
                // the commands read before it.
                elements.Clear();
                int i = 0;
                while (i < points.Count)
                {
                    string flag = points[i].ToUpper();
                    if (flag == "" || flag == StringTable.GetString2(69150) || flag == StringTable.GetString2(69156))
                    {
                        i += 1;
                        if (flag == StringTable.GetString2(69150) || flag == StringTable.GetString2(69156))
                        {
                            // End commands carry no values and are stored with null Points; that
                            // is how other methods tell them apart from Close, which gets an empty
                            // list.
                            elements.Add(new StrokeRecorder(PathCommand.End, null));
                        }
                        continue;
                    }

                    int j;
                    // j stops at the next command token or at the end of the tokens; the tokens
                    // between i and j are this command's values.
                    for (j = i + 1; j < points.Count; ++j)
                    {
                        if (points[j] == StringTable.GetString2(69132) || points[j] == StringTable.GetString2(69138) || points[j] == StringTable.GetString2(69144) || points[j] == StringTable.GetString2(53534) || points[j] == StringTable.GetString2(69150) || points[j] == StringTable.GetString2(69156) || points[j] == StringTable.GetString2(56930) || points[j] == StringTable.GetString2(69162) || points[j] == StringTable.GetString2(69168) || points[j] == StringTable.GetString2(69174))
                            break;
                    }

                    PathCommand? action = null;
                    if (flag == StringTable.GetString2(69132) || flag == StringTable.GetString2(69138))
                        action = PathCommand.MoveTo;
                    else if (flag == StringTable.GetString2(69144) || flag == StringTable.GetString2(53534))
                        action = PathCommand.LineTo;
                    else if (flag == StringTable.GetString2(69168) || flag == StringTable.GetString2(69174))
                        action = PathCommand.Curve;
                    else if (flag == StringTable.GetString2(56930) || flag == StringTable.GetString2(69162))
                        action = PathCommand.Close;
                    else
                        MessageDisplay.Show2(StringTable.GetString2(69180), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);

                    if (action != null)
                    {
                        var tags = new List<PointF>();
                        // Numbers are read in X,Y pairs. With an odd count, the final number is
                        // ignored. Numbers are read with the invariant culture, so the decimal
                        // separator is always a dot.
                        for (int k = i + 1; k < j - 1; k += 2)
                        {
                            tags.Add(new PointF(Convert.ToSingle(points[k], CultureInfo.InvariantCulture), Convert.ToSingle(points[k + 1], CultureInfo.InvariantCulture)));
                        }
                        elements.Add(new StrokeRecorder(action.Value, tags));
                    }
                    i = j;
                }
            }
        }

        /// <summary>
        /// 路径解析后是否多于一个节点
        /// </summary>
        public static bool IsMultiSegmentPath(string path)
        {
            // Parses path with the same rules as ParsePath into a local list and reports whether
            // it yields more than one entry. End entries count, so a MoveTo followed only by an
            // End gives true. A null path gives false. Unknown commands show the same warning as
            // ParsePath.
            var tags = new List<StrokeRecorder>();
            if (path != null)
            {
                List<string> points = path.Split(' ').ToList();
                if (points[0] != StringTable.GetString2(69132) && points[0] != StringTable.GetString2(69138))
                {
                    points.Insert(0, StringTable.GetString2(69132));
                    points.Insert(1, StringTable.GetString2(57768));
                    points.Insert(2, StringTable.GetString2(57768));
                }
                tags.Clear();
                int i = 0;
                while (i < points.Count)
                {
                    string flag = points[i].ToUpper();
                    if (flag == "" || flag == StringTable.GetString2(69150) || flag == StringTable.GetString2(69156))
                    {
                        i += 1;
                        if (flag == StringTable.GetString2(69150) || flag == StringTable.GetString2(69156))
                        {
                            tags.Add(new StrokeRecorder(PathCommand.End, null));
                        }
                        continue;
                    }
                    int j;
                    for (j = i + 1; j < points.Count; ++j)
                    {
                        if (points[j] == StringTable.GetString2(69132) || points[j] == StringTable.GetString2(69138) || points[j] == StringTable.GetString2(69144) || points[j] == StringTable.GetString2(53534) || points[j] == StringTable.GetString2(69150) || points[j] == StringTable.GetString2(69156) || points[j] == StringTable.GetString2(56930) || points[j] == StringTable.GetString2(69162) || points[j] == StringTable.GetString2(69168) || points[j] == StringTable.GetString2(69174))
                            break;
                    }

                    PathCommand? action = null;
                    if (flag == StringTable.GetString2(69138) || flag == StringTable.GetString2(69132))
                        action = PathCommand.MoveTo;
                    else if (flag == StringTable.GetString2(53534) || flag == StringTable.GetString2(69144))
                        action = PathCommand.LineTo;
                    else if (flag == StringTable.GetString2(69174) || flag == StringTable.GetString2(69168))
                        action = PathCommand.Curve;
                    else if (flag == StringTable.GetString2(69162) || flag == StringTable.GetString2(56930))
                        action = PathCommand.Close;
                    else
                        MessageDisplay.Show2(StringTable.GetString2(69180), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);

                    if (action != null)
                    {
                        var pL = new List<PointF>();
                        for (int k = i + 1; k < j - 1; k += 2)
                        {
                            pL.Add(new PointF(Convert.ToSingle(points[k], CultureInfo.InvariantCulture), Convert.ToSingle(points[k + 1], CultureInfo.InvariantCulture)));
                        }
                        tags.Add(new StrokeRecorder(action.Value, pL));
                    }
                    i = j;
                }
            }
            return tags.Count > 1;
        }

        private void ParseElements(string path, ref List<StrokeRecorder> tags)
        {
            // Same parser as ParsePath, writing into a caller's list that is cleared first; a null
            // path leaves the list untouched.
            if (path != null)
            {
                List<string> points = path.Split(' ').ToList();
                if (points[0] != StringTable.GetString2(69132) && points[0] != StringTable.GetString2(69138))
                {
                    points.Insert(0, StringTable.GetString2(69132));
                    points.Insert(1, StringTable.GetString2(57768));
                    points.Insert(2, StringTable.GetString2(57768));
                }

                tags.Clear();
                int i = 0;
                while (i < points.Count)
                {
                    string flag = points[i].ToUpper();
                    if (flag == "" || flag == StringTable.GetString2(69150) || flag == StringTable.GetString2(69156))
                    {
                        i += 1;
                        if (flag == StringTable.GetString2(69150) || flag == StringTable.GetString2(69156))
                        {
                            tags.Add(new StrokeRecorder(PathCommand.End, null));
                        }
                        continue;
                    }

                    int j;
                    for (j = i + 1; j < points.Count; ++j)
                    {
                        if (points[j] == StringTable.GetString2(69132) || points[j] == StringTable.GetString2(69138) || points[j] == StringTable.GetString2(69144) || points[j] == StringTable.GetString2(53534) || points[j] == StringTable.GetString2(69150) || points[j] == StringTable.GetString2(69156) || points[j] == StringTable.GetString2(56930) || points[j] == StringTable.GetString2(69162) || points[j] == StringTable.GetString2(69168) || points[j] == StringTable.GetString2(69174))
                            break;
                    }

                    PathCommand? action = null;
                    if (flag == StringTable.GetString2(69138) || flag == StringTable.GetString2(69132))
                        action = PathCommand.MoveTo;
                    else if (flag == StringTable.GetString2(53534) || flag == StringTable.GetString2(69144))
                        action = PathCommand.LineTo;
                    else if (flag == StringTable.GetString2(69174) || flag == StringTable.GetString2(69168))
                        action = PathCommand.Curve;
                    else if (flag == StringTable.GetString2(69162) || flag == StringTable.GetString2(56930))
                        action = PathCommand.Close;
                    else
                        MessageDisplay.Show2(StringTable.GetString2(69180), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);

                    if (action != null)
                    {
                        var pL = new List<PointF>();
                        for (int k = i + 1; k < j - 1; k += 2)
                        {
                            pL.Add(new PointF(Convert.ToSingle(points[k], CultureInfo.InvariantCulture), Convert.ToSingle(points[k + 1], CultureInfo.InvariantCulture)));
                        }
                        tags.Add(new StrokeRecorder(action.Value, pL));
                    }
                    i = j;
                }
            }
        }

        /// <summary>
        /// 按节点标记拆分成多段路径字符串
        /// </summary>
        public List<string> GetSegmentStrings()
        {
            // Splits the path text where entries carry a Tag of true and returns the pieces in
            // order. A break on a MoveTo emits the text gathered before it. A break on a LineTo or
            // Curve emits the text through that segment and starts the next piece with a move to
            // the segment's end point, so the pieces join up.
            List<string> results = new List<string>();

            string res = "";
            try
            {
                bool isBreak;
                foreach (StrokeRecorder tag in elements)
                {
                    isBreak = false;
                    try
                    {
                        if (tag.Tag != null)
                        {
                            // A Tag that is not a bool throws on the cast and is treated as no
                            // break.
                            isBreak = (bool)tag.Tag;
                        }
                    }
                    catch { }
                    if (tag.Style == PathCommand.MoveTo)
                    {
                        // A break on a MoveTo has an effect only when some text has already been
                        // gathered.
                        if (res != "")
                        {
                            if (isBreak)
                            {
                                results.Add(res);
                                res = "";
                            }
                        }

                        res += StringTable.GetString2(56878);
                        //一个起点
                        PointF p = tag.Points.ElementAt(0);
                        res += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                    }
                    else if (tag.Style == PathCommand.LineTo)
                    {
                        res += StringTable.GetString2(69100);
                        //一个终点
                        PointF p = tag.Points.ElementAt(0);
                        res += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);

                        if (res != "")
                        {
                            if (isBreak)
                            {
                                results.Add(res);
                                // Example: a move to a, a line to b marked as a break, then a line
                                // to c gives two pieces: a to b, and a move to b followed by the
                                // line to c.
                                res = StringTable.GetString2(56878) + p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                            }
                        }
                    }
                    else if (tag.Style == PathCommand.Curve)
                    {
                        res += StringTable.GetString2(69108);
                        var allPoint = tag.Points.ToList();

                        foreach (var p in allPoint)
                        {
                            res += p.X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + p.Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                        }

                        if (res != "")
                        {
                            if (isBreak)
                            {
                                results.Add(res);
                                // The next piece opens at the curve's last stored point, its end
                                // point.
                                res = StringTable.GetString2(56878) + allPoint[allPoint.Count - 1].X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938) + allPoint[allPoint.Count - 1].Y.ToString(CultureInfo.InvariantCulture) + StringTable.GetString2(55938);
                            }
                        }
                    }
                    else if (tag.Style == PathCommand.Close)
                    {
                        res += StringTable.GetString2(69116);
                    }
                    else if (tag.Style == PathCommand.End)
                    {
                        res += StringTable.GetString2(69124);
                    }
                }
            }
            catch (SystemException)
            {
            }

            // Only the final piece is trimmed; earlier pieces keep the separator after their last
            // number.
            if (res != "" && res[res.Length - 1] == ' ')
            {
                res = res.Substring(0, res.Length - 1);
            }

            if (res != "")
            {
                results.Add(res);
            }

            return results;
        }

        /// <summary>
        /// 每个线段或曲线单独生成一条路径字符串
        /// </summary>
        public List<string> GetAbsoluteSegmentStrings()
        {
            // Returns one standalone path per line or curve, each starting at the pen position
            // before that segment. Lines use the four-value table format and curves the
            // eight-value one. Coordinates are used as stored, without any conversion. Moves,
            // Close and End produce no string.
            var result = new List<string>();

            PointF startPoint = PointF.Empty;

            foreach (StrokeRecorder tag in elements)
            {
                if (tag.Points == null)
                {
                    continue;
                }

                if (tag.Style == PathCommand.MoveTo)
                {
                    startPoint = tag.Points.ElementAt(0);
                }
                else if (tag.Style == PathCommand.LineTo)
                {
                    var endPoint = tag.Points.ElementAt(0);
                    result.Add(string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(68862), new object[] { startPoint.X, startPoint.Y, endPoint.X, endPoint.Y }));
                    startPoint = endPoint;
                }
                else if (tag.Style == PathCommand.Curve && tag.Points.Count >= 3)
                {
                    var allPoint = tag.Points.ToArray();
                    result.Add(string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(56800),
                        new object[]
                        {
                            startPoint.X, startPoint.Y, allPoint[0].X, allPoint[0].Y, allPoint[1].X, allPoint[1].Y,
                            allPoint[2].X, allPoint[2].Y
                        }));
                    startPoint = allPoint[2];
                }
            }
            return result;
        }

        /// <summary>
        /// 根据path更新标签和描述信息。
        /// </summary>
        private void CalculateDetails()
        {
            // Builds details from the shape name and the translated effect type, and description
            // from the element count and pathData. If reading EffectType fails, a table string is
            // used instead. The shape name is read outside that guard, so effect and its Shape
            // must exist.
            string type = "";
            try
            {
                type = effect.EffectType.ToString();
            }
            catch { type = StringTable.GetString2(69198); }
            var l = Translator.GetInstance();
            details = l.TranslateText(StringTable.GetString2(64452), effect.Shape.Name) + StringTable.GetString2(64540) + l.LookupTranslation(StringTable.GetString2(69226), type, true);
            description = StringTable.GetString2(69258) + elements.Count + StringTable.GetString2(69270) + pathData + StringTable.GetString2(69276);
        }

        /// <summary>
        /// 判断动画的path是否被修改，若被修改则重新解析。
        /// </summary>
        private bool Updated()
        {
            // Decides whether the cached parse is stale by making two comparisons. The text of
            // elements is compared with pathData parsed again, which catches in-memory edits that
            // were not saved. The animation's current path, composed from FromX/FromY/ToX/ToY when
            // Path is empty, is compared with pathData, which catches writes made by
            // BuildPathString(true) or by other code. Either difference reloads elements and the
            // labels and drops unsaved edits. Returns true when it reloads or when nothing is
            // tracked.
            if (!trackEffect || behavior == null)
                return true;

            string tmpPath_01 = BuildPathString(false);

            List<StrokeRecorder> tags = new List<StrokeRecorder>();
            ParseElements(pathData, ref tags);
            string tmpPath_02 = FormatPathElements(tags);

            string path_03 = "";
            if (behavior.MotionEffect.Path != "")
            {
                path_03 = behavior.MotionEffect.Path;
            }
            else //拼path
            {
                float xFrom = behavior.MotionEffect.FromX / 100f;
                float yFrom = behavior.MotionEffect.FromY / 100f;
                float xTo = behavior.MotionEffect.ToX / 100f;
                float yTo = behavior.MotionEffect.ToY / 100f;
                path_03 = string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(68862), new object[] { xFrom, yFrom, xTo, yTo });
            }

            //不一样则说明path被修改了
            if (tmpPath_02 != tmpPath_01 || path_03 != pathData)
            {
                // Reloads from Path itself, not from the composed form used in the comparison.
                pathData = new string(behavior.MotionEffect.Path.ToCharArray());
                ParsePath();
                CalculateDetails();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 把路径转化为任意多边形形状。
        /// </summary>
        public HRESULT ConvertToFreeforms(Shape shape = null, bool showMessage = true)
        {
            // Draws the path as freeform shapes on a slide, one per subpath. Each point is placed
            // at the origin plus the point times the slide size. The origin is the given shape's
            // center, else the effect shape's center, else the center of the first selected slide.
            // Close and End finish the current freeform, and a subpath still open at the end is
            // finished after the loop.
            Shape sd = shape;
            if (sd == null && effect != null && effect.Shape != null)
            {
                sd = effect.Shape;
            }
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            Slide slide = null;
            float oriX, //原形状中心的X坐标
                oriY; //原形状中心的Y坐标
            if (sd != null)
            {
                oriX = sd.Left + sd.Width / 2;
                oriY = sd.Top + sd.Height / 2;
                slide = PowerPointHelpers.GetOwningSlide(sd);
            }
            else
            {
                // Without a shape there must be a selected slide; otherwise the call fails,
                // showing a warning only when showMessage is set.
                if (!PowerPointHelpers.HasSelectedSlides(null))
                {
                    if (showMessage)
                    {
                        MessageDisplay.Show2(StringTable.GetString2(69282), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    }
                    return HRESULT.S_FAILED;
                }
                // PowerPoint collections start at 1, so this is the first selected slide.
                slide = PowerPointHelpers.GetSelectedSlides()[1];
                oriX = slideWidth / 2f;
                oriY = slideHeight / 2f;
            }

            List<Shape> shapeList = new List<Shape>(); //存放path转化所得的形状
            FreeformBuilder fb = null;
            foreach (StrokeRecorder item in elements)
            {
                if (item.Style == PathCommand.MoveTo)
                {
                    PointF first = item.Points.ElementAt(0);
                    fb = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, oriX + first.X * slideWidth, oriY + first.Y * slideHeight);
                }
                else if (item.Style == PathCommand.LineTo)
                {
                    if (fb != null)
                    {
                        PointF second = item.Points.ElementAt(0);
                        fb.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, oriX + second.X * slideWidth, oriY + second.Y * slideHeight, 0, 0, 0, 0);
                    }
                }
                else if (item.Style == PathCommand.Curve)
                {
                    if (fb != null)
                    {
                        var tags = item.Points.ToList();
                        // A curve node takes the two control points and then the end point, in the
                        // stored order.
                        fb.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, oriX + tags[0].X * slideWidth, oriY + tags[0].Y * slideHeight, oriX + tags[1].X * slideWidth, oriY + tags[1].Y * slideHeight, oriX + tags[2].X * slideWidth, oriY + tags[2].Y * slideHeight);
                    }
                }
                else if (item.Style == PathCommand.Close || item.Style == PathCommand.End)
                {
                    if (fb != null)
                    {
                        shapeList.Add(fb.ConvertToShape());
                    }
                    fb = null;
                }
            }
            //最后一段未结束时补上
            if (fb != null)
            {
                shapeList.Add(fb.ConvertToShape());
            }

            foreach (var item in shapeList)
            {
                // Fill, line color and dash style come from the shared PathPortrayOptions
                // settings; the fill color is set only when filling is on.
                PathPortrayOptions ins = PathPortrayOptions.GetInstance();
                item.Fill.Visible = ins.PortrayWithFill ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
                if (ins.PortrayWithFill)
                {
                    item.Fill.ForeColor.RGB = ins.PortrayFillColor;
                }
                item.Line.ForeColor.RGB = ins.PortrayLineColor;
                item.Line.DashStyle = ins.PortrayLineDashStyle;
            }

            // Several shapes are selected together, the first replacing the current selection, and
            // combined into one through ShapeArranger. The names of the selection are then tagged
            // and S_OK returned.
            if (shapeList.Count > 1)
            {
                shapeList[0].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                for (int w = 1; w < shapeList.Count; ++w)
                {
                    shapeList[w].Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                ShapeArranger.GetInstance().RunCommand(ShapeArranger.MergeMode.ShapesCombine);
                ShapeArranger.TagShapeRangeNames(PowerPointHelpers.GetSelectedShapeRange());
                return HRESULT.S_OK;
            }
            ShapeArranger.TagShapeListNames(shapeList);
            // With a single shape its name is tagged and S_OK returned; when no shape was drawn,
            // S_FAILED is returned.
            if (shapeList.Count <= 0)
                return HRESULT.S_FAILED;
            return HRESULT.S_OK;
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// 两个对象是否对应同一动画行为和同一路径
        /// </summary>
        public static bool HasSameEffect(MotionPathEditor h1, MotionPathEditor h2)
        {
            // The object casts force a reference comparison of the behavior wrappers; the path
            // texts must also match exactly.
            return (object)h1.GetBehavior() == (object)h2.GetBehavior() && h1.GetPathData() == h2.GetPathData();
        }

        /// <summary>
        /// 把一组幻灯片坐标的点转化为相对于形状中心的路径
        /// </summary>
        public static string ToRelativePathString(Shape s, List<PointF> l, bool flag = true)
        {
            // Writes slide-point positions as offsets from the shape's center in slide-size
            // fractions, like ToRelative, and appends one of the tokens ParsePath reads as Close.
            // With flag true every point uses the per-point format after a separate opening
            // string. With flag false the first point uses its own format after the prefix
            // BuildPathString writes for MoveTo.
            PointF sCenter = GeometryHelper.GetShapeCenter(s);
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            string path = flag ? StringTable.GetString2(69308) : StringTable.GetString2(56878);
            foreach (var v in l)
            {
                // IndexOf finds the first equal point, so a later point equal to the first also
                // gets the first-point format.
                if (l.IndexOf(v) == 0 && !flag)
                {
                    path += string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(56886), (v.X - sCenter.X) / slideSize.Width, (v.Y - sCenter.Y) / slideSize.Height);
                }
                else path += string.Format(CultureInfo.InvariantCulture, StringTable.GetString2(56906), (v.X - sCenter.X) / slideSize.Width, (v.Y - sCenter.Y) / slideSize.Height);
            }
            return path + StringTable.GetString2(56930);
        }

        /// <summary>
        /// 保存当前节点的副本
        /// </summary>
        public void SaveOriginalElements()
        {
            // Deep-copies elements into originalElements, leaving out entries with null Points, so
            // later edits to elements do not reach the snapshot.
            originalElements.Clear();
            foreach (var tag in elements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var p in tag.Points)
                    {
                        pl.Add(new PointF(p.X, p.Y));
                    }
                    originalElements.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
        }

        /// <summary>
        /// 以保存的节点为基础平移并缩放路径
        /// </summary>
        public void ResizeElements(float offsetX, float offsetY, float scaleX, float scaleY)
        {
            // Rebuilds elements from the snapshot, scaled by scaleX and scaleY and moved by
            // offsetX and offsetY slide points, then writes back. The snapshot is taken on first
            // use if none exists. Nothing happens when all four arguments are within 1e-5 of 1.
            if (GeometryHelper.FloatApproxEqual(offsetX, 1f, 1e-05f) && GeometryHelper.FloatApproxEqual(offsetY, 1f, 1e-05f) && GeometryHelper.FloatApproxEqual(scaleX, 1f, 1e-05f) && GeometryHelper.FloatApproxEqual(scaleY, 1f, 1e-05f))
            {
                return;
            }
            if (originalElements.Count <= 0)
            {
                SaveOriginalElements();
            }
            PageSetup setup = PowerPointHelpers.GetActivePresentation().PageSetup;
            float slideHeight = setup.SlideHeight;
            float slideWidth = setup.SlideWidth;
            // Offsets arrive in slide points; for example, offsetX 96 on a 960-wide slide is 0.1
            // in stored units.
            float dx = offsetX / slideWidth;
            float dy = offsetY / slideHeight;
            GraphicsPath gp = null;
            // The path is built in slide points, so the scale is applied in the same space as the
            // shape.
            BuildGraphicsPathFrom(originalElements, ref gp, true);
            if (!GeometryHelper.FloatApproxEqual(scaleX, 1f, 1e-05f) || !GeometryHelper.FloatApproxEqual(scaleY, 1f, 1e-05f))
            {
                Matrix matrix = new Matrix();
                // Scaling is about the slide origin, which also moves the path; the shift below
                // puts the first point back at the start plus the offset.
                matrix.Scale(scaleX, scaleY);
                gp.Transform(matrix);
            }
            PointF[] pathPoints = gp.PathPoints;
            PointF start = FindStartPoint(originalElements);
            PointF firstPoint = ToRelative(pathPoints[0]);
            // Example: start (0.1,0), the scaled first point mapped back to (0.3,0), and dx 0.05
            // give shiftX -0.15, so the new first point is (0.15,0).
            float shiftX = start.X + dx - firstPoint.X;
            float shiftY = start.Y + dy - firstPoint.Y;
            int index = 0;
            var newTags = new List<StrokeRecorder>();
            foreach (var tag in originalElements)
            {
                if (tag.Points != null)
                {
                    var pl = new List<PointF>();
                    foreach (var unused in tag.Points)
                    {
                        // Walks the flattened GraphicsPath points in step with the stored points,
                        // one index per stored point.
                        PointF p = ToRelative(pathPoints[index++]);
                        pl.Add(new PointF(p.X + shiftX, p.Y + shiftY));
                    }
                    newTags.Add(new StrokeRecorder(tag.Style, pl));
                }
            }
            elements = newTags;
            BuildPathString(true);
        }
        #endregion

        /// <summary>
        /// One drawn piece from MeasureSubpaths or MeasureShapeSubpaths. Kind tells a line from a
        /// curve. Points holds two points for a line, or four for a curve (start, two controls,
        /// end). Length is the measured length narrowed to float.
        /// </summary>
        public class MeasuredSegment
        {
            public SegmentKind Kind;
            public List<PointF> Points;
            public float Length;
            public MeasuredSegment(SegmentKind type, List<PointF> ps, float leng) { Kind = type; Points = ps; Length = leng; }
        }
    }
}
