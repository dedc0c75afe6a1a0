/*
 * Builds PowerPoint click animations that rotate a set of shapes through each other's slots, and
 * passes range-based requests on to layout helpers. DistributeShapesAnimated puts the shapes into
 * slot order and records the gap before each slot. For each round it adds one effect per shape
 * that resizes the shape to the next slot's size and moves it to that slot's center, and all
 * effects of a round share one click. Each shape's slot index then advances by one, so there are
 * as many rounds as shapes and the last round returns every shape to its starting slot. The other
 * methods turn a ShapeRange into a shape list and hand it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using PP = Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using System.Drawing;




namespace SlideAnimation2
{
internal partial class ShapeAnimator
{
    /// <summary>
    /// When adding is false, the shapes keep the order they were passed in; with adding true, the
    /// first shape is the reference for every alignment test, so the list must not be empty.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HRESULT DistributeShapesAnimated(List<Shape> shapes, bool adding = true)
    {
        Dictionary<Shape, int> Indexes = new Dictionary<Shape, int>();
        int i = 0;

        // The union bounds supply the left edge where slot layout starts and the center passed to
        // each ScaleBehaviorSource.
        var corect = Layout.GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
        PointF mid = new PointF(corect.Left + corect.Width / 2, corect.Top + corect.Height / 2);
        List<ScaleBehaviorSource> stMiddle = new List<ScaleBehaviorSource>();
        foreach (var shape in shapes)
            stMiddle.Add(new ScaleBehaviorSource ( shape, mid));

    {

            float y;
            float z;

    {
        int SortType = 0;
        // SortType 1 means all shapes share a top, vertical center or bottom (a row) and sorts by
        // midpoint X; 2 means they share a left, horizontal center or right (a column) and sorts
        // by midpoint Y; 0 sorts by GetCenterDistance, then GetCenterOffset.
        if (adding)
        {
            SortType = 1;

            // Check ROWS
           y = stMiddle[0].Shape.Top;
            foreach (var s in stMiddle)
            {
                // A test stops at the first shape off the reference by more than 1e-05 and resets
                // SortType to 0, so the next test runs.
                if (Layout.GeometryHelper.FloatApproxEqual(s.Shape.Top, y, 1e-05f)) continue;
                SortType = 0;
                break;
            }

            // Check MIDDLE
           y = stMiddle[0].Shape.Top + stMiddle[0].Shape.Height / 2;
            // Each later test runs only while no earlier test has matched.
            if (SortType == 0)
            {
                SortType = 1;
                foreach (var s in stMiddle)
                {
                    if (Layout.GeometryHelper.FloatApproxEqual(s.Shape.Top + s.Shape.Height / 2, y, 1e-05f)) continue;
                    SortType = 0;
                    break;
                }

            }

            // Check BOTTOM
           y = stMiddle[0].Shape.Top + stMiddle[0].Shape.Height;
            if (SortType == 0)
            {
                SortType = 1;
                foreach (var s in stMiddle)
                {
                    if (Layout.GeometryHelper.FloatApproxEqual(s.Shape.Top + s.Shape.Height, y, 1e-05f)) continue;
                    SortType = 0;
                    break;
                }
            }

            // Check COLS
             z = stMiddle[0].Shape.Left;
            if (SortType == 0)
            {
                SortType = 2;
                foreach (var s in stMiddle)
                {
                    if (Layout.GeometryHelper.FloatApproxEqual(s.Shape.Left, z, 1e-05f)) continue;
                    SortType = 0;
                    break;
                }
            }

            // Check MIDDLE
           z = stMiddle[0].Shape.Left + stMiddle[0].Shape.Width / 2;

            if (SortType == 0)
            {
                SortType = 2;
                foreach (var s in stMiddle)
                {
                    if (Layout.GeometryHelper.FloatApproxEqual(s.Shape.Left + s.Shape.Width / 2, z, 1e-05f)) continue;
                    SortType = 0;
                    break;
                }
            }

            // Check RIGHT
           z = stMiddle[0].Shape.Left + stMiddle[0].Shape.Width;

            if (SortType == 0)
            {
                SortType = 2;
                foreach (var s in stMiddle)
                {
                    if (Layout.GeometryHelper.FloatApproxEqual(s.Shape.Left + s.Shape.Width, z, 1e-05f)) continue;
                    SortType = 0;
                    break;
                }
            }

            // Confirm sort choice
            if (SortType == 1)
                stMiddle = stMiddle.OrderBy(GetMidpointX).ToList();
            else if (SortType == 2)
                stMiddle = stMiddle.OrderBy(GetMidpointY).ToList();
            else
                stMiddle = stMiddle.OrderBy(GetCenterDistance).ThenBy(GetCenterOffset).ToList();
        }
  }

    {
        // lefts holds the gap from the previous slot's right edge to this shape's left edge, 0 for
        // the first; for example, slot 0 at left 0 width 100 and slot 1 at left 120 give slot 1 a
        // gap of 20.
        Dictionary<Shape, float> lefts = new Dictionary<Shape, float>();
        Shape prev = null;
        foreach (var st in stMiddle)
        {
            // Each shape's index starts as its slot number and is advanced after every round.
            Indexes.Add(st.Shape, i++);
            if (prev == null) lefts.Add(st.Shape,0); else lefts.Add(st.Shape, st.Shape.Left - (prev.Left + prev.Width));
            prev = st.Shape;
        }
        // The slide comes from a 1-based COM collection, so this takes the first selected slide,
        // and it receives every effect.
        Slide s = PowerPointTools2.PowerPointHelpers.GetSelectedSlides() [ 1 ];

        // Offsets are divided by the slide size so each behavior carries a fraction of the page.
        SizeF page_size = PowerPointTools2.PowerPointHelpers.GetSlideSize();

    {
        // ae is reset on each round, so the round's first effect keeps the on-click trigger and
        // the rest run with it through WithPrevious.
        for (int j = 0; j < stMiddle.Count; j++)
        {
            Microsoft . Office . Interop . PowerPoint . Effect ae = null;
            Dictionary<Shape, SizeF> rszs = new Dictionary<Shape, SizeF>();
            Dictionary<Shape, Effect> effs = new Dictionary<Shape, Effect>();

            for (int n = 0; n < Indexes.Count; n++)
            {
                var curItem = Indexes.ElementAt(n);
                Shape f = curItem.Key;


                // Next Element (Right At The Moment)
                var curEff = Indexes.ElementAt(n);
                Int32 cei = curEff.Value;
                ScaleBehaviorSource tgt = null;
                // A shape in the last slot targets slot 0, so the order wraps around.
                if (cei == Indexes.Count - 1) tgt = stMiddle[0];
                else tgt = stMiddle[cei + 1];

                    Effect e = s.TimeLine.MainSequence.AddEffect(f, MsoAnimEffect.msoAnimEffectPathLeft,
                        MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                    // Width and height change by the target slot's size minus slot n's size, each
                    // as a fraction of slide width or height.
                    GetInstance().AddPropertyBehavior(e.Behaviors, MsoAnimProperty.msoAnimWidth, Resources3.StringTable.GetString2(57152),
                        Resources3.StringTable.GetString2(57166) + ((tgt.Width - stMiddle[n].Width) / page_size.Width).ToString(), 0.5f, 0f);

                    GetInstance().AddPropertyBehavior(e.Behaviors, MsoAnimProperty.msoAnimHeight, Resources3.StringTable.GetString2(57184),
                        Resources3.StringTable.GetString2(57198) + ((tgt.Height - stMiddle[n].Height) / page_size.Height).ToString(), 0.5f, 0f);
                    // rszs holds each shape's size after this round, which the layout pass below
                    // uses to place the slots.
                    rszs.Add(f, new SizeF(tgt.Width, tgt.Height));
                    effs.Add(f, e);

                try
                {
                    // Errors from deleting the effect's first behavior are ignored.
                    e.Behaviors[1].Delete();
                }
                catch { }


                if (ae != null)
                    e.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                ae = e;
            }

            // GO

           float x = corect.Left;
            for (int n = 0; n < rszs.Count; n++)
            {
                // Slot n takes the shape whose index plus one, modulo the count, equals n. In the
                // two-shape example with bounds left 0, round one centers the second shape (new
                // width 100) at 0+0+50=50, leaving x at 100. The first shape (new width 50) is
                // then centered at 100+20+25=145.
                var curItem = Indexes.First(kv => (kv.Value + 1) % stMiddle.Count == n);
                Shape f = curItem.Key;
                SizeF sz = rszs[f];
                Effect ef = effs[f];
                // The gap stays with slot n, so it is read from the shape that first held it.
                float fleft = lefts[stMiddle[n].Shape];
                x += fleft + sz.Width / 2;

                // The X behavior moves the shape by the distance from its current center to the
                // slot center, as a fraction of slide width.
                GetInstance().AddPropertyBehavior(ef.Behaviors, MsoAnimProperty.msoAnimX, Resources3.StringTable.GetString2(56346),
            Resources3.StringTable.GetString2(57216) + ((x - f.Left - f.Width / 2) / page_size.Width).ToString(), 0.5f, 0f);

                x += sz.Width / 2;
            }

            // ROTATE INDEXES
            for (int n = 0; n < Indexes.Count; n++)
                Indexes[Indexes.ElementAt(n).Key] = (Indexes.ElementAt(n).Value + 1) % stMiddle.Count;

        }
    }}}

    // Success is reported whenever no exception escaped.
    return HRESULT.S_OK;
}

    /// <summary>
    /// Lists the range's shapes through the ShapeArranger singleton and passes them, with the grid
    /// and sort settings, to AnimateShapes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HRESULT AnimateShapeRange(ShapeRange f, int GridCol = 0, int GridRow = 0, int SortType = 3)
        {
            return AnimateShapes(ShapeArrangement.ShapeArranger.GetInstance().ListShapes(f), GridCol, GridRow, SortType);
    }
        [System.Runtime.CompilerServices . MethodImpl (System.Runtime.CompilerServices . MethodImplOptions . NoInlining)]
        public HRESULT AnimateShapes(List<Shape> shapes, int GridCol = 0, int GridRow = 0, int SortType = 3)
{
// ArrangeShapes takes the column count before SortType and the row count after it; its outcome is
// not checked, and S_OK is returned.
SlideLayoutTools.SlideLayoutArranger.ArrangeShapes(shapes, GridCol, SortType, GridRow, 0.2f, -1f);

return HRESULT.S_OK;
}

    /// <summary>
    /// Lists the range's shapes the same way and passes them with both flags to
    /// AnimateShapeSequence, returning its result.
    /// </summary>
    [System.Runtime.CompilerServices . MethodImpl (System.Runtime.CompilerServices . MethodImplOptions . NoInlining)]
        public HRESULT AlignShapeRange(ShapeRange f, bool BackToFront = true, bool AddClickToEnd = true)
{
            return AnimateShapeSequence ( ShapeArrangement.ShapeArranger.GetInstance().ListShapes(f), BackToFront, AddClickToEnd);
    }
}
}
