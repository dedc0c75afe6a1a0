/*
 * Recolors shapes on a slide with random colors, and rebuilds a grouped ring of shapes when the
 * requested item count differs from what the group holds. ApplyRandomColors first calls
 * ApplyColorMode once for the whole slide with mode 3 and no shape. It then walks the
 * '|'-separated shape ids from the SlideContext and applies modes 0, 1 and 2 to each resolved
 * shape, or to each child if the shape is a group. ArrangeGroupedShapes sorts a group's children
 * into two lists by tag. If the sizes disagree with the count, it builds a new ring through
 * ShapeArranger, tags and fills its parts, copies the old texts over and passes the new root to
 * DuplicateSceneItem. ApplyRandomColors turns a SystemException into S_FAILED, and
 * ArrangeGroupedShapes does the same for any exception.
 */
using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyvoMex;

namespace SlideAnimation
{
    internal partial class SlideAnimator
{
        /// <summary>
        /// Returns S_FAILED when the context has no slide or a SystemException escapes, and S_OK
        /// otherwise, even if some ids resolved to no shape. The slide-level pass always runs
        /// before any per-shape pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyRandomColors(SlideContext thumbailInfo, bool isSub = false)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Slide slides = thumbailInfo.Slide2;
                if (slides == null)
                    return HRESULT.S_FAILED;
                ApplyColorMode(slides, null, 3, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                // Splitting on '|' turns "a|b" into two lookups, and an empty string into one
                // empty id. A null ShapeIdList throws here, which the catch below turns into
                // S_FAILED.
                List<string> shapeNames = thumbailInfo.ShapeIdList.Split('|').ToList();
                // found is passed as the third argument of FindShapeById. It starts true and stays
                // false for every later lookup once any id fails to resolve.
                bool found = true;
                foreach (string name in shapeNames)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape curShapes = PowerPointTools2.PowerPointHelpers.FindShapeById(slides, name, found);
                    if (curShapes != null)
                    {
                        // For a group, the three passes go to each direct child rather than to the
                        // group shape itself; nested groups are passed as they are.
                        if (curShapes.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in curShapes.GroupItems)
                            {
                                ApplyColorMode(slides, shape, 0, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                                ApplyColorMode(slides, shape, 1, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                                ApplyColorMode(slides, shape, 2, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                            }
                        }
                        else
                        {
                            ApplyColorMode(slides, curShapes, 0, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                            ApplyColorMode(slides, curShapes, 1, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                            ApplyColorMode(slides, curShapes, 2, ColorChoice.ColorKind.Color_Rand, null, null, isSub);
                        }

                    }
                    else
                    {
                        found = false;
                    }
                }
                return HRESULT.S_OK;
            }
            catch (SystemException)
            { 
            }

            return HRESULT.S_FAILED;

        }



        /// <summary>
        /// Rebuilds only when sub is accessible, its payload is a GroupedShape and count is above
        /// 1; otherwise it returns S_OK without changes. An exception yields S_FAILED, possibly
        /// after shapes have already been created or tagged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ArrangeGroupedShapes(SlideContext thumbailInfo, ShapeEntry sub, int count)
        {
            try
            {
                if (sub != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(sub.PowerPointShape))
                {
                    GroupedShape subData = sub.Payload as GroupedShape;
                    if (subData != null && count > 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> sp = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        List<Microsoft.Office.Interop.PowerPoint.Shape> sh = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        // Only a group shape is scanned. For a non-group both lists stay empty, so
                        // with count above 1 the size check below always triggers a rebuild.
                        if (sub.PowerPointShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in sub.PowerPointShape.GroupItems)
                            {
                                // A child with the first tag goes to sp, and one with only the
                                // second tag goes to sh. Children with neither tag are ignored.
                                if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shp, Resources3.StringTable.GetString2(77120)))
                                {
                                    sp.Add(shp);
                                }
                                else if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shp, Resources3.StringTable.GetString2(77156)))
                                {
                                    sh.Add(shp);
                                }
                            }

                        }

                        // txs keeps the non-empty texts of the sh children in GroupItems order, so
                        // they can be copied by position onto the new text shapes.
                        var textPlaceholders = sh.Where(HasNonEmptyText);
                        List<string> txs= textPlaceholders.Select(GetShapeText).ToList();
                        // Any mismatch triggers a rebuild. For example, count 5 with Index 5 and
                        // five items in each list leaves the group untouched, but four text items
                        // would rebuild it.
                        if (count != subData.Index || count != sp.Count || count != sh.Count)
                        {
                            // The new ring is centered on the old group's center and sized to its
                            // width and height.
                            PointF cens = Layout.GeometryHelper.GetShapeCenter(sub.PowerPointShape);
                            Dictionary<int, List<Microsoft.Office.Interop.PowerPoint.Shape>> Sps = new Dictionary<int, List<Microsoft.Office.Interop.PowerPoint.Shape>>();
                            // BuildShapeRing fills Sps by role. The loop below treats key 0 as
                            // holding the root shape at position 0, key 1 as the colored segments
                            // and key 2 as the text shapes.
                            ShapeArrangement.ShapeArranger.GetInstance().BuildShapeRing(PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1],count, sub.PowerPointShape.Width, sub.PowerPointShape.Height, cens.X, cens.Y, true, false, true, ref Sps);
                            Microsoft.Office.Interop.PowerPoint.Shape rt = null;
                            if (Sps.Count > 0)
                            {
                                // Key 0 must be visited before keys 1 and 2, since rt is set there
                                // and used in both other branches.
                                foreach (KeyValuePair<int, List<Microsoft.Office.Interop.PowerPoint.Shape>> kvp in Sps)
                                {
                                    if (kvp.Key == 0)
                                    {
                                        kvp.Value[0].Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                        rt = kvp.Value[0];
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(rt, Resources3.StringTable.GetString2(57988), FillScope.SceneShape.ToString());
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(rt, Resources3.StringTable.GetString2(58044), SceneKind.SceneTurntable.ToString());
                                    }
                                    else if (kvp.Key == 1)
                                    {
                                        // The root records the number of segments, plus two fixed
                                        // tag values.
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(rt, Resources3.StringTable.GetString2(77028), kvp.Value.Count.ToString());
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(rt, Resources3.StringTable.GetString2(69680), Resources3.StringTable.GetString2(77288));
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(rt, Resources3.StringTable.GetString2(69714), Resources3.StringTable.GetString2(78328));
                                        foreach (var shp in kvp.Value)
                                        {
                                            shp.Fill.Solid();
                                            // Each segment gets a solid fill with a random color
                                            // and a tag built from the root's Id and the segment's
                                            // position from IndexOf.
                                            shp.Fill.ForeColor.RGB = Conversion.ColorMatcher.RandomBgrHex();
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(77120), string.Format(Resources3.StringTable.GetString2(72208), rt.Id, kvp.Value.IndexOf(shp) + ""));
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(69680), ColorChoice.ColorKind.Color_Rand.ToString());
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(69714), Resources3.StringTable.GetString2(78068));
                                        }
                                    }
                                    else if (kvp.Key == 2)
                                    {
                                        PowerPointTools2.PowerPointHelpers.SetShapeTag(rt, Resources3.StringTable.GetString2(77068), kvp.Value.Count.ToString());
                                        foreach (var shp in kvp.Value)
                                        {
                                            // Texts are copied only for positions below txs.Count.
                                            // With 3 saved texts and 5 new shapes, shapes at
                                            // positions 3 and 4 keep the text the ring gave them.
                                            var index = kvp.Value.IndexOf(shp);
                                            if (index < txs.Count)
                                                shp.TextFrame2.TextRange.Text = txs[index];
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(57988), FillScope.SceneText.ToString());
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(58044), SceneKind.SceneContenText.ToString());
                                            // This tag numbers text shapes from 1, so position 0
                                            // is written as 1.
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(58118), string.Format(Resources3.StringTable.GetString2(78364), index + 1));
                                            // The tag uses whatever text the shape now holds,
                                            // copied or not.
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shp, Resources3.StringTable.GetString2(77156), string.Format(Resources3.StringTable.GetString2(72208), rt.Id, shp.TextFrame2.TextRange.Text));
                                        }
                                    }

                                }
                            }
                            // If the ring yields no root, nothing is duplicated and the count tag
                            // is not written, yet S_OK is still returned.
                            if (rt != null)
                            {
                                // DuplicateSceneItem gets the context, the old entry and the new
                                // root. The count tag is written on rt only after that call
                                // returns.
                                DuplicateSceneItem(thumbailInfo, sub, rt, true, true, true);
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(rt,  Resources3.StringTable.GetString2(77058), count+"");

                            }





                        }
                    }



                }
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
            // S_OK is returned whether or not a rebuild happened.
            return HRESULT.S_OK;
        }
    }
}
