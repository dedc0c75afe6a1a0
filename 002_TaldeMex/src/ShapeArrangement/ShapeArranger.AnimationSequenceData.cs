/*
 * Builds and queries an in-memory index of the relationships that a slide's shapes record in their
 * tags. RebuildIndex empties every list and walks the shapes of the first selected slide. Each
 * recognised tag value is split on commas, or on a pipe and then commas, and parsed into id lists,
 * shape connections, label pairs, point-bearing parameter sets or shape groups. The query methods
 * answer only from those lists and never reread tags, so their answers reflect the slide as it was
 * at the last RebuildIndex call. The constructor is private, so other code reaches the index
 * through GetSharedInstance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        private partial class AnimationSequenceData
        {
            /// <summary>
            /// Every list starts empty, so the query methods can run before the first rebuild and
            /// simply find nothing.
            /// </summary>
            private AnimationSequenceData()
            {
                EffectEntries = new List<ShapeConnection>();
                ConnectorStartIds = new List<long>();
                ConnectorEndIds = new List<long>();
                ConnectedShapeIds = new List<long>();
                LabelPairs = new List<IndexedShapePair>();
                TaggedShapeIds = new List<long>();
                EntranceParameters = new List<ParameterSet>();
                ExitParameters = new List<ParameterSet>();
                Groups = new List<ShapeGroup>();
                ChildGroups = new List<ShapeGroup>();
                ReverseLinks = new List<ShapeConnection>();
                Groups2 = new List<ShapeGroup>();
            }
            /// <summary>
            /// Hands out the stored Instance; with the constructor private, this is the way in for
            /// other code.
            /// </summary>
            public static AnimationSequenceData GetSharedInstance()
            {
                return Instance;
            }
            /// <summary>
            /// Repopulates every list from the tags on the selected slide's shapes. The whole body
            /// sits inside one catch-all. An exception that no section's own try catches ends the
            /// rebuild and leaves the lists holding only the shapes handled so far. Examples are a
            /// non-numeric id in the first two tag kinds, or a flag field that Convert.ToBoolean
            /// cannot parse, since every flag is read outside its section's try.
            /// </summary>
            public void RebuildIndex()
            {
                try
                {
                    // Every list is cleared so that each rebuild starts from an empty index, and
                    // the id lists skip duplicates through FindIndex before adding.
                    EffectEntries.Clear();
                    LabelPairs.Clear();
                    EntranceParameters.Clear();
                    ExitParameters.Clear();
                    ConnectorStartIds.Clear();
                    ConnectorEndIds.Clear();
                    ConnectedShapeIds.Clear();
                    TaggedShapeIds.Clear();
                    Groups.Clear();
                    ChildGroups.Clear();
                    ReverseLinks.Clear();
                    Groups2.Clear();
                    // Only element [1] of the selection is indexed, so shapes on any other
                    // selected slide are not seen.
                    Slide slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
                    foreach (Shape shape in slide.Shapes)
                    {
                        // The holder wraps the current shape so that its MatchesShapeId can serve
                        // as the predicate when ConnectedShapeIds is checked for a repeat.
                        ShapeHolder holder = new ShapeHolder();
                        holder.shape = shape;
                        // Connector tag. The value holds two pipe-separated halves, each a comma
                        // list, and either half with fewer than two entries skips the shape
                        // silently. For "4,7|12,9", the shapes with ids 4 and 7 form a
                        // ShapeConnection together with the current shape, TargetId becomes 12 and
                        // ContainerId becomes 9.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(60988)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(60988)).Split(new char[1] { '|' });
                            if (tagParts.Length >= 2)
                            {
                                string[] shapeIds = tagParts[0].Split(new char[1] { ',' });
                                if (shapeIds.Length >= 2)
                                {
                                    string[] connectionIds = tagParts[1].Split(new char[1] { ',' });
                                    if (connectionIds.Length >= 2)
                                    {
                                        ConnectorRecord record = new ConnectorRecord();
                                        record.ShapeFilter = holder;
                                        ShapeConnection connection = new ShapeConnection(PowerPointTools2.PowerPointHelpers.FindShapeById(slide, shapeIds[0], true), PowerPointTools2.PowerPointHelpers.FindShapeById(slide, shapeIds[1], true), holder.shape);
                                        // Convert.ToInt64 throws on a non-numeric id. This section
                                        // has no try of its own, so that ends the whole rebuild,
                                        // and the connection built just above is never added.
                                        record.FirstId = Convert.ToInt64(shapeIds[0]);
                                        record.SecondId = Convert.ToInt64(shapeIds[1]);
                                        if (ConnectorStartIds.FindIndex(new Predicate<long>(record.MatchesFirstId)) == -1)
                                            ConnectorStartIds.Add(record.FirstId);
                                        if (ConnectorEndIds.FindIndex(new Predicate<long>(record.MatchesSecondId)) == -1)
                                            ConnectorEndIds.Add(record.SecondId);
                                        if (ConnectedShapeIds.FindIndex(new Predicate<long>(holder.MatchesShapeId)) == -1)
                                            ConnectedShapeIds.Add(holder.shape.Id);
                                        // The order is crossed: the second entry of the second
                                        // half becomes ContainerId and the first becomes TargetId.
                                        connection.ContainerId = Convert.ToInt64(connectionIds[1]);
                                        connection.TargetId = Convert.ToInt64(connectionIds[0]);
                                        EffectEntries.Add(connection);
                                    }
                                }
                            }
                        }

                        // Label tag "groupId,number". The shape found by the first id becomes the
                        // pair's first member, the current shape its second, and the second number
                        // is stored with them. For "5,2" the pair links shape 5 to the current
                        // shape with 2.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(61500)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(61500)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 2)
                            {
                                NumberedTagRecord tagRecord = new NumberedTagRecord();
                                tagRecord.ShapeFilter = holder;
                                IndexedShapePair pair = new IndexedShapePair(PowerPointTools2.PowerPointHelpers.FindShapeById(slide, tagParts[0], true), holder.shape, Convert.ToInt32(tagParts[1]));
                                tagRecord.GroupId = Convert.ToInt32(tagParts[0]);
                                // Group ids are kept distinct so that IsTaggedShape stays a plain
                                // membership test. Every pair is still added to LabelPairs, even
                                // when its group id repeats.
                                if (TaggedShapeIds.FindIndex(new Predicate<long>(tagRecord.MatchesGroupId)) == -1)
                                    TaggedShapeIds.Add(tagRecord.GroupId);
                                LabelPairs.Add(pair);
                            }
                        }

                        // Entrance tag "flag,x,y". Only a flag of true records an entry, and that
                        // entry holds a single point. If a coordinate does not parse as a float,
                        // the empty catch drops this shape's entry alone.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(61672)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(61672)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 3 && Convert.ToBoolean(tagParts[0]))
                            {
                                try
                                {
                                    List<PointF> points = new List<PointF> { new PointF(Convert.ToSingle(tagParts[1]), Convert.ToSingle(tagParts[2])) };
                                    EntranceParameters.Add(new ParameterSet(holder.shape, points));
                                }
                                catch
                                {

                                }

                            }
                        }

                        // Exit tag "flag,x1,y1,x2,y2" records two points. For example,
                        // "true,10,20,30,40" gives (10,20) and (30,40), and the path queries below
                        // compare these against the entrance points.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(61598)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(61598)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 5 && Convert.ToBoolean(tagParts[0]))
                            {
                                try
                                {
                                    List<PointF> points = new List<PointF> { new PointF(Convert.ToSingle(tagParts[1]), Convert.ToSingle(tagParts[2])), new PointF(Convert.ToSingle(tagParts[3]), Convert.ToSingle(tagParts[4])) };
                                    ExitParameters.Add(new ParameterSet(holder.shape, points));
                                }
                                catch
                                {

                                }

                            }
                        }

                        // The Groups entry pairs the current shape with the one shape whose id is
                        // in the second field. If no shape has that id, nothing is added.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(65130)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(65130)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 2 && Convert.ToBoolean(tagParts[0]))
                            {
                                try
                                {
                                    Shape shape2 = PowerPointTools2.PowerPointHelpers.FindShapeById(slide, tagParts[1], true);
                                    if (shape2 != null)
                                    {
                                        Groups.Add(new ShapeGroup(holder.shape, new List<Shape> { shape2 }));
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(65154)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(65130)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 2 && Convert.ToBoolean(tagParts[0]))
                            {
                                try
                                {
                                    List<Shape> groupMembers = new List<Shape>();
                                    bool showErrors = true;
                                    // Every field after the flag is read as a member id. After the
                                    // first id that finds no shape, showErrors turns false, so
                                    // later lookups pass false instead of true. Ids that find
                                    // nothing are left out, so the group may be shorter than the
                                    // id list or even empty.
                                    for (int i = 1; i < tagParts.Length; i++)
                                    {
                                        Shape memberShape = PowerPointTools2.PowerPointHelpers.FindShapeById(slide, tagParts[i], showErrors);
                                        if (memberShape != null)
                                        {
                                            groupMembers.Add(memberShape);
                                        }
                                        else
                                        {
                                            showErrors = false;
                                        }
                                    }
                                    ChildGroups.Add(new ShapeGroup(holder.shape, groupMembers));
                                }
                                catch
                                {
                                }
                            }
                        }

                        // Follower tag "flag,leaderId,...". It needs at least three fields, yet
                        // only the first two are read. Each follower is grouped under its leader
                        // in Groups2. The first follower of a leader creates the group, later
                        // followers join it, and IndexOfShapeInList keeps a shape from being
                        // listed twice.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(23322)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(23322)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 3 && Convert.ToBoolean(tagParts[0]))
                            {
                                try
                                {
                                    GroupRecord groupRecord = new GroupRecord();
                                    groupRecord.IdFilter = holder;
                                    groupRecord.Leader = PowerPointTools2.PowerPointHelpers.FindShapeById(slide, tagParts[1], true);
                                    if (groupRecord.Leader != null)
                                    {
                                        // ReverseLinks only gets entries whose leader was found,
                                        // and their second slot is always null.
                                        ReverseLinks.Add(new ShapeConnection(groupRecord.Leader, null, holder.shape));
                                    }
                                    if (Groups2.Find(new Predicate<ShapeGroup>(groupRecord.MatchesLeader)) == null)
                                        Groups2.Add(new ShapeGroup(groupRecord.Leader, new List<Shape>()));
                                    ShapeGroup group = Groups2.Find(new Predicate<ShapeGroup>(groupRecord.MatchesLeaderAlias));
                                    if (group != null && ShapeArranger.GetInstance().IndexOfShapeInList(group.Members, holder.shape, false) == -1)
                                    {
                                        group.Members.Add(holder.shape);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        // Uses the same member-list handling as the section before the follower
                        // tag, and also appends to ChildGroups.
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(holder.shape, Resources3.StringTable.GetString2(61732)))
                        {
                            string[] tagParts = PowerPointTools2.PowerPointHelpers.GetShapeTagValue(holder.shape, Resources3.StringTable.GetString2(23322)).Split(new char[1] { ',' });
                            if (tagParts.Length >= 2 && Convert.ToBoolean(tagParts[0]))
                            {
                                try
                                {
                                    List<Shape> groupMembers = new List<Shape>();
                                    bool showErrors = true;
                                    for (int i = 1; i < tagParts.Length; i++)
                                    {
                                        Shape memberShape = PowerPointTools2.PowerPointHelpers.FindShapeById(slide, tagParts[i], showErrors);
                                        if (memberShape != null)
                                        {
                                            groupMembers.Add(memberShape);
                                        }
                                        else
                                        {
                                            showErrors = false;
                                        }
                                    }
                                    ChildGroups.Add(new ShapeGroup(holder.shape, groupMembers));
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// True when ConnectorStartIds holds an id that the filter's MatchesId accepts for this
            /// shape. The Count test returns false on an empty index before any predicate is built
            /// into a search.
            /// </summary>
            public bool IsConnectorStart(Shape shape)
            {
                ConnectorStartFilter filter = new ConnectorStartFilter();
                filter.shape = shape;
                return ConnectorStartIds.Count > 0 && ConnectorStartIds.FindIndex(new Predicate<long>(filter.MatchesId)) != -1;
            }

            /// <summary>
            /// Works like IsConnectorStart, but checks the second ids recorded by connector tags.
            /// </summary>
            public bool IsConnectorEnd(Shape shape)
            {
                ConnectorEndFilter filter = new ConnectorEndFilter();
                filter.shape = shape;
                return ConnectorEndIds.Count > 0 && ConnectorEndIds.FindIndex(new Predicate<long>(filter.MatchesId)) != -1;
            }

            /// <summary>
            /// Checks the ids of the shapes that carry a connector tag themselves, not the ids
            /// named inside the tag.
            /// </summary>
            public bool IsConnectedShape(Shape shape)
            {
                ConnectedShapeFilter filter = new ConnectedShapeFilter();
                filter.shape = shape;
                return ConnectedShapeIds.Count > 0 && ConnectedShapeIds.FindIndex(new Predicate<long>(filter.MatchesId)) != -1;
            }

            /// <summary>
            /// Collects the Target of each connection linked to the shape. A shape found among the
            /// start ids is matched on Container. Otherwise, if it is among the end ids, it is
            /// matched on Connector. A shape in both lists only takes the first branch, and a shape
            /// in neither gets an empty list.
            /// </summary>
            public List<Shape> GetConnectors(Shape shape)
            {
                List<Shape> connectors = new List<Shape>();
                try
                {
                    if (IsConnectorStart(shape))
                    {
                        foreach (ShapeConnection connection in EffectEntries)
                        {
                            if (connection.Container == shape)
                            {
                                connectors.Add(connection.Target);
                            }
                        }
                    }
                    else if (IsConnectorEnd(shape))
                    {
                        foreach (ShapeConnection connection in EffectEntries)
                        {
                            if (connection.Connector == shape)
                            {
                                connectors.Add(connection.Target);
                            }
                        }
                    }
                }
                catch
                {
                }
                return connectors;
            }

            /// <summary>
            /// Returns the Container of the first connection, in slide order, whose Target is this
            /// shape, or null if none has it.
            /// </summary>
            public Shape FindConnectorStartShape(Shape shape)
            {
                try
                {
                    foreach (ShapeConnection entry in EffectEntries)
                    {
                        if (entry.Target == shape)
                        {
                            return entry.Container;
                        }
                    }
                }
                catch
                {
                }
                return null;
            }

            /// <summary>
            /// Same search as FindConnectorStartShape, but returns the Connector. It has no try, so
            /// an exception while iterating reaches the caller.
            /// </summary>
            public Shape FindConnectorShape(Shape shape)
            {
                foreach (ShapeConnection entry in EffectEntries)
                {
                    if (entry.Target == shape)
                    {
                        return entry.Connector;
                    }
                }
                return null;
            }

            /// <summary>
            /// The ids checked here are the group ids taken from the first field of label tags. A
            /// shape therefore counts as tagged when other shapes name it, not when it carries the
            /// tag itself.
            /// </summary>
            public bool IsTaggedShape(Shape shape)
            {
                ShapeIdLocator filter = new ShapeIdLocator();
                filter.shape = shape;
                return TaggedShapeIds.Count > 0 && TaggedShapeIds.FindIndex(new Predicate<long>(filter.MatchesId)) != -1;
            }

            /// <summary>
            /// True when some label pair is accepted by the filter's MatchesIndexedShape for this
            /// shape. An empty LabelPairs returns false at once.
            /// </summary>
            public bool HasLabelBinding(Shape shape)
            {
                IndexedShapeFilter filter = new IndexedShapeFilter();
                filter.shape = shape;
                return LabelPairs.Count > 0 && LabelPairs.FindIndex(new Predicate<IndexedShapePair>(filter.MatchesIndexedShape)) != -1;
            }

            /// <summary>
            /// Looks up from a labelled shape back to the shape it names. It returns the first
            /// pair's First where Second is this shape, or null.
            /// </summary>
            public Shape FindLabelTarget(Shape shape)
            {
                foreach (IndexedShapePair trigger in LabelPairs)
                {
                    if (trigger.Second == shape)
                    {
                        return trigger.First;
                    }
                }
                return null;
            }

            /// <summary>
            /// The opposite direction from FindLabelTarget: every Second whose First is this shape,
            /// in slide order. IsTaggedShape gates the scan, so a shape whose id was never recorded
            /// as a group id gets an empty list even if a pair points at it.
            /// </summary>
            public List<Shape> GetLabelsFor(Shape shape)
            {
                List<Shape> labels = new List<Shape>();
                try
                {
                    if (IsTaggedShape(shape))
                    {
                        foreach (IndexedShapePair trigger in LabelPairs)
                        {
                            if (trigger.First == shape)
                            {
                                labels.Add(trigger.Second);
                            }
                        }
                    }
                }
                catch
                {
                }
                return labels;
            }

            /// <summary>
            /// True when the shape carries an entrance entry, that is, a parsed entrance tag with a
            /// true flag.
            /// </summary>
            public bool IsPrimaryPathShape(Shape shape)
            {
                OutlineShapeFilter filter = new OutlineShapeFilter();
                filter.shape = shape;
                return EntranceParameters.Count > 0 && EntranceParameters.FindIndex(new Predicate<ParameterSet>(filter.MatchesOutlineShape)) != -1;
            }

            /// <summary>
            /// Works like IsPrimaryPathShape, but checks exit entries, which come from exit tags.
            /// </summary>
            public bool IsSecondaryPathShape(Shape shape)
            {
                OutlineShapeChecker filter = new OutlineShapeChecker();
                filter.shape = shape;
                return ExitParameters.Count > 0 && ExitParameters.FindIndex(new Predicate<ParameterSet>(filter.MatchesOutlineShapeAlt)) != -1;
            }

            /// <summary>
            /// Returns the shape of every entrance entry in the order they were indexed, whatever
            /// shape is passed.
            /// </summary>
            public List<Shape> GetPrimaryPathShapes(Shape shape)
            {
                List<Shape> pathShapes = new List<Shape>();
                foreach (ParameterSet parameterSet in EntranceParameters)
                {
                    pathShapes.Add(parameterSet.Shape);
                }
                return pathShapes;
            }

            /// <summary>
            /// Finds the first exit entry for this shape and returns every entrance shape whose
            /// single point equals either of its two points. PointF equality is exact, so (30,40)
            /// matches (30,40) but not (30.0001,40). The break stops the scan after that first
            /// entry, and a shape without an exit entry gets an empty list.
            /// </summary>
            public List<Shape> GetConnectedPrimaryPaths(Shape shape)
            {
                List<Shape> connectedPaths = new List<Shape>();
                foreach (ParameterSet parameterSet in ExitParameters)
                {
                    if (parameterSet.Shape == shape)
                    {
                        List<PointF> points = parameterSet.Points;
                        foreach (ParameterSet parameterSet2 in EntranceParameters)
                        {
                            if (points.IndexOf(parameterSet2.Points[0]) != -1)
                            {
                                connectedPaths.Add(parameterSet2.Shape);
                            }
                        }
                        break;
                    }
                }
                return connectedPaths;
            }

            /// <summary>
            /// Returns the shape of every exit entry in the order they were indexed, whatever shape
            /// is passed.
            /// </summary>
            public List<Shape> GetSecondaryPathShapes(Shape shape)
            {
                List<Shape> pathShapes = new List<Shape>();
                foreach (ParameterSet parameterSet in ExitParameters)
                {
                    pathShapes.Add(parameterSet.Shape);
                }
                return pathShapes;
            }

            /// <summary>
            /// The reverse of GetConnectedPrimaryPaths. It takes the first entrance entry for this
            /// shape and returns every exit shape whose point pair contains that entry's point.
            /// With entrance point (10,20), an exit entry holding (10,20) and (30,40) is returned.
            /// </summary>
            public List<Shape> GetConnectedSecondaryPaths(Shape shape)
            {
                List<Shape> connectedPaths = new List<Shape>();
                foreach (ParameterSet parameterSet in EntranceParameters)
                {
                    if (parameterSet.Shape == shape)
                    {
                        PointF firstPoint = parameterSet.Points[0];
                        foreach (ParameterSet parameterSet2 in ExitParameters)
                        {
                            if (parameterSet2.Points.IndexOf(firstPoint) != -1)
                            {
                                connectedPaths.Add(parameterSet2.Shape);
                            }
                        }
                        break;
                    }
                }
                return connectedPaths;
            }
        }
    }
}
