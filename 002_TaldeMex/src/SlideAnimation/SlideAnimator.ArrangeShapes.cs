/*
 * Changes how many repeated groups a selected animated layout on a PowerPoint slide holds. It
 * either deletes the groups with the highest follow indices or pastes copies of the newest groups.
 * It then places link lines after the new end of the layout, can centre the whole block on the
 * slide or on a timeline shape, and writes the rebuilt shape id list back to the context and to
 * shape tags. The layout's members are the selected ShapeNode payloads that share the entry's
 * Label. GroupIndex 0 nodes form groups keyed by Follow.FollowIndex, and GroupIndex 2 link lines
 * trail after the last group. The id list taken from context.ShapeIdList is edited in step with
 * each deletion and paste, so it must be split before the shapes change and rejoined only after
 * all of them are done.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using SlideAnimation2;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Brings the layout that entry belongs to up or down to count groups, with
        /// node.SpeedFactor holding the current group count. For example, SpeedFactor 3 and count 5
        /// pastes two groups numbered 4 and 5, while SpeedFactor 3 and count 2 deletes the group
        /// with the highest follow index. Returns S_FAILED only when the count is unchanged. A null
        /// entry, a non-ShapeNode payload, a count below 2, no matching nodes and any caught
        /// SystemException all end in S_OK, so S_OK alone does not show that anything changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ArrangeShapes(SlideContext context, ShapeEntry entry, int count)
        {
            // SystemException covers both the COM errors thrown by the interop calls and list
            // index errors. Such errors are swallowed here. Shapes already deleted, pasted or
            // moved before the failure stay that way, and the id list tags are not rewritten.
            try
            {
                // Nothing is done unless the entry's own PowerPoint shape can still be reached.
                if (entry != null && PowerPointHelpers.IsShapeAccessible(entry.PowerPointShape))
                {
                    if (PowerPointHelpers.HasSelectedShapes(null))
                    {
                        // Passes the current selection range to ShapeArranger's ListShapes before
                        // the layout is edited.
                        ShapeArranger.GetInstance().ListShapes(PowerPointHelpers.GetSelectedShapeRange());
                    }
                    // Only a ShapeNode payload carries the layout settings used below
                    // (SpeedFactor, Label, Direction, Order, offsets, Delay, Position). A count of
                    // 1 or less skips the whole edit.
                    ShapeNode node = entry.Payload as ShapeNode;
                    if (node != null && count > 1)
                    {
                        if (node.SpeedFactor == count)
                        {
                            // When SpeedFactor already equals count there is nothing to delete or
                            // paste, so the call stops with S_FAILED and leaves tags and the
                            // context untouched.
                            return SyvoMex.HRESULT.S_FAILED;
                        }
                        List<ShapeEntry> entries = new List<ShapeEntry>();
                        // The selected items are read from the context into entries, and both
                        // filters below run over this list.
                        context.CollectSelectedItems(ref entries);
                        List<ShapeNode> nodes = new List<ShapeNode>();
                        LineShapeFilter lineFilter = new LineShapeFilter();
                        // lineShape starts null so the centring step can tell whether a timeline
                        // node was found. The same object later supplies the predicate that picks
                        // that line out of the result shapes.
                        lineFilter.lineShape = null;
                        using (List<ShapeEntry>.Enumerator enumerator = entries.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                ShapeEntry current = enumerator.Current;
                                // Entries whose payload is not a ShapeNode are skipped by both
                                // tests.
                                if (current.Payload is ShapeNode)
                                {
                                    // Layout membership is decided only by an equal Label. node
                                    // itself is included when it is among the selected items.
                                    if (((ShapeNode)current.Payload).Label == node.Label)
                                    {
                                        nodes.Add((ShapeNode)current.Payload);
                                    }
                                    // The timeline is chosen without checking Label. If several
                                    // timeline nodes are selected, the last one in the enumeration
                                    // is kept.
                                    if (((ShapeNode)current.Payload).Follow.FollowKind == SyvoMex.HelperTool.FollowType.TimeLine)
                                    {
                                        lineFilter.lineShape = (ShapeNode)current.Payload;
                                    }
                                }
                            }
                        }
                        {
                            // With no matching nodes the method falls through to S_OK and changes
                            // nothing.
                            if (nodes.Count > 0)
                            {
                                // Sorts by the key GetZOrderValue returns. The later scan from the
                                // end for the last base link line relies on this order.
                                nodes = nodes.OrderBy<ShapeNode, int>(GetZOrderValue).ToList<ShapeNode>();
                                // Holds the distinct follow indices of GroupIndex 0 nodes, one per
                                // group. For example, base nodes with indices 0, 0, 1, 1, 2 give
                                // [0, 1, 2]. GroupIndex 2 trailing links add no group.
                                List<int> followIndices = new List<int>();
                                foreach (ShapeNode current in nodes)
                                {
                                    if (current.GroupIndex == 0 && followIndices.IndexOf(current.Follow.FollowIndex) == -1)
                                    {
                                        followIndices.Add(current.Follow.FollowIndex);
                                    }
                                }
                                // The ascending sort puts the newest group's index last. If no
                                // node has GroupIndex 0 the list is empty, the next index throws
                                // ArgumentOutOfRangeException, and the catch returns S_OK with
                                // nothing changed.
                                followIndices.Sort();
                                int lastFollowIndex = followIndices[followIndices.Count - 1];
                                // The context's id list is split on '|' and kept in step with
                                // deletions and pastes. It is rejoined and written back at the
                                // end.
                                List<string> shapeIds = context.ShapeIdList.Split(new char[]
								{
									'|'
								}).ToList<string>();
                                // Collects every shape that receives the final id list tag and
                                // that is moved as one block when centring.
                                List<Shape> resultShapes = new List<Shape>();
                                if (node.SpeedFactor > count)
                                {
                                    // removeCount groups are removed, working down from the
                                    // highest follow index. For example, SpeedFactor 5 and count 3
                                    // with indices [0,1,2,3,4] gives removeCount 2, so i takes 4
                                    // then 3 and groups 4 and 3 are deleted.
                                    int removeCount = node.SpeedFactor - count;
                                    for (int i = followIndices.Count - 1; i > followIndices.Count - removeCount - 1; i--)
                                    {
                                        int followIndex = followIndices[i];
                                        List<ShapeNode> remaining = new List<ShapeNode>();
                                        foreach (ShapeNode candidate in nodes)
                                        {
                                            // A candidate whose target shape is no longer
                                            // accessible is neither deleted nor kept. It drops out
                                            // of nodes and gets no further tags or moves.
                                            if (PowerPointHelpers.IsShapeAccessible(candidate.TargetShape))
                                            {
                                                if (candidate.Follow.FollowIndex == followIndex && candidate.GroupIndex == 0)
                                                {
                                                    // The deleted shape's id is taken out of shapeIds so
                                                    // the rewritten list no longer names it. Only the
                                                    // first occurrence of that id is removed.
                                                    if (shapeIds.IndexOf(candidate.TargetShape.Id.ToString()) != -1)
                                                    {
                                                        shapeIds.RemoveAt(shapeIds.IndexOf(candidate.TargetShape.Id.ToString()));
                                                    }
                                                    candidate.TargetShape.Delete();
                                                }
                                                else
                                                {
                                                    // Nodes outside the group being removed, including
                                                    // GroupIndex 2 trailing links, survive into the next
                                                    // pass.
                                                    remaining.Add(candidate);
                                                }
                                            }
                                        }
                                        nodes = remaining;
                                    }
                                    Shape lastLink = null;
                                    // Scans backwards through the z-order-sorted survivors for the
                                    // last base link line, which marks the new end of the chain.
                                    for (int i = nodes.Count - 1; i >= 0; i--)
                                    {
                                        if (nodes[i].GroupIndex == 0 && nodes[i].Follow.FollowKind == SyvoMex.HelperTool.FollowType.LinkLine)
                                        {
                                            lastLink = nodes[i].TargetShape;
                                            break;
                                        }
                                    }
                                    if (lastLink != null)
                                    {
                                        // Trailing link lines are pulled up to follow that last
                                        // link line. If no base link line survived, they keep
                                        // their current position.
                                        foreach (ShapeNode trailing in nodes)
                                        {
                                            if (trailing.Follow.FollowKind == SyvoMex.HelperTool.FollowType.LinkLine && trailing.GroupIndex == 2)
                                            {
                                                // Direction 0 places a trailing link to the right
                                                // with a gap of Order at the same top. Any other
                                                // direction places it below with a gap of Order at
                                                // the same left. For example, a link at Left 100 and
                                                // Width 50 with Order 10 puts the trailing link at
                                                // Left 160.
                                                if ((int)(node.Direction) == 0)
                                                {
                                                    trailing.TargetShape.Left = lastLink.Width + lastLink.Left + node.Order;
                                                    trailing.TargetShape.Top = lastLink.Top;
                                                }
                                                else
                                                {
                                                    trailing.TargetShape.Left = lastLink.Left;
                                                    trailing.TargetShape.Top = lastLink.Height + lastLink.Top + node.Order;
                                                }
                                            }
                                        }
                                    }
                                    foreach (ShapeNode kept in nodes)
                                    {
                                        // Each surviving node is tagged with the new count under
                                        // the string table key, and its SpeedFactor is updated. A
                                        // later call therefore compares against count and returns
                                        // S_FAILED if asked for the same count again.
                                        PowerPointHelpers.SetShapeTag(kept.TargetShape, StringTable.GetString2(76390), count.ToString());
                                        kept.SpeedFactor = count;
                                        resultShapes.Add(kept.TargetShape);
                                        try
                                        {
                                            // Connectors are disconnected at both ends. A failure
                                            // on the begin side is ignored on its own so the end
                                            // side is still tried. Any other failure is swallowed
                                            // for this shape only and the loop goes on.
                                            if (kept.TargetShape.Connector == MsoTriState.msoTrue)
                                            {
                                                try { kept.TargetShape.ConnectorFormat.BeginDisconnect(); } catch { }
                                                kept.TargetShape.ConnectorFormat.EndDisconnect();
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    // Number of groups to paste. For example, SpeedFactor 3 and
                                    // count 5 gives 2.
                                    int addCount = count - node.SpeedFactor;
                                    // These two dictionaries map each base shape of the newest
                                    // group, and of the group before it, to its follow kind. The
                                    // two lists keep only shapes that are neither link lines nor
                                    // timelines, and they drive bounds and movement.
                                    Dictionary<Shape, SyvoMex.HelperTool.FollowType> lastGroupKinds = new Dictionary<Shape, SyvoMex.HelperTool.FollowType>();
                                    Dictionary<Shape, SyvoMex.HelperTool.FollowType> previousGroupKinds = new Dictionary<Shape, SyvoMex.HelperTool.FollowType>();
                                    List<Shape> lastGroupShapes = new List<Shape>();
                                    List<Shape> previousGroupShapes = new List<Shape>();
                                    // Ends up holding the newest group's FollowIndex. It is then
                                    // incremented once per pasted group and once per trailing
                                    // link, so new tags get consecutive indices after it.
                                    int nextFollowIndex = 0;
                                    List<ShapeNode> baseNodes = new List<ShapeNode>();
                                    foreach (ShapeNode candidate in nodes)
                                    {
                                        if (candidate.GroupIndex == 0)
                                        {
                                            baseNodes.Add(candidate);
                                        }
                                    }
                                    using (List<ShapeNode>.Enumerator enumerator4 = baseNodes.GetEnumerator())
                                    {
                                        while (enumerator4.MoveNext())
                                        {
                                            ShapeNode baseNode = enumerator4.Current;
                                            if (PowerPointHelpers.IsShapeAccessible(baseNode.TargetShape))
                                            {
                                                // A match with the highest sorted index places the
                                                // node in the newest group.
                                                if (baseNode.Follow.FollowIndex == followIndices[followIndices.Count - 1])
                                                {
                                                    lastGroupKinds.Add(baseNode.TargetShape, baseNode.Follow.FollowKind);
                                                    if (baseNode.Follow.FollowKind != SyvoMex.HelperTool.FollowType.LinkLine && baseNode.Follow.FollowKind != SyvoMex.HelperTool.FollowType.TimeLine)
                                                    {
                                                        lastGroupShapes.Add(baseNode.TargetShape);
                                                    }
                                                    nextFollowIndex = baseNode.Follow.FollowIndex;
                                                }
                                                else if (baseNodes.Count >= 2 && baseNode.Follow.FollowIndex == followIndices[followIndices.Count - 2])
                                                {
                                                    // Nodes of the second-highest index form the group
                                                    // before the newest one, which the Delay 1 or 2
                                                    // alternation copies from. Nodes of every other
                                                    // group are ignored here.
                                                    previousGroupKinds.Add(baseNode.TargetShape, baseNode.Follow.FollowKind);
                                                    if (baseNode.Follow.FollowKind != SyvoMex.HelperTool.FollowType.LinkLine && baseNode.Follow.FollowKind != SyvoMex.HelperTool.FollowType.TimeLine)
                                                    {
                                                        previousGroupShapes.Add(baseNode.TargetShape);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The bounds of the newest group's non-line shapes, from
                                    // GeometryHelper.GetBoundsExcluding with nothing excluded,
                                    // anchor where the first copy is placed.
                                    RectangleF lastBounds = GeometryHelper.GetBoundsExcluding(lastGroupShapes, 1f, 1f, null);
                                    // Stays Empty until the alternating placement first needs it,
                                    // and Empty is the sign that it has not been computed yet.
                                    RectangleF previousBounds = RectangleF.Empty;
                                    // Keeps the most recently placed pasted link line so the
                                    // trailing links can follow it once the loop ends.
                                    Shape lastLinkLine = null;
                                    for (int j = 0; j < addCount; j++)
                                    {
                                        nextFollowIndex++;
                                        // The number the new group should display. For example,
                                        // SpeedFactor 3 gives 4 on the first pass and 5 on the
                                        // second.
                                        int copyNumber = node.SpeedFactor + j + 1;
                                        Dictionary<Shape, SyvoMex.HelperTool.FollowType> copiedKinds = new Dictionary<Shape, SyvoMex.HelperTool.FollowType>();
                                        List<Shape> copiedShapes = new List<Shape>();
                                        Dictionary<Shape, SyvoMex.HelperTool.FollowType> sourceKinds = lastGroupKinds;
                                        // Delay 1 or 2 copies the copy before the last, so each
                                        // new copy alternates with the one before it, as in a
                                        // zig-zag layout, when there is such a copy.
                                        if ((node.Delay == 1 || node.Delay == 2) && previousGroupKinds.Count > 0)
                                        {
                                            sourceKinds = previousGroupKinds;
                                        }
                                        // Shapes are copied in the order OrderShapesByAnimation
                                        // returns. Each one is then matched back to its dictionary
                                        // entry with IsSameShape to recover its follow kind.
                                        List<Shape> orderedShapes = ShapeArranger.GetInstance().OrderShapesByAnimation(sourceKinds.Keys.ToList<Shape>());
                                        Dictionary<Shape, SyvoMex.HelperTool.FollowType> copiedSources = new Dictionary<Shape, SyvoMex.HelperTool.FollowType>();
                                        foreach (Shape ordered in orderedShapes)
                                        {
                                            KeyValuePair<Shape, SyvoMex.HelperTool.FollowType> match = default(KeyValuePair<Shape, SyvoMex.HelperTool.FollowType>);
                                            foreach (KeyValuePair<Shape, SyvoMex.HelperTool.FollowType> source in sourceKinds)
                                            {
                                                if (ShapeArranger.GetInstance().IsSameShape(source.Key, ordered, false))
                                                {
                                                    match = source;
                                                    break;
                                                }
                                            }
                                            // A default KeyValuePair has a null Key, so an ordered
                                            // shape with no matching source is not copied.
                                            if (match.Key != null)
                                            {
                                                // The pasted copy inherits the source's follow kind,
                                                // which makes it part of the group the next pass
                                                // treats as newest.
                                                Shape copy = PowerPointHelper2.PasteShapeCopy(match.Key, true, true, true);
                                                copiedSources.Add(match.Key, match.Value);
                                                copiedKinds.Add(copy, match.Value);
                                                if (match.Value != SyvoMex.HelperTool.FollowType.LinkLine && match.Value != SyvoMex.HelperTool.FollowType.TimeLine)
                                                {
                                                    copiedShapes.Add(copy);
                                                }
                                                resultShapes.Add(copy);
                                                // Every copy joins the result shapes and is tagged
                                                // with the new count, the same as the original
                                                // nodes.
                                                PowerPointHelpers.SetShapeTag(copy, StringTable.GetString2(76390), count.ToString());
                                                int number = -1;
                                                if (copy.Type == MsoShapeType.msoGroup)
                                                {
                                                    foreach (Shape child in copy.GroupItems)
                                                    {
                                                        if (child.HasTextFrame == MsoTriState.msoTrue && child.TextFrame2.HasText == MsoTriState.msoTrue && child.TextFrame2.TextRange.Text != string.Empty)
                                                        {
                                                            number = -1;
                                                            // Only a label that reads one below the copy's number
                                                            // (two below when copying the copy before the last) is
                                                            // renumbered to the copy's number; any other text
                                                            // stays. This adjustment applies only to grouped
                                                            // shapes; a single text shape always expects one below.
                                                            if (int.TryParse(child.TextFrame2.TextRange.Text, out number) && copyNumber - 1 - (sourceKinds == previousGroupKinds ? 1 : 0) == number)
                                                            {
                                                                // Padding keeps the original width. For example,
                                                                // "03" parses to 3, and copy number 4 becomes "04".
                                                                // "9" becomes "10". PadLeft never shortens, so "09"
                                                                // followed by 10 becomes "10".
                                                                int length = child.TextFrame2.TextRange.Text.Length;
                                                                if (number.ToString().Length >= length)
                                                                {
                                                                    child.TextFrame2.TextRange.Text = copyNumber.ToString();
                                                                }
                                                                else
                                                                {
                                                                    if (number.ToString().Length < length)
                                                                    {
                                                                        child.TextFrame2.TextRange.Text = copyNumber.ToString().PadLeft(length, '0');
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (copy.HasTextFrame == MsoTriState.msoTrue && copy.TextFrame2.HasText == MsoTriState.msoTrue && copy.TextFrame2.TextRange.Text != string.Empty)
                                                    {
                                                        number = -1;
                                                        if (int.TryParse(copy.TextFrame2.TextRange.Text, out number))
                                                        {
                                                            if (copyNumber - 1 == number)
                                                            {
                                                                int length2 = copy.TextFrame2.TextRange.Text.Length;
                                                                // The same width-keeping rule as for grouped
                                                                // children applies, so "007" followed by copy number
                                                                // 8 becomes "008".
                                                                if (number.ToString().Length >= length2)
                                                                {
                                                                    copy.TextFrame2.TextRange.Text = copyNumber.ToString();
                                                                }
                                                                else
                                                                {
                                                                    if (number.ToString().Length < length2)
                                                                    {
                                                                        copy.TextFrame2.TextRange.Text = copyNumber.ToString().PadLeft(length2, '0');
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // The copy gets the next follow index tag, so later
                                                // calls see it as a group of its own. Its id is
                                                // appended to the list that is written back.
                                                PowerPointHelpers.SetShapeTag(copy, StringTable.GetString2(76682), nextFollowIndex.ToString());
                                                shapeIds.Add(copy.Id.ToString());
                                            }
                                        }
                                        List<Shape> sourceLinks = new List<Shape>();
                                        List<Shape> copiedLinks = new List<Shape>();
                                        // Source link lines always come from the newest group,
                                        // even when the shapes were copied from the group before
                                        // it.
                                        foreach (KeyValuePair<Shape, SyvoMex.HelperTool.FollowType> lastKind in lastGroupKinds)
                                        {
                                            if (lastKind.Value == SyvoMex.HelperTool.FollowType.LinkLine)
                                            {
                                                sourceLinks.Add(lastKind.Key);
                                            }
                                        }
                                        foreach (KeyValuePair<Shape, SyvoMex.HelperTool.FollowType> copiedKind in copiedKinds)
                                        {
                                            if (copiedKind.Value == SyvoMex.HelperTool.FollowType.LinkLine)
                                            {
                                                copiedLinks.Add(copiedKind.Key);
                                            }
                                        }
                                        // Copied and source link lines are paired by their
                                        // position in each dictionary. Extra ones on either side
                                        // stay where pasting left them.
                                        for (int k = 0; k < copiedLinks.Count && k < sourceLinks.Count; k++)
                                        {
                                            // Uses the same placement rule as the trailing links:
                                            // to the right with a gap of Order for direction 0,
                                            // otherwise below. Each placed copy is then given
                                            // z-order 0 through ShapeArranger.
                                            if ((int)(node.Direction) == 0)
                                            {
                                                copiedLinks[k].Left = sourceLinks[k].Width + sourceLinks[k].Left + node.Order;
                                                copiedLinks[k].Top = sourceLinks[k].Top;
                                            }
                                            else
                                            {
                                                copiedLinks[k].Left = sourceLinks[k].Left;
                                                copiedLinks[k].Top = sourceLinks[k].Height + sourceLinks[k].Top + node.Order;
                                            }
                                            ShapeArranger.GetInstance().SetShapeZOrder(copiedLinks[k], 0);
                                            lastLinkLine = copiedLinks[k];
                                        }
                                        // By default the copies go to the top-left corner of the
                                        // newest group.
                                        PointF target = new PointF(lastBounds.Left, lastBounds.Top);
                                        if (previousGroupKinds.Count > 0 && (node.Delay == 1 || node.Delay == 2))
                                        {
                                            // The bounds are computed on the first alternating
                                            // pass. After that they hold the bounds shifted in at
                                            // the end of the previous pass.
                                            if (previousBounds == RectangleF.Empty)
                                            {
                                                previousBounds = GeometryHelper.GetBoundsExcluding(previousGroupShapes, 1f, 1f, null);
                                            }
                                            if ((int)(node.Direction) == 0)
                                            {
                                                // For direction 0, X moves by StartOffset from the
                                                // newest group and Y returns to the earlier group's
                                                // top. Y drops by the newest group's height only
                                                // when EndOffset is non-zero. For example, an
                                                // earlier Y of 100, a height of 40 and an EndOffset
                                                // of 5 give 140.
                                                target = new PointF(target.X + (node.StartOffset == 0f ? 0f : node.StartOffset), previousBounds.Y + (node.EndOffset == 0f ? 0f : lastBounds.Height));
                                            }
                                            else
                                            {
                                                // For the other direction, X comes from the earlier
                                                // group plus StartOffset, and Y comes from the
                                                // newest group plus EndOffset.
                                                target = new PointF(previousBounds.X + (node.StartOffset == 0f ? 0f : node.StartOffset), target.Y + (node.EndOffset == 0f ? 0f : node.EndOffset));
                                            }
                                        }
                                        else
                                        {
                                            // Without alternation, the offsets are added only when
                                            // IsEnabled2 is false. Otherwise the target stays at
                                            // the newest group's corner.
                                            if (!node.IsEnabled2)
                                            {
                                                target = new PointF(target.X + (node.StartOffset == 0f ? 0f : node.StartOffset), target.Y + (node.EndOffset == 0f ? 0f : node.EndOffset));
                                            }
                                        }
                                        // Passes target and false to MoveShapesToCenter. Only the
                                        // non-line copies move, because link line copies were
                                        // positioned separately above.
                                        ShapeArranger.GetInstance().MoveShapesToCenter(copiedShapes, target, false);
                                        RectangleF copiedBounds = GeometryHelper.GetBoundsExcluding(copiedShapes, 1f, 1f, null);
                                        // Shifts the window forward so the next pass copies from
                                        // the group just pasted, or with Delay 1 or 2 from the one
                                        // before it. With groups A then B, the first pass copies A
                                        // into C and the second copies B into D.
                                        previousBounds = lastBounds;
                                        lastBounds = copiedBounds;
                                        previousGroupKinds = lastGroupKinds;
                                        previousGroupShapes = lastGroupShapes;
                                        lastGroupKinds = copiedKinds;
                                        lastGroupShapes = copiedShapes;
                                    }
                                    // Trailing links move only if at least one link line was
                                    // pasted. Each gets a follow index after all the new groups.
                                    if (lastLinkLine != null)
                                    {
                                        List<Shape> trailingLinks = new List<Shape>();
                                        using (List<ShapeNode>.Enumerator enumerator8 = nodes.GetEnumerator())
                                        {
                                            while (enumerator8.MoveNext())
                                            {
                                                ShapeNode trailing = enumerator8.Current;
                                                if (trailing.Follow.FollowKind == SyvoMex.HelperTool.FollowType.LinkLine && trailing.GroupIndex == 2)
                                                {
                                                    nextFollowIndex++;
                                                    PowerPointHelpers.SetShapeTag(trailing.TargetShape, StringTable.GetString2(76682), nextFollowIndex.ToString());
                                                    if ((int)(node.Direction) == 0)
                                                    {
                                                        trailing.TargetShape.Left = lastLinkLine.Width + lastLinkLine.Left + node.Order;
                                                        trailing.TargetShape.Top = lastLinkLine.Top;
                                                    }
                                                    else
                                                    {
                                                        trailing.TargetShape.Left = lastLinkLine.Left;
                                                        trailing.TargetShape.Top = lastLinkLine.Height + lastLinkLine.Top + node.Order;
                                                    }
                                                    trailingLinks.Add(trailing.TargetShape);
                                                }
                                            }
                                        }
                                        if (trailingLinks.Count > 0)
                                        {
                                            // The trailing links are passed to
                                            // ShapeAnimator.ReorderEffectsForShapes with -1 and
                                            // true.
                                            ShapeAnimator.GetInstance().ReorderEffectsForShapes(trailingLinks, -1, true);
                                        }
                                    }
                                    // The original nodes, trailing links included, are retagged
                                    // with the new count and disconnected as in the delete branch.
                                    // The copies are already in the result shapes.
                                    using (List<ShapeNode>.Enumerator enumerator9 = nodes.GetEnumerator())
                                    {
                                        while (enumerator9.MoveNext())
                                        {
                                            ShapeNode updated = enumerator9.Current;
                                            PowerPointHelpers.SetShapeTag(updated.TargetShape, StringTable.GetString2(76390), count.ToString());
                                            updated.SpeedFactor = count;
                                            try
                                            {
                                                if (updated.TargetShape.Connector == MsoTriState.msoTrue)
                                                {
                                                    try { updated.TargetShape.ConnectorFormat.BeginDisconnect(); } catch { }
                                                    updated.TargetShape.ConnectorFormat.EndDisconnect();
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            resultShapes.Add(updated.TargetShape);
                                        }
                                    }
                                }
                                // Centring runs after either branch, over everything collected in
                                // the result shapes.
                                if (node.Position == SyvoMex.HelperTool.TimeLineLTPos.Center)
                                {
                                    // The timeline shape is left out of the bounds so its own
                                    // length doesn't affect the block's size or middle.
                                    RectangleF bounds = GeometryHelper.GetBoundsExcluding(resultShapes, 1f, 1f, (lineFilter.lineShape != null ? new List<Shape>
									{
										lineFilter.lineShape.TargetShape
									} : null));
                                    PointF center = PointF.Empty;
                                    // Without a timeline, the block is centred on the slide along
                                    // the layout's direction and keeps its current middle across
                                    // it. Direction 0 uses half the slide width for X.
                                    if (lineFilter.lineShape == null)
                                    {
                                        SizeF slideSize = PowerPointHelpers.GetSlideSize();
                                        if ((int)(node.Direction) == 0)
                                        {
                                            center = new PointF(slideSize.Width / 2f, bounds.Top + bounds.Height / 2f);
                                        }
                                        else
                                        {
                                            center = new PointF(bounds.Left + bounds.Width / 2f, slideSize.Height / 2f);
                                        }
                                    }
                                    else
                                    {
                                        if ((int)(node.Direction) == 0)
                                        {
                                            // Along a horizontal timeline, the block is centred on
                                            // the line's middle.
                                            center = new PointF(lineFilter.lineShape.TargetShape.Width / 2f + lineFilter.lineShape.TargetShape.Left, bounds.Top + bounds.Height / 2f);
                                            // With a positive ExtraLength and AutoResize on, the
                                            // line is set to the block width plus ExtraLength and
                                            // recentred. For example, bounds of 600 and an
                                            // ExtraLength of 80 give a line of 680.
                                            if (lineFilter.lineShape.ExtraLength > 0 && lineFilter.lineShape.AutoResize)
                                            {
                                                lineFilter.lineShape.TargetShape.Width = bounds.Width + lineFilter.lineShape.ExtraLength;
                                                lineFilter.lineShape.TargetShape.Left = center.X - lineFilter.lineShape.TargetShape.Width / 2f;
                                            }
                                            else
                                            {
                                                // Otherwise the line only grows, and only when it is
                                                // shorter than the block. For example, a 400 line
                                                // and 500 bounds become 540, with Left at center.X
                                                // minus 270.
                                                if (bounds.Width > lineFilter.lineShape.TargetShape.Width && lineFilter.lineShape.AutoResize)
                                                {
                                                    lineFilter.lineShape.TargetShape.Width += bounds.Width - lineFilter.lineShape.TargetShape.Width + 40f;
                                                    lineFilter.lineShape.TargetShape.Left = center.X - lineFilter.lineShape.TargetShape.Width / 2f;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The vertical case uses the same two resize rules
                                            // applied to Height and Top.
                                            center = new PointF(bounds.Left + bounds.Width / 2f, lineFilter.lineShape.TargetShape.Height / 2f + lineFilter.lineShape.TargetShape.Top);
                                            if (lineFilter.lineShape.ExtraLength > 0 && lineFilter.lineShape.AutoResize)
                                            {
                                                lineFilter.lineShape.TargetShape.Height = bounds.Height + lineFilter.lineShape.ExtraLength;
                                                lineFilter.lineShape.TargetShape.Top = center.Y - lineFilter.lineShape.TargetShape.Height / 2f;
                                            }
                                            else
                                            {
                                                if (bounds.Height > lineFilter.lineShape.TargetShape.Height && lineFilter.lineShape.AutoResize)
                                                {
                                                    lineFilter.lineShape.TargetShape.Height += bounds.Height - lineFilter.lineShape.TargetShape.Height + 40f;
                                                    lineFilter.lineShape.TargetShape.Top = center.Y - lineFilter.lineShape.TargetShape.Height / 2f;
                                                }
                                            }
                                        }
                                        // The line is taken out so the block move below leaves it
                                        // in place. It is added back afterwards so it still
                                        // receives the id list tag.
                                        int lineIndex = resultShapes.FindIndex(new Predicate<Shape>(lineFilter.MatchesLineShape));
                                        if (lineIndex != -1)
                                        {
                                            resultShapes.RemoveAt(lineIndex);
                                        }
                                    }
                                    // Moves the block to the computed center, passing true as the
                                    // third argument.
                                    ShapeArranger.GetInstance().MoveShapesToCenter(resultShapes, center, true);
                                    if (lineFilter.lineShape != null)
                                    {
                                        resultShapes.Add(lineFilter.lineShape.TargetShape);
                                    }
                                }
                                // Rejoins the edited ids with a separator taken from the string
                                // table. An empty list yields an empty string.
                                string text = "";
                                foreach (string shapeId in shapeIds)
                                {
                                    if (text == "")
                                    {
                                        text = shapeId;
                                    }
                                    else
                                    {
                                        text = text + StringTable.GetString2(60816) + shapeId;
                                    }
                                }
                                // The context is marked as not dirty and given the rebuilt id
                                // list.
                                context.IsDirty = false;
                                context.ShapeIdList = text;
                                // Every shape linked from the context gets the rebuilt id list
                                // under the string table key, so all members agree on the new
                                // membership.
                                using (List<ShapeEntry>.Enumerator enumerator13 = context.Entries.GetEnumerator())
                                {
                                    while (enumerator13.MoveNext())
                                    {
                                        ShapeEntry linked = enumerator13.Current;
                                        PowerPointHelpers.SetShapeTag(linked.PowerPointShape, StringTable.GetString2(75816), text);
                                    }
                                }
                                // Result shapes, including pasted copies and a re-added timeline,
                                // get the same id list tag.
                                foreach (Shape result in resultShapes)
                                {
                                    PowerPointHelpers.SetShapeTag(result, StringTable.GetString2(75816), text);
                                }
                                return SyvoMex.HRESULT.S_OK;
                            }
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }
            // Reached when no edit ran or a SystemException was swallowed. Both cases report S_OK.
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
