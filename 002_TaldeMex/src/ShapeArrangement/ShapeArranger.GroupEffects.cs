/*
 * Implements the partial class's commands for grouping and ungrouping selected PowerPoint shapes
 * while keeping their entrance and exit animations, plus helpers that sample path sections into
 * point lists. The grouping commands move each member's main-sequence effects onto a temporary
 * rectangle ("holder"), change the grouping, and then copy the holder's animation onto the
 * resulting shape before deleting the holder. GroupShapesWithEffects also stores the animated
 * members' shape ids in a tag, so RestoreGroupAnimations can later hand each stored effect back to
 * the member whose id matches. The expandNestedGroups field, set through SetExpandNestedGroups,
 * decides whether the recursive ungroup helpers go into nested groups. RecordShapeSelection keeps
 * the shared arrange state and rebuilds its node points by reading the last shape's path and
 * sampling it with SampleSectionPoints.
 */
namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GroupShapesWithEffects()
        {
            // The command needs at least two selected shapes on a slide that can be resolved.
            // Every path that fails one of these checks ends at the warning dialog at the bottom
            // of the method.
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                TagShapeRangeNames(range);
                // Shape names are tagged before the count check, so even a single-shape selection
                // that then gets the warning has been tagged.
                if (range.Count >= 2)
                {
                    // The range is copied into a list so the first shape can be indexed from zero.
                    // The slide and the holder rectangle are both taken from that first shape.
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
                    {
                        shapes.Add(shape);
                    }
                    string ids;
                    bool hasEffects;
                    Microsoft.Office.Interop.PowerPoint.Shape holder, group;
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
                        {
                            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects;
                            if (slide != null)
                            {
                                effects = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
                                // The main sequence is copied into a list before the loop. The
                                // loop then adds effect copies to that same sequence, and
                                // iterating the list avoids walking a collection that grows while
                                // it is read.
                                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in slide.TimeLine.MainSequence)
                                {
                                    effects.Add(effect);
                                }
                                ids = "";
                                hasEffects = false;
                                holder = PowerPointTools2.PowerPointHelpers.AddRectangleToSlideOf(shapes[0]);
                                // Only effects whose target shape is in the selected range are
                                // copied onto the holder, in main-sequence order. For each such
                                // effect the target's id and a separator string are appended, so a
                                // shape with two effects appears twice. For example, effects on
                                // shapes 7, 9 and 7 give three ids in that order, matching the
                                // order of the holder's effects.
                                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                                {
                                    if (RangeContainsShape(range, effect.Shape, false))
                                    {
                                        AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(slide.TimeLine.MainSequence, effect, holder, -1, false);
                                        ids = ids + effect.Shape.Id.ToString() + Resources3.StringTable.GetString2(60816);
                                        hasEffects = true;
                                    }
                                }
                                // Grouping happens after every member effect has been copied,
                                // while the members are still individual shapes in the range.
                                group = range.Group();
                                if (hasEffects)
                                {
                                    if (hasEffects)
                                    {
                                        SlideAnimation2.ShapeAnimator.CopyShapeAnimation(holder, group, false, false);
                                    }
                                    // The tag pairs the n-th recorded id with the n-th effect now
                                    // on the group. RestoreGroupAnimations reads it back in that
                                    // order.
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(group, Resources3.StringTable.GetString2(60822), ids);
                                }
                                // The holder is deleted whether or not any effect was found. When
                                // no member had an effect, the group is left with no id tag.
                                holder.Delete();
                                return;
                            }
                        }
                    }
                }
            }
            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(60858), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ToggleShapeGroupEffect()
        {
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                TagShapeRangeNames(range);
                if (range.Count >= 2)
                {
                    // The slide comes from the range's parent here rather than from a helper call.
                    // A range whose parent is not a slide falls through to the warning.
                    Microsoft.Office.Interop.PowerPoint.Slide slide = range.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
                    if (slide != null)
                    {
                        bool hasEffects = false;
                        // The loop stops at the first main-sequence effect that targets a member
                        // of the range. It only decides which of the two paths below runs.
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in slide.TimeLine.MainSequence)
                        {
                            if (RangeContainsShape(range, effect.Shape, false))
                            {
                                hasEffects = true;
                                break;
                            }
                        }
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape group;
                            if (!hasEffects)
                            {
                                // Without member effects a plain group is enough. It gets a name
                                // tag, with -1 and a string resource as the extra arguments.
                                group = range.Group();
                                TagShapeName(group, -1, Resources3.StringTable.GetString2(60354));
                                return;
                            }
                            {
                                // The new list is replaced by the out call. The selected shapes
                                // and the first selected slide go to AnimationCopier, which does
                                // the effect-preserving grouping; COM collections index from 1.
                                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> selected = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                                PowerPointTools2.PowerPointHelpers.CollectSelectedShapesOut(out selected);
                                Animation2.AnimationCopier.GetInstance().CopyGroupedShapes(PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1], selected);
                                return;
                            }
                        }
                    }
                }
            }
            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(60858), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UngroupOrSwapShapes()
        {
            // The selection must contain child shapes picked inside a group; otherwise a warning
            // is shown and nothing changes.
            if (!PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes())
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(60900), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            // The first selected top-level shape is treated as the group, and the first selected
            // leaf shape as the child being separated from it.
            Microsoft.Office.Interop.PowerPoint.Shape group = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange()[1];
            Microsoft.Office.Interop.PowerPoint.Shape child = PowerPointTools2.PowerPointHelpers.GetSelectedLeafShapeRange()[1];
            // A FindShapeIndex result of 1 or less sends the command down the direct path, which
            // ungroups here. Any larger result hands the work to
            // AnimationCopier.CopyShapeWithEffects at the end.
            bool isDirect = Animation2.AnimationCopier.GetInstance().FindShapeIndex(group, child) <= 1;
            if (isDirect)
            {
                // The effect check and the two-item count are both read before Ungroup, because
                // after ungrouping the group shape no longer stands for its items.
                bool hasEffects = PowerPointTools2.PowerPointHelpers.HasAnyEffect(group);
                Microsoft.Office.Interop.PowerPoint.Shape holder = PowerPointTools2.PowerPointHelpers.AddRectangleToSlideOf(child);
                bool twoItems = group.GroupItems.Count == 2;
                Microsoft.Office.Interop.PowerPoint.ShapeRange ungrouped = group.Ungroup();
                if (hasEffects)
                {
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> targets = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    // With more than two items, every item except the child is reselected and
                    // regrouped into one shape. The first item replaces the selection (msoTrue),
                    // and later ones are added to it (msoFalse).
                    if (!twoItems)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in ungrouped)
                        {
                            if (item != child)
                            {
                                // While the loop runs, targets only tracks whether an item has
                                // been selected yet. It is cleared afterwards and refilled with
                                // the single regrouped shape.
                                if (targets.Count == 0)
                                {
                                    item.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                                }
                                else
                                {
                                    item.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                                }
                                targets.Add(item);
                            }
                        }
                        targets.Clear();
                        targets.Add(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().Group());
                    }
                    else
                    {
                        // With exactly two items, both ungrouped shapes become targets, the child
                        // included.
                        targets.AddRange(System.Linq.Enumerable.Cast<Microsoft.Office.Interop.PowerPoint.Shape>(ungrouped));
                    }
                    if (hasEffects && targets.Count > 0)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape target in targets)
                        {
                            if (hasEffects)
                            {
                                // Each target receives the holder's animation and a name tag. The
                                // holder is deleted afterwards on every direct path, including
                                // when the group had no effects.
                                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(holder, target, false, false);
                            }
                            TagShapeName(target, -1, Resources3.StringTable.GetString2(60354));
                        }
                    }
                }
                holder.Delete();
                return;
            }
            Animation2.AnimationCopier.GetInstance().CopyShapeWithEffects(PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1], group, child);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RestoreGroupAnimations()
        {
            // Needs a shape selection; otherwise a warning is shown. Only group shapes in the
            // selection are processed, and other shapes are skipped.
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(60402), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            TagShapeRangeNames(range);
            // The range is copied to a list first, because the loop ungroups shapes and so changes
            // the slide while it iterates.
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = System.Linq.Enumerable.ToList<Microsoft.Office.Interop.PowerPoint.Shape>(System.Linq.Enumerable.Cast<Microsoft.Office.Interop.PowerPoint.Shape>(range));
            int mode;
            string ids;
            Microsoft.Office.Interop.PowerPoint.Shape holder;
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> members;
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects;
            Microsoft.Office.Interop.PowerPoint.Shape member;
            Microsoft.Office.Interop.PowerPoint.Slide slide;
            System.Predicate<Microsoft.Office.Interop.PowerPoint.Shape> matcher;
            ShapeArranger.IdMatchState matchState;
            ShapeArranger.ShapeIdContext context;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
            {
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    // Mode 0 means the group has no effects. Mode 1 means it has effects and
                    // carries an id tag from GroupShapesWithEffects. Mode 2 means it has effects
                    // but no tag.
                    mode = 0;
                    ids = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(60822));
                    holder = null;
                    if (PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape))
                    {
                        if (ids != "")
                        {
                            mode = 1;
                            holder = PowerPointTools2.PowerPointHelpers.AddRectangleToSlideOf(shape);
                            // In mode 1 the group's effects are parked on a new holder rectangle
                            // before CollectGroupedShapes ungroups the group and its effects go
                            // with it.
                            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape, holder, false, false);
                        }
                        else
                        {
                            mode = 2;
                            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(holder, shape, false, false);
                        }
                    }
                    if (mode == 0)
                    {
                        // With apply false this only ungroups (recursively when nested groups are
                        // expanded), and no animation is applied to the pieces.
                        ApplyAnimationRecursively(shape, false);
                    }
                    else if (mode == 1 && holder != null)
                    {
                        context = new ShapeArranger.ShapeIdContext();
                        members = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // Collects the group's children after ungrouping it. Nested groups are
                        // also ungrouped and collected when expandNestedGroups is set.
                        CollectGroupedShapes(shape, ref members);
                        effects = PowerPointTools2.PowerPointHelpers.GetMainEffects(holder);
                        // The tag is split on '|'. The loop runs up to Length - 1, so the last
                        // split entry is never visited. Index i pairs the holder's i-th main
                        // effect with the member found by the matcher for that index. For example,
                        // five split entries visit indices 0 to 3. An index past the holder's
                        // effect count adds nothing but still advances.
                        context.shapeIds = ids.Split(new char[]{'|'});
                        matcher = null;
                        matchState = new ShapeArranger.IdMatchState();
                        matchState.Context = context;
                        matchState.Index = 0;
                        while (matchState.Index < context.shapeIds.Length - 1)
                        {
                            if (matchState.Index < effects.Count)
                            {
                                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> candidates = members;
                                if (matcher == null)
                                {
                                    // The predicate is created once, as a delegate bound to
                                    // matchState, and is reused on every pass while the loop
                                    // changes matchState.Index.
                                    matcher = new System.Predicate<Microsoft.Office.Interop.PowerPoint.Shape>(matchState.MatchesIdAtIndex);
                                }
                                // Find returns the first collected member the matcher accepts.
                                // When none matches, that effect is skipped.
                                member = candidates.Find(matcher);
                                if (member != null)
                                {
                                    slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(member);
                                    AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(slide.TimeLine.MainSequence, effects[matchState.Index], member, -1, false);
                                }
                            }
                            matchState.Index++;
                        }
                        // The holder was only a carrier for the group's effects and is removed
                        // once they have been handed out.
                        holder.Delete();
                    }
                    else if (mode == 2)
                    {
                        // Mode 2 ungroups the same way as mode 0, but with apply true, so the
                        // pieces also get ApplyAnimation.
                        ApplyAnimationRecursively(shape, true);
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyAnimationRecursively(Microsoft.Office.Interop.PowerPoint.Shape shape, bool apply)
        {
            // Non-group shapes are left alone. This is where the recursion stops for leaf
            // children.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange ungrouped = shape.Ungroup();
                // When nested groups are expanded, each child gets its own ApplyAnimation call.
                // Any exception from that call is swallowed, so one failing child does not stop
                // the rest.
                if (expandNestedGroups)
                {
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> children = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape child in ungrouped)
                    {
                        children.Add(child);
                        try
                        {
                            if (apply)
                            {
                                child.ApplyAnimation();
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The children are recursed into only after the first pass over the ungrouped
                    // range, using the list snapshot. Each nested group is then ungrouped in turn.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape nested in children)
                    {
                        ApplyAnimationRecursively(nested, apply);
                    }
                }
                else if (apply)
                {
                    // Without expansion, nested groups stay intact, and the animation is applied
                    // once to the whole ungrouped range.
                    ungrouped.ApplyAnimation();
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CollectGroupedShapes(Microsoft.Office.Interop.PowerPoint.Shape shape, ref System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> collected)
        {
            // Every direct child is added before any recursion. A nested group is therefore added
            // as itself and then, when expansion is on, ungrouped with its own children appended
            // after it. The list can hold shapes that no longer exist as groups.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange ungrouped = shape.Ungroup();
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> children = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape child in ungrouped)
                {
                    children.Add(child);
                    collected.Add(child);
                }
                if (expandNestedGroups)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape nested in children)
                    {
                        CollectGroupedShapes(nested, ref collected);
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetExpandNestedGroups(bool value)
        {
            // The flag is read by ApplyAnimationRecursively and CollectGroupedShapes. It takes
            // effect on their next call.
            expandNestedGroups = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowArrangeForm(Microsoft.Office.Interop.PowerPoint.ShapeRange range)
        {
            // The form shown is the one returned by the cache lookup. When that lookup yields
            // null, nothing is shown.
            TagShapeRangeNames(range);
            ControlRegistry.ControlCache cache = ControlRegistry.ControlCache.GetInstance();
            App.Presentation.MainForm form = null;
            if (!cache.ContainsControl(ControlRegistry.ControlCache.ControlKey2.MainForm))
            {
                form = new App.Presentation.MainForm();
            }
            form = cache.GetControl(ControlRegistry.ControlCache.ControlKey2.MainForm) as App.Presentation.MainForm;
            if (form != null)
            {
                // An already visible form is only brought to the front, keeping its position.
                if (form.Visible)
                {
                    form.Activate();
                    return;
                }
                System.Drawing.Point center = PowerPointTools2.PowerPointHelpers.GetActiveWindowCenter();
                // Centres the form on the active window. For example, a window centre of (800,
                // 450) and a 400 by 300 form give a location of (600, 300).
                form.Location = new System.Drawing.Point(center.X - form.Width / 2, center.Y - form.Height / 2);
                form.RestoreWindow();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SampleSectionPoints(System.Collections.Generic.List<ShapeArranger.PathSection> sections, int divisions, int reserved, ref System.Collections.Generic.List<System.Drawing.PointF> points)
        {
            // The output list is cleared first, so it ends up holding only this call's samples. A
            // point is appended only when the list does not already hold a point that the matching
            // predicate accepts, which keeps shared endpoints of adjacent sections from repeating.
            points.Clear();
            double step;
            int index;
            ShapeArranger.CenterMatcher centerMatcher;
            System.Predicate<System.Drawing.PointF> pointPredicate;
            ShapeArranger.LinePointContext linePoint;
            double curveStep;
            int curveIndex;
            ShapeArranger.CenterPointFilter curvePoint;
            System.Predicate<System.Drawing.PointF> lineStartMatch, lineEndMatch, curveStartMatch, curveEndMatch, shortStartMatch, shortEndMatch;
            ShapeArranger.SectionContext context;
            using (System.Collections.Generic.List<ShapeArranger.PathSection>.Enumerator sectionEnumerator = sections.GetEnumerator())
            {
                while (sectionEnumerator.MoveNext())
                {
                    lineStartMatch = null;
                    lineEndMatch = null;
                    curveStartMatch = null;
                    curveEndMatch = null;
                    shortStartMatch = null;
                    shortEndMatch = null;
                    context = new ShapeArranger.SectionContext();
                    context.sec = sectionEnumerator.Current;
                    // Only line and curve sections are sampled; any other kind adds no points.
                    switch (context.sec.Kind)
                    {
                    case ShapeArranger.PathSection.SectionKind.Section_Line:
                        // For a line, divisions interior points are spaced evenly between the
                        // endpoints. For example, divisions 3 gives a step of 1/4 and points at
                        // 0.25, 0.5 and 0.75 along the line. Divisions 0 gives only the two
                        // endpoints.
                        if (context.sec.Points.Count >= 2)
                        {
                            System.Collections.Generic.List<System.Drawing.PointF> lineStartList = points;
                            if (lineStartMatch == null)
                            {
                                lineStartMatch = new System.Predicate<System.Drawing.PointF>(context.IsFirstPoint);
                            }
                            if (lineStartList.FindIndex(lineStartMatch) == -1)
                            {
                                points.Add(context.sec.Points[0]);
                            }
                            step = 1d / (divisions + 1);
                            for (index = 0; index < divisions; index++)
                            {
                                centerMatcher = new ShapeArranger.CenterMatcher();
                                centerMatcher.Matcher = context;
                                centerMatcher.pCenter = Layout.GeometryHelper.GetPointAlongLine(step * (index + 1), context.sec.Points[0], context.sec.Points[1]);
                                if (points.FindIndex(new System.Predicate<System.Drawing.PointF>(centerMatcher.MatchesCenter)) == -1)
                                {
                                    points.Add(centerMatcher.pCenter);
                                }
                            }
                            System.Collections.Generic.List<System.Drawing.PointF> lineEndList = points;
                            if (lineEndMatch == null)
                            {
                                lineEndMatch = new System.Predicate<System.Drawing.PointF>(context.IsSecondPoint);
                            }
                            if (lineEndList.FindIndex(lineEndMatch) == -1)
                            {
                                points.Add(context.sec.Points[1]);
                            }
                        }
                        else
                        {
                            // A line section with fewer than two points adds each of its points,
                            // still skipping any the list already matches.
                            using (System.Collections.Generic.List<System.Drawing.PointF>.Enumerator pointEnumerator = context.sec.Points.GetEnumerator())
                            {
                                while (pointEnumerator.MoveNext())
                                {
                                    pointPredicate = null;
                                    linePoint = new ShapeArranger.LinePointContext();
                                    linePoint.Matcher = context;
                                    linePoint.Point = pointEnumerator.Current;
                                    System.Collections.Generic.List<System.Drawing.PointF> pointList = points;
                                    if (pointPredicate == null)
                                    {
                                        pointPredicate = new System.Predicate<System.Drawing.PointF>(linePoint.MatchesPoint);
                                    }
                                    if (pointList.FindIndex(pointPredicate) == -1)
                                    {
                                        points.Add(linePoint.Point);
                                    }
                                }
                            }
                        }
                        break;
                    case ShapeArranger.PathSection.SectionKind.Section_Curve:
                        // A curve with four control points is sampled the same way, through
                        // GetBezierPointAtLength at the fractions (i + 1) / (divisions + 1). Its
                        // end points are control points 0 and 3.
                        if (context.sec.Points.Count >= 4)
                        {
                            System.Collections.Generic.List<System.Drawing.PointF> curveStartList = points;
                            if (curveStartMatch == null)
                            {
                                curveStartMatch = new System.Predicate<System.Drawing.PointF>(context.IsFirstPointAlt);
                            }
                            if (curveStartList.FindIndex(curveStartMatch) == -1)
                            {
                                points.Add(context.sec.Points[0]);
                            }
                            curveStep = 1d / (divisions + 1);
                            for (curveIndex = 0; curveIndex < divisions; curveIndex++)
                            {
                                curvePoint = new ShapeArranger.CenterPointFilter();
                                curvePoint.Matcher = context;
                                curvePoint.pCenter = Layout.GeometryHelper.GetBezierPointAtLength(curveStep * (curveIndex + 1), context.sec.Points[0], context.sec.Points[1], context.sec.Points[2], context.sec.Points[3]);
                                if (points.FindIndex(new System.Predicate<System.Drawing.PointF>(curvePoint.MatchesCenter)) == -1)
                                {
                                    points.Add(curvePoint.pCenter);
                                }
                            }
                            System.Collections.Generic.List<System.Drawing.PointF> curveEndList = points;
                            if (curveEndMatch == null)
                            {
                                curveEndMatch = new System.Predicate<System.Drawing.PointF>(context.IsLastPoint);
                            }
                            if (curveEndList.FindIndex(curveEndMatch) == -1)
                            {
                                points.Add(context.sec.Points[3]);
                            }
                        }
                        else
                        {
                            // A curve with fewer than four points adds only its first and last points here.
                            System.Collections.Generic.List<System.Drawing.PointF> shortStartList = points;
                            if (shortStartMatch == null)
                            {
                                shortStartMatch = new System.Predicate<System.Drawing.PointF>(context.IsFirstPointRepeat);
                            }
                            if (shortStartList.FindIndex(shortStartMatch) == -1)
                            {
                                points.Add(context.sec.Points[0]);
                            }
                            System.Collections.Generic.List<System.Drawing.PointF> shortEndList = points;
                            if (shortEndMatch == null)
                            {
                                shortEndMatch = new System.Predicate<System.Drawing.PointF>(context.IsLastPointRepeat);
                            }
                            if (shortEndList.FindIndex(shortEndMatch) == -1)
                            {
                                points.Add(context.sec.Points[context.sec.Points.Count - 1]);
                            }
                        }
                        break;
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Drawing.Drawing2D.GraphicsPath BuildGraphicsPath(System.Collections.Generic.List<ShapeArranger.PathSection> sections)
        {
            // Sections become figures in list order. Lines need two points, curves four Bezier
            // control points, and poly sections at least one point. A section that fails its check
            // is skipped. The caller owns and must dispose the returned GraphicsPath.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            foreach (ShapeArranger.PathSection section in sections)
            {
                if (section.Kind == ShapeArranger.PathSection.SectionKind.Section_Line && section.Points.Count >= 2)
                {
                    path.AddLine(section.Points[0], section.Points[1]);
                }
                else if (section.Kind == ShapeArranger.PathSection.SectionKind.Section_Curve && section.Points.Count >= 4)
                {
                    path.AddBezier(section.Points[0], section.Points[1], section.Points[2], section.Points[3]);
                }
                else if (section.Kind == ShapeArranger.PathSection.SectionKind.Section_Poly && section.Points.Count > 0)
                {
                    // AddPolygon closes the figure, unlike the line and curve sections.
                    path.AddPolygon(section.Points.ToArray());
                }
            }
            return path;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Drawing.Drawing2D.GraphicsPath BuildCurvePath(System.Collections.Generic.List<MotionPathEditing.MotionPathEditor.MeasuredSegment> segments)
        {
            // Mirrors BuildGraphicsPath for measured motion-path segments, with no polygon case.
            // Lines use points 0 and 1, and curves use points 0 to 3.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            foreach (MotionPathEditing.MotionPathEditor.MeasuredSegment segment in segments)
            {
                if (segment.Kind == MotionPathEditing.MotionPathEditor.SegmentKind.Line && segment.Points.Count >= 2)
                {
                    path.AddLine(segment.Points[0], segment.Points[1]);
                }
                else if (segment.Kind == MotionPathEditing.MotionPathEditor.SegmentKind.Curve && segment.Points.Count >= 4)
                {
                    path.AddBezier(segment.Points[0], segment.Points[1], segment.Points[2], segment.Points[3]);
                }
            }
            return path;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Drawing.Drawing2D.GraphicsPath BuildPolylinePath(System.Collections.Generic.List<System.Drawing.PointF> points)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // AddLines joins consecutive points into one open figure, in list order.
            path.AddLines(points.ToArray());
            return path;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RecordShapeSelection(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, bool rebuildPaths = true)
        {
            // When the new selection ends with the same shape (by reference) as the recorded one,
            // DeleteShapes runs before the state is replaced. The shapes list must be non-empty,
            // because its last element is read.
            if (state != null && state.Shapes.Count > 0)
            {
                Microsoft.Office.Interop.PowerPoint.Shape previousLast = state.Shapes[state.Shapes.Count - 1];
                Microsoft.Office.Interop.PowerPoint.Shape newLast = shapes[shapes.Count - 1];
                if (previousLast == newLast)
                {
                    DeleteShapes();
                }
            }
            if (state == null)
            {
                // The state is created on first use and then reused. Shapes is replaced by the
                // caller's list and connection groups are reset on every call.
                state = new ShapeArranger.ArrangeState();
            }
            state.Shapes = shapes;
            state.ConnectionGroups.Clear();
            if (rebuildPaths)
            {
                state.NodePoints.Clear();
                state.NodeSegments.Clear();
                // The node data comes from the last shape only. Each section group read from its
                // path is sampled with zero divisions, giving only its deduplicated endpoints.
                // NodePoints ends up holding one point list per entry of NodeSegments, in the same
                // order.
                Microsoft.Office.Interop.PowerPoint.Shape anchor = shapes[shapes.Count - 1];
                ReadShapePathSegments(anchor, ref state.NodeSegments, true);
                System.Collections.Generic.List<System.Drawing.PointF> sampled;
                foreach (System.Collections.Generic.List<ShapeArranger.PathSection> sectionGroup in state.NodeSegments)
                {
                    sampled = new System.Collections.Generic.List<System.Drawing.PointF>();
                    SampleSectionPoints(sectionGroup, 0, 0, ref sampled);
                    state.NodePoints.Add(sampled);
                }
            }
        }
    }
}
