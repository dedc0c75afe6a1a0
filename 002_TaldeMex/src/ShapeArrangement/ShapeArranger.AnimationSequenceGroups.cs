/*
 * Defines the plain data holders used by AnimationSequenceData, plus the lookups and the selection
 * logic that run over its shape lists. The holders only store their constructor arguments in
 * public fields. The lookup methods search the Groups, ChildGroups, Groups2 and ReverseLinks
 * lists, comparing Shape references with ==. SelectGroupedShapes drives the rest: for each shape
 * in a ShapeRange it takes the first category that shape matches and gathers the related shapes
 * from those lookups into one list. It then makes that list the current PowerPoint selection. The
 * lists are filled outside these methods, so the lookups only report what has already been
 * recorded.
 */
using System.Collections.Generic;

namespace ShapeArrangement
{
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    internal partial class ShapeArranger
    {
        private partial class AnimationSequenceData
        {
            /// <summary>
            /// グループ単位の処理用の情報
            /// </summary>
            public class ShapeConnection
            {
                /// <summary>
                /// 固定壁用のShape
                /// </summary>
                public PowerPoint.Shape Container;

                /// <summary>
                /// 移動体用のShape
                /// </summary>
                public PowerPoint.Shape Connector;

                /// <summary>
                /// グループ化されたShape
                /// </summary>
                public PowerPoint.Shape Target;

                /// <summary>
                /// 固定壁ShapeのID
                /// </summary>
                public long TargetId;

                /// <summary>
                /// 移動体ShapeのID
                /// </summary>
                public long ContainerId;

                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="container">固定壁用Shape</param>
                /// <param name="connector">移動体用Shape</param>
                /// <param name="target">グループ化されたShape</param>
                public ShapeConnection(PowerPoint.Shape container, PowerPoint.Shape connector, PowerPoint.Shape target)
                {
                    // Only the three shapes are copied; TargetId and ContainerId are not set here
                    // and keep their default of 0 until assigned elsewhere.
                    Container = container;
                    Connector = connector;
                    Target = target;
                }
            }

            /// <summary>
            /// Bundles two shapes with an integer index; the constructor copies its arguments
            /// unchanged.
            /// </summary>
            public class IndexedShapePair
            {
                public PowerPoint.Shape First;

                public PowerPoint.Shape Second;

                public int Index;

                /// <summary>
                /// コンストラクタ
                /// </summary>
                public IndexedShapePair(PowerPoint.Shape first, PowerPoint.Shape second, int index)
                {
                    First = first;
                    Second = second;
                    Index = index;
                }
            }

            /// <summary>
            /// アニメーションデータの情報
            /// </summary>
            public class ParameterSet
            {
                /// <summary>
                /// 移動体のShape.
                /// </summary>
                public PowerPoint.Shape Shape;

                /// <summary>
                /// アニメーションデータ
                /// </summary>
                public List<System.Drawing.PointF> Points;

                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="shape">移動体のShape</param>
                /// <param name="points">アニメーションデータ</param>
                public ParameterSet(PowerPoint.Shape shape, List<System.Drawing.PointF> points)
                {
                    // The list is stored by reference, so later changes to the caller's list show
                    // through Points.
                    Shape = shape;
                    Points = points;
                }
            }

            /// <summary>
            /// グループ情報
            /// </summary>
            public class ShapeGroup
            {
                /// <summary>
                /// グループ化前の元の図形
                /// </summary>
                public PowerPoint.Shape Leader;

                /// <summary>
                /// グループ化された図形
                /// </summary>
                public List<PowerPoint.Shape> Members;

                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="leader">グループ前の図形</param>
                /// <param name="members">グループ化された図形(単価の場合がある)</param>
                public ShapeGroup(PowerPoint.Shape leader, List<PowerPoint.Shape> members)
                {
                    // Members is kept as the caller's list rather than a copy, and
                    // GetSubGroupMembers hands this same list back out.
                    Leader = leader;
                    Members = members;
                }
            }

            /// <summary>
            /// 図形が固定壁が単一のグループ化した図形かどうか
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>単一図形のグループ化されたものかどうか</returns>
            public bool HasLeaderGroup(PowerPoint.Shape shape)
            {
                // The Count check only skips the search on an empty list; FindIndex would return
                // -1 there anyway, so the result is the same. Matching is by reference on Leader,
                // and only the Groups list is consulted.
                return Groups.Count > 0 && (Groups.FindIndex(s => s.Leader == shape) != -1);
            }

            /// <summary>
            /// 図形が固定壁が単一ではないグループ化した図形かどうか
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>固定壁が単一ではないグループ化された図形かどうか</returns>
            public bool IsChildGroupShape(PowerPoint.Shape shape)
            {
                // Same test as HasLeaderGroup but against ChildGroups. If a shape leads a group in
                // both lists, SelectGroupedShapes takes the ChildGroups branch because it checks
                // that one first.
                return ChildGroups.Count > 0 && (ChildGroups.FindIndex(s => s.Leader == shape) != -1);
            }

            /// <summary>
            /// グループ元になる図形リストを取得
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>グループ元に図形リスト</returns>
            public List<PowerPoint.Shape> GetChildMembers(PowerPoint.Shape shape)
            {
                // Find returns the first group whose Leader is this shape, or null when none
                // matches.
                var group = ChildGroups.Find(s => s.Leader == shape);
                if (group != null)
                {
                    if (group.Members.Count > 0)
                    {
                        return group.Members;
                    }
                }
                // Null covers both cases, no matching group and a matching group with an empty
                // Members list, so a caller cannot tell them apart and must handle null.
                return null;
            }

            /// <summary>
            /// グループの元図形を取得
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>グループ元の図形(固定壁単一)</returns>
            public PowerPoint.Shape GetLeaderOf(PowerPoint.Shape shape)
            {
                // Groups are matched by Leader, and the first member of the matching group is
                // returned. A group with an empty Members list yields null.
                var group = Groups.Find(s => s.Leader == shape);
                // Only Members[0] is used; any further members of that group are ignored by this
                // lookup.
                if (group != null)
                {
                    if (group.Members.Count > 0)
                    {
                        return group.Members[0];
                    }
                }
                return null;
            }

            /// <summary>
            /// 図形が移動体ShapeのグループShapeかどうか
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>移動体ShapeのグループShapeかどうか</returns>
            public bool IsLinkedShape(PowerPoint.Shape shape)
            {
                // Matches on each entry's Target field rather than on a Leader.
                return ReverseLinks.Count > 0 && (ReverseLinks.FindIndex(s => s.Target == shape) != -1);
            }

            /// <summary>
            /// 図形がグループ化されたShapeかどうか(単一固定壁グループ)
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>グループ化されたShapeかどうか</returns>
            public bool HasSubGroup(PowerPoint.Shape shape)
            {
                // Searches Groups2, which is a separate list from Groups, so a shape found by
                // HasLeaderGroup is not necessarily found here.
                return Groups2.Count > 0 && (Groups2.FindIndex(s => s.Leader == shape) != -1);
            }

            /// <summary>
            /// グループ図形の元になる図形を取得
            /// </summary>
            /// <param name="shape">図形</param>
            /// <returns>グループ元の図形</returns>
            public List<PowerPoint.Shape> GetSubGroupMembers(PowerPoint.Shape shape)
            {
                // The list is searched twice, once to test and once to fetch, with the same
                // predicate, so the Find below cannot return null.
                if (Groups2.FindIndex(s => s.Leader == shape) != -1)
                {
                    // The group's own Members list is returned, not a copy, so a caller that adds
                    // to it changes the stored group.
                    return Groups2.Find(s => s.Leader == shape).Members;
                }
                else
                {
                    // A fresh empty list on no match lets callers loop over the result without a
                    // null check, unlike GetChildMembers.
                    return new List<PowerPoint.Shape>();
                }
            }

            /// <summary>
            /// 移動体のShapeを取得
            /// </summary>
            /// <param name="shape">グループ化Shape</param>
            /// <returns>移動体のShape</returns>
            public PowerPoint.Shape GetLinkedSource(PowerPoint.Shape shape)
            {
                // Precondition: a ReverseLinks entry with this Target must exist.
                // SelectGroupedShapes ensures this by calling IsLinkedShape first; otherwise Find
                // returns null and reading Container throws NullReferenceException. With several
                // matches, the first entry's Container is used.
                return ReverseLinks.Find(s => s.Target == shape).Container;
            }

            /// <summary>
            /// 図形の前後移動
            /// </summary>
            /// <param name="shapes">図形群</param>
            public void SelectGroupedShapes(PowerPoint.ShapeRange shapes)
            {
                //---------------------------------
                // 移動体が単一図形でグループ化したShapeの場合は、
                // 最後尾にするのではなく、そのShapeを選択するようにする
                //---------------------------------
                var ids = new List<long>();

                // 選択Shapeの元図形を選択する
                var sels = new List<PowerPoint.Shape>();

                // The empty catch swallows every exception inside, so a failure part-way ends the
                // method silently and leaves whatever Select calls had already run.
                try
                {
                    // Each shape falls into the first category it matches. Connected shapes
                    // contribute only an ID for a later pass, connector ends or starts add
                    // themselves, and all other shapes are resolved through the group lookups
                    // below.
                    foreach (PowerPoint.Shape item in shapes)
                    {
                        // Only the first EffectEntries entry whose Target is this shape is used.
                        // Its TargetId is recorded once, and the break stops the scan whether or
                        // not the ID was already present.
                        if (IsConnectedShape(item))
                        {
                            foreach (var entry in EffectEntries)
                            {
                                if (entry.Target == item)
                                {
                                    // 単独図形でグループ化したShape
                                    if (ids.IndexOf(entry.TargetId) != -1)
                                        break;
                                    ids.Add(entry.TargetId);
                                    break;
                                }
                            }
                        }
                        else if (IsConnectorEnd(item) || IsConnectorStart(item))
                        {
                            // 固定壁に動作なし
                            sels.Add(item);
                        }
                        else
                        {
                            // 単独グループの場合
                            if (IsTaggedShape(item))
                            {
                                // The tagged shape itself is not added; only the shapes
                                // GetLabelsFor returns for it are added, each once.
                                var list = GetLabelsFor(item);
                                foreach (var member in list)
                                {
                                    // The duplicate test goes through the shared ShapeArranger
                                    // instance. A member already in sels from an earlier item is
                                    // skipped, so the list keeps first-seen order.
                                    if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                        sels.Add(member);
                                }
                            }
                            else if (HasLabelBinding(item))
                            {
                                // A bound shape is first mapped to its label target; when that
                                // returns null, the item contributes nothing.
                                var target = FindLabelTarget(item);
                                if (target != null)
                                {
                                    var list = GetLabelsFor(target);
                                    foreach (var member in list)
                                    {
                                        if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                            sels.Add(member);
                                    }
                                }
                            }
                            else if (IsPrimaryPathShape(item))
                            {
                                // ベクトルの軸は単体
                                var list = GetPrimaryPathShapes(item);
                                // Same de-duplicated append as the label branches, fed by the
                                // primary path lookup.
                                foreach (var member in list)
                                {
                                    if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                        sels.Add(member);
                                }
                            }
                            else if (IsSecondaryPathShape(item))
                            {
                                // アニメーションパスの軸は単体
                                var list = GetSecondaryPathShapes(item);
                                foreach (var member in list)
                                {
                                    if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                        sels.Add(member);
                                }
                            }
                            else if (IsChildGroupShape(item))
                            {
                                // グループの元図形
                                var list = GetChildMembers(item);
                                // Members come from the first ChildGroups entry led by this item.
                                foreach (var member in list)
                                {
                                    if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                        sels.Add(member);
                                }
                            }
                            else if (HasLeaderGroup(item))
                            {
                                // 単一グループの元図形
                                var target = GetLeaderOf(item);
                                // Only the first member of the leader's group is added, and it is
                                // appended without the IndexOfShapeInList check the other branches
                                // use.
                                if (target != null)
                                    sels.Add(target);
                            }
                            else if (HasSubGroup(item))
                            {
                                // グループの元図形
                                var list = GetSubGroupMembers(item);
                                foreach (var member in list)
                                {
                                    if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                        sels.Add(member);
                                }
                            }
                            else if (IsLinkedShape(item))
                            {
                                // 移動体単一のグループ化
                                var list = GetSubGroupMembers(GetLinkedSource(item));
                                // The item is first mapped to its ReverseLinks Container, and that
                                // Container's Groups2 members are added. If the Container leads no
                                // Groups2 entry, the list is empty and nothing is added.
                                foreach (var member in list)
                                {
                                    if (ShapeArranger.GetInstance().IndexOfShapeInList(sels, member, false) == -1)
                                        sels.Add(member);
                                }
                            }
                        }
                    }
                    // Second pass over EffectEntries: every entry whose TargetId was recorded
                    // contributes its Target, so entries sharing one ID all end up in the list.
                    // They are placed after all shapes gathered above and appended without a
                    // duplicate check.
                    foreach (var entry in EffectEntries)
                    {
                        if (ids.IndexOf(entry.TargetId) != -1)
                            sels.Add(entry.Target);
                    }

                    //--------------------------
                    // スライドジャンプ対策
                    // 移動する項目の中から、名前が取得できる有効な図形をマスタにする
                    //--------------------------
                    int master_index = 0;
                    {
                        // Finds the first shape with a non-empty Name to serve as the master.
                        // master_index ends equal to sels.Count when no name is non-empty,
                        // including when sels is empty, and then nothing is selected.
                        for (int i = 0; i < sels.Count; i++)
                        {
                            string title = sels[i].Name;
                            if (title != "")
                            {
                                master_index = i;
                                break;
                            }
                            // The increment keeps master_index equal to i + 1 after each unnamed
                            // shape. For example, names empty, empty, B give 1, then 2, then a
                            // break at index 2.
                            master_index++;
                        }

                        // マスターを示すShapeを追加
                        if (master_index < sels.Count)
                        {
                            // Select with msoTrue replaces the current selection, so the master
                            // starts a new selection; shapes before master_index, which have empty
                            // names, are left out.
                            sels[master_index].Select(Office.MsoTriState.msoTrue);
                            // 残りの図形を追加で選択
                            for (int i = master_index + 1; i < sels.Count; i++)
                            {
                                // msoFalse adds each later shape to the selection instead of
                                // replacing it, so the master stays selected.
                                sels[i].Select(Office.MsoTriState.msoFalse);
                            }
                        }
                    }
                }
                catch { }
            }
        }
    }
}
