/*
 * Reads a layout description from an XML file and writes its settings onto a PowerPoint slide and
 * a list of its shapes, mostly as string tags for later steps to read. ApplySlideSettings works in
 * three stages. First it stamps root-level attributes on every shape. Then it walks the animation
 * section, which can move shapes, reorder them and their effects, set slide tags and repaint the
 * slide background. Last it walks the elements section, where each entry targets one shape by a
 * wrapped index. A color map built from the background gradient in the animation section is passed
 * to ApplyShapeColor in the element section, so the animation section must be processed first.
 */
namespace SlideAnimation
{
    using System.Runtime.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Xml;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    internal partial class SlideAnimator
    {
        /// <summary>
        /// Applies the XML file at XML_Dir to Layout_Slide and to the shapes in Layout_Obj,
        /// returning S_FAILED when the expected root node is missing and S_OK otherwise. Some
        /// exceptions are raised outside the two background try blocks: a bad number format, an
        /// unknown enum name, a non-element child node. These are not caught here and reach the
        /// caller. NoInlining keeps the JIT from inlining this method into its callers. control may
        /// be null, and each use of it below checks for that first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SyvoMex.HRESULT ApplySlideSettings(string XML_Dir, List<Shape> Layout_Obj, Slide Layout_Slide, ExportOptions control)
        {
            XmlDom.EncryptedXmlDocument jdoc = new XmlDom.EncryptedXmlDocument();
            // XML_Dir is handed straight to the document type's Load, and nothing here catches a
            // failure to read or parse it.
            jdoc.Load(XML_Dir);

            if (jdoc == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            // The root settings node is looked up beneath the document's first child rather than
            // the document itself, and every later lookup is relative to RootNode. Without it
            // nothing is applied and the method reports failure.
            XmlNode RootNode = jdoc.FirstChild.SelectSingleNode(Resources3.StringTable.GetString2(75896));
            if (RootNode == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            // GetAttribute returns an empty string when the attribute is absent, so a missing
            // SlideFromDirection or FromDirection becomes an empty tag rather than an error.
            string SlideFromDirection = ((XmlElement)RootNode).GetAttribute(Resources3.StringTable.GetString2(75918));

            // Unlike the two direction attributes, the text-fit mode falls back to a fixed
            // string-table value when missing, instead of to the empty string GetAttribute would
            // give.
            string TextFitMode = ((XmlElement)RootNode).HasAttribute(Resources3.StringTable.GetString2(75966)) ? ((XmlElement)RootNode).GetAttribute(Resources3.StringTable.GetString2(75966)) : Resources3.StringTable.GetString2(75758);

            // Only the presence of this root attribute matters: the slide tag of the same name is
            // set to a fixed string-table value, and the attribute's own text is never read.
            if (((XmlElement)RootNode).HasAttribute(Resources3.StringTable.GetString2(70534)))
            {
                PowerPointTools2.PowerPointHelpers
                    .SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(70534), Resources3.StringTable.GetString2(57888));
            }

            string FromDirection = ((XmlElement)RootNode).GetAttribute(Resources3.StringTable.GetString2(75942));

            // Builds one delimited list of the shape Ids in Layout_Obj, in list order. The first
            // Id is written bare and each later one is prefixed with the separator, so Ids 4, 7
            // and 9 give 4, separator, 7, separator, 9, with no leading or trailing separator. An
            // empty Layout_Obj leaves the string empty.
            var shapeids = "";
            foreach (Shape shape in Layout_Obj)
            {
                if (shapeids == "")
                {
                    shapeids = shape.Id.ToString();
                }
                else
                {
                    shapeids = shapeids + Resources3.StringTable.GetString2(60816) + shape.Id.ToString();
                }
            }

            // Every shape gets the same four tags: the root's direction, the text-fit mode, the
            // full Id list built above and the slide-level direction. Any one shape therefore
            // carries the Ids of its whole set.
            foreach (Shape item in Layout_Obj)
            {
                PowerPointTools2.PowerPointHelpers.SetShapeTag(item, Resources3.StringTable.GetString2(75774), FromDirection);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(item, Resources3.StringTable.GetString2(75798), TextFitMode);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(item, Resources3.StringTable.GetString2(75816), shapeids);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(item, Resources3.StringTable.GetString2(75844), SlideFromDirection);
            }
            // The animation section is optional. When it is absent or has no children,
            // positioning, reordering and background work are skipped, but the element section
            // still runs.
            XmlNode AnimationNode = RootNode.SelectSingleNode(Resources3.StringTable.GetString2(77348));
            // Maps integer pairs read from the background gradient stops below. It stays empty
            // unless a gradient is present, and it is declared out here so the element section
            // further down can pass the filled map to ApplyShapeColor.
            Dictionary<int, int> dict_paoding_guide_shapeid = new Dictionary<int, int>();
            if (AnimationNode != null && AnimationNode.ChildNodes.Count > 0)
            {
                for (int i = 0; i < AnimationNode.ChildNodes.Count; i++)
                {
                    // Every child is cast to XmlElement, so a comment or other non-element child
                    // here throws InvalidCastException. Element children with any other name are
                    // passed over.
                    XmlElement cNode = (XmlElement)AnimationNode.ChildNodes.Item(i);

                    // Each matching child is handled in document order. If several are present,
                    // the positioning and reordering repeat and later slide tags overwrite earlier
                    // ones.
                    if (cNode.Name == Resources3.StringTable.GetString2(77370))
                    {
                        // Both coordinates must be present for the shapes to be moved.
                        // Convert.ToSingle parses them with the current culture and throws on text
                        // it cannot read, which is not caught.
                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(75286)) && cNode.HasAttribute(Resources3.StringTable.GetString2(75292)))
                        {
                            float left = Convert.ToSingle(cNode.GetAttribute(Resources3.StringTable.GetString2(75286)));
                            float top = Convert.ToSingle(cNode.GetAttribute(Resources3.StringTable.GetString2(75292)));
                            // The expected aspect ratio defaults to 16:9 and can be replaced by a
                            // ratio attribute on the node. A value that float.TryParse rejects
                            // leaves 16:9 in place.
                            var default_slide_ratio = 16f / 9f;
                            float test_ratio = 0;
                            SizeF SlideOption = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                            // The current slide's width-to-height ratio, compared below with the
                            // expected ratio using a tolerance of 1e-05.
                            float Sratio = SlideOption.Width / SlideOption.Height;
                            if (cNode.HasAttribute(Resources3.StringTable.GetString2(78036)) && float.TryParse(cNode.GetAttribute(Resources3.StringTable.GetString2(78036)), out test_ratio))
                            {
                                default_slide_ratio = test_ratio;
                            }
                            // Coordinates are kept as given when the slide already has the
                            // expected ratio; otherwise they are divided by 960 and 540 (the same
                            // 16:9 proportion) and multiplied by the real slide size. For a 720 by
                            // 540 slide (ratio 1.333 against 1.778), left 480 becomes 480 / 960 *
                            // 720 = 360 and top 270 becomes 270 / 540 * 540 = 270. A slide whose
                            // ratio matches but whose size differs from 960 by 540 gets the raw
                            // values.
                            if (!Layout.GeometryHelper.FloatApproxEqual(Sratio, default_slide_ratio, 1e-05f))
                            {
                                left = (left / 960) * SlideOption.Width;
                                top = (top / 540) * SlideOption.Height;
                            }
                            // Only shapes that lack this tag, or carry it with a value other than
                            // one fixed string-table value, are moved; shapes tagged with exactly
                            // that value keep their position. The tag is read as it stands now,
                            // since the element section of this same call writes it only after
                            // this loop.
                            var cus_shapes = new List<Shape>();
                            foreach (Shape temp in Layout_Obj)
                            {
                                if (!PowerPointTools2.PowerPointHelpers.ShapeHasTag(temp, Resources3.StringTable.GetString2(58118)) || PowerPointTools2.PowerPointHelpers.GetShapeTagValue(temp, Resources3.StringTable.GetString2(58118)) != Resources3.StringTable.GetString2(78056))
                                {
                                    cus_shapes.Add(temp);
                                }
                            }
                            // The filtered shapes and the computed point go to the shared
                            // ShapeArranger instance. An empty filtered list is still passed on.
                            ShapeArrangement.ShapeArranger.GetInstance().MoveShapesToCenter(cus_shapes, new PointF(left, top), true);
                        }

                        // && binds tighter than ||, so this reads: the attribute is present, or
                        // control is non-null with SkipHidden set. The same test guards the next
                        // block, so the z-order change always comes before the effects are placed.
                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(75590)) || control != null && control.SkipHidden == true)
                        {
                            ShapeArrangement.ShapeArranger.GetInstance().SetShapesZOrder(Layout_Obj, 1);
                        }

                        // The owning slide is taken from Layout_Obj[0], so this step needs at
                        // least one shape. The effects returned for all the shapes are then handed
                        // to PlaceEffectsAtIndex with index 0 on that slide.
                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(75590)) || control != null && control.SkipHidden == true)
                        {
                            var owningSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(Layout_Obj[0]);
                            var mainEffects = PowerPointTools2.PowerPointHelpers.GetMainEffectsForShapes(Layout_Obj);
                            SlideAnimation2.ShapeAnimator.GetInstance().PlaceEffectsAtIndex(owningSlide, mainEffects, 0);
                        }

                        // Presence alone turns on timed advance for the slide transition. The
                        // attribute's value is not read, and nothing here turns it off again.
                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(77384)))
                        {
                            Layout_Slide.SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;
                        }

                        // These five attributes are copied verbatim into slide tags of the same
                        // names, each only when present, so an absent attribute leaves any
                        // existing tag untouched.
                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(77462)))
                        {
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(77462), cNode.GetAttribute(Resources3.StringTable.GetString2(77462)));
                        }
                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(77474)))
                        {
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(77474), cNode.GetAttribute(Resources3.StringTable.GetString2(77474)));
                        }

                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(77492)))
                        {
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(77492), cNode.GetAttribute(Resources3.StringTable.GetString2(77492)));
                        }

                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(77512)))
                        {
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(77512), cNode.GetAttribute(Resources3.StringTable.GetString2(77512)));
                        }

                        if (cNode.HasAttribute(Resources3.StringTable.GetString2(77538)))
                        {
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(77538), cNode.GetAttribute(Resources3.StringTable.GetString2(77538)));
                        }
                        // The background child is optional. When present it can produce the color
                        // map and repaint the slide background. The slide tags for its kind and
                        // value are written whether or not the repaint succeeds.
                        XmlElement bgNode = (XmlElement)cNode.SelectSingleNode(Resources3.StringTable.GetString2(77568));
                        if (bgNode != null)
                        {
                            XmlElement gradientNode = (XmlElement)bgNode.SelectSingleNode(Resources3.StringTable.GetString2(74254));
                            string gradientstops = "";
                            // Each element child that has both the source and target attributes
                            // becomes one entry; children missing either are skipped. A gradient
                            // whose children are all skipped still writes an empty slide tag.
                            if (gradientNode != null && gradientNode.ChildNodes.Count > 0)
                            {
                                foreach (XmlNode childnode in gradientNode.ChildNodes)
                                {
                                    if (childnode.NodeType == XmlNodeType.Element && ((XmlElement)childnode).HasAttribute(Resources3.StringTable.GetString2(65014)) && ((XmlElement)childnode).HasAttribute(Resources3.StringTable.GetString2(77584)))
                                    {
                                        int original_rgb = 0;
                                        int target_rgb = 0;
                                        // Pairs whose values both parse as Int32 also enter the
                                        // shared map. Dictionary.Add throws on a repeated source
                                        // value, and that exception is not caught. Entries that
                                        // fail to parse still appear in the string below.
                                        if (Int32.TryParse(((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(65014)), out original_rgb) && Int32.TryParse(((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(77584)), out target_rgb))
                                        {
                                            dict_paoding_guide_shapeid.Add(original_rgb, target_rgb);
                                        }

                                        // Each entry is the source text, a separator, then the
                                        // target text, with an optional third part added after
                                        // another separator. Entries are joined by the same list
                                        // separator used for the shape Id list. Take children 1
                                        // and 2, then 3 and 4 with extra attribute 5: they give 1
                                        // s 2 L 3 s 4 s 5, where s and L are the two string-table
                                        // separators.
                                        if (gradientstops == "")
                                        {
                                            gradientstops = ((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(65014)) + Resources3.StringTable.GetString2(57982) + ((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(77584));
                                        }
                                        else
                                        {
                                            gradientstops += Resources3.StringTable.GetString2(60816) + ((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(65014)) + Resources3.StringTable.GetString2(57982) + ((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(77584));
                                        }

                                        if (((XmlElement)childnode).HasAttribute(Resources3.StringTable.GetString2(73210)))
                                        {
                                            gradientstops += Resources3.StringTable.GetString2(57982) + ((XmlElement)childnode).GetAttribute(Resources3.StringTable.GetString2(73210));
                                        }
                                    }
                                }
                                // The assembled list is stored on the slide under the gradient tag
                                // name, and the same string is parsed again below as a color
                                // lookup table.
                                PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(74254), gradientstops);
                            }

                            // Both the kind and the value attributes are needed. Enum.Parse throws
                            // on a kind that does not name a ColorKind member, and this happens
                            // outside the try block, so the exception reaches the caller.
                            if (bgNode.HasAttribute(Resources3.StringTable.GetString2(75550)) && bgNode.HasAttribute(Resources3.StringTable.GetString2(75528)))
                            {
                                ColorChoice.ColorKind BGType = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), bgNode.GetAttribute(Resources3.StringTable.GetString2(75550)));

                                // Mixed and random kinds leave the slide background as it is, but
                                // the kind and value tags below are still written.
                                if (BGType != ColorChoice.ColorKind.Color_Mixed && BGType != ColorChoice.ColorKind.Color_Rand)
                                {
                                    // Any SystemException raised while changing the background is
                                    // swallowed, including COM failures and number format errors.
                                    // A partial repaint can therefore remain, and processing
                                    // continues with the tags and the element section.
                                    try
                                    {
                                        // The gradient list string is parsed with '|' and ',' into
                                        // a string map used for lookups by key. When no gradient
                                        // was present, this parses an empty string.
                                        Dictionary<string, string> dict_bgcolors = ParseKeyValueMap(gradientstops, '|', ',');

                                        if (BGType == ColorChoice.ColorKind.Color_Gradient)
                                        {
                                            // For the gradient kind, the value attribute is parsed
                                            // into a list of stops. Each stop used below is a
                                            // float list read as position, color or lookup key,
                                            // transparency, and a type code at index 3.
                                            var gColors = ColorChoice.ParseGradient(bgNode.GetAttribute(Resources3.StringTable.GetString2(75528)));
                                            if (gColors != null && gColors.GradientStops.Count > 0)
                                            {
                                                try
                                                {
                                                    // Detaching from the master lets the slide hold its
                                                    // own fill. TwoColorGradient then resets it to a
                                                    // horizontal two-color gradient whose stops are
                                                    // overwritten and resized to match the parsed list.
                                                    Layout_Slide.FollowMasterBackground = MsoTriState.msoFalse;
                                                    Layout_Slide.Background.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                                                    // gs_index starts at 1 because PowerPoint gradient
                                                    // stop collections are 1-based, while the parsed
                                                    // list is 0-based, hence gs_index - 1. The loop
                                                    // stops at the shorter of the two counts, and
                                                    // gs_index keeps its final value for the resizing
                                                    // below.
                                                    int gs_index = 1;
                                                    for (; gs_index <= Layout_Slide.Background.Fill.GradientStops.Count && gs_index <= gColors.GradientStops.Count; gs_index++)
                                                    {
                                                        GradientStop gs = Layout_Slide.Background.Fill.GradientStops[gs_index];
                                                        List<float> gInfos = gColors.GradientStops[gs_index - 1];
                                                        // Stops with fewer than four values are skipped,
                                                        // leaving the existing slide stop unchanged. Type 2
                                                        // picks a random color converted with ToBgrHex, and
                                                        // type 0 uses the value directly as a color. Type 1
                                                        // looks the value up, as an integer string, in the
                                                        // gradient map. Any other type, or a type 1 key
                                                        // missing from the map, leaves rgb at 0.
                                                        if (gInfos.Count >= 4)
                                                        {
                                                            int type = (int)gInfos[3];
                                                            int rgb = 0;
                                                            if (type == 2)
                                                            {
                                                                rgb = Conversion.ColorMatcher.ToBgrHex(Conversion.ColorMatcher.RandomColor());
                                                            }
                                                            else if (type == 0)
                                                            {
                                                                rgb = (int)gInfos[1];
                                                            }
                                                            else if (type == 1 && dict_bgcolors.ContainsKey(((int)gInfos[1]).ToString()))
                                                            {
                                                                rgb = Convert.ToInt32(dict_bgcolors[((int)gInfos[1]).ToString()]);
                                                            }
                                                            float pos = gInfos[0];
                                                            float transparency = gInfos[2];
                                                            // Position and transparency are written from the
                                                            // parsed values exactly as given; no range check
                                                            // happens in this method.
                                                            gs.Position = pos;
                                                            gs.Color.RGB = rgb;
                                                            gs.Transparency = transparency;
                                                        }
                                                    }
                                                    // Resizing follows the overwrite. With 2 slide stops
                                                    // and 3 parsed stops, the loop ends at gs_index 3,
                                                    // which is above 2 and within 3, so stop 3 is
                                                    // inserted. With 4 slide stops and 2 parsed,
                                                    // gs_index is 3 and the trailing slide stops go to
                                                    // the delete branch.
                                                    if (gs_index > Layout_Slide.Background.Fill.GradientStops.Count && gs_index <= gColors.GradientStops.Count)
                                                    {
                                                        for (; gs_index <= gColors.GradientStops.Count; gs_index++)
                                                        {
                                                            List<float> gInfos = gColors.GradientStops[gs_index - 1];
                                                            if (gInfos.Count >= 4)
                                                            {
                                                                int type = (int)gInfos[3];
                                                                int rgb = 0;
                                                                if (type == 2)
                                                                {
                                                                    rgb = Conversion.ColorMatcher.ToBgrHex(Conversion.ColorMatcher.RandomColor());
                                                                }
                                                                else if (type == 0)
                                                                {
                                                                    rgb = (int)gInfos[1];
                                                                }
                                                                else if (type == 1 && dict_bgcolors.ContainsKey(((int)gInfos[1]).ToString()))
                                                                {
                                                                    rgb = Convert.ToInt32(dict_bgcolors[((int)gInfos[1]).ToString()]);
                                                                }
                                                                float pos = gInfos[0];
                                                                float transparency = gInfos[2];
                                                                // Insert2 is used only where the Office 2010 feature
                                                                // check passes; otherwise the older Insert gets the
                                                                // same color, position, transparency and index -1.
                                                                // Colors for inserted stops follow the same type
                                                                // rules as the overwrite loop.
                                                                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.Office2010))
                                                                {
                                                                    Layout_Slide.Background.Fill.GradientStops.Insert2(rgb, pos, transparency, -1, 0f);
                                                                }
                                                                else
                                                                {
                                                                    Layout_Slide.Background.Fill.GradientStops.Insert(rgb, pos, transparency, -1);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (gs_index <= Layout_Slide.Background.Fill.GradientStops.Count && gs_index > gColors.GradientStops.Count)
                                                    {
                                                        // Indices of the surplus stops are collected first
                                                        // and then passed to Delete one by one in ascending
                                                        // order.
                                                        var ids = new List<int>();
                                                        for (; gs_index <= Layout_Slide.Background.Fill.GradientStops.Count; gs_index++)
                                                        {
                                                            ids.Add(gs_index);
                                                        }
                                                        foreach (int id in ids)
                                                        {
                                                            Layout_Slide.Background.Fill.GradientStops.Delete(id);
                                                        }
                                                    }
                                                }
                                                catch (SystemException)
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For the remaining kinds, the value attribute must be
                                            // an integer. A theme value is replaced by its mapped
                                            // target when the gradient map holds it as a key;
                                            // otherwise it is used directly as the color.
                                            int rgb = Convert.ToInt32(bgNode.GetAttribute(Resources3.StringTable.GetString2(75528)));
                                            if (BGType == ColorChoice.ColorKind.Color_Theme)
                                            {
                                                if (dict_bgcolors.ContainsKey(rgb.ToString()))
                                                {
                                                    rgb = Convert.ToInt32(dict_bgcolors[rgb.ToString()]);
                                                }
                                            }
                                            else if (BGType == ColorChoice.ColorKind.Color_Rand)
                                            {
                                                rgb = Conversion.ColorMatcher.ToBgrHex(Conversion.ColorMatcher.RandomColor());
                                            }
                                            // The slide is detached from the master background and
                                            // filled with one solid color.
                                            Layout_Slide.FollowMasterBackground = MsoTriState.msoFalse;
                                            Layout_Slide.Background.Fill.Solid();
                                            Layout_Slide.Background.Fill.ForeColor.RGB = rgb;
                                        }
                                    }
                                    catch (SystemException)
                                    {
                                    }
                                }
                                // These tags record the background kind and value exactly as
                                // written in the XML. They are set even for mixed or random kinds
                                // and even when the repaint above failed.
                                PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(75550), bgNode.GetAttribute(Resources3.StringTable.GetString2(75550)));
                                PowerPointTools2.PowerPointHelpers.SetSlideTag(Layout_Slide, Resources3.StringTable.GetString2(75528), bgNode.GetAttribute(Resources3.StringTable.GetString2(75528)));
                            }
                        }
                    }
                }
            }

            // Runs after the animation section so that the color map is complete when
            // ApplyShapeColor receives it. Each child describes one shape.
            XmlNode ElementsNode = RootNode.SelectSingleNode(Resources3.StringTable.GetString2(75984));

            if (ElementsNode != null && ElementsNode.ChildNodes.Count > 0)
            {
                for (int i = 0; i < ElementsNode.ChildNodes.Count; i++)
                {
                    // Every child must be an element, as the cast throws otherwise. A child is
                    // acted on only when it has both required attributes and a position attribute
                    // that parses as an int; anything else is skipped silently.
                    XmlElement ele_child = (XmlElement)ElementsNode.ChildNodes.Item(i);

                    if (ele_child.HasAttribute(Resources3.StringTable.GetString2(57988)) && ele_child.HasAttribute(Resources3.StringTable.GetString2(58044)))
                    {
                        int pos = 0;
                        // pos selects the target shape as pos modulo the shape count: with 3
                        // shapes, pos 5 picks Layout_Obj[2]. An empty Layout_Obj makes the modulo
                        // divide by zero, and a negative pos gives a negative index, which throws.
                        if (ele_child.HasAttribute(Resources3.StringTable.GetString2(65014)) && int.TryParse(ele_child.GetAttribute(Resources3.StringTable.GetString2(65014)), out pos))
                        {
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(57988)))
                            {
                                // The simple attributes in this run are copied onto the chosen
                                // shape as tags of the same name, each only when present.
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(57988), ele_child.GetAttribute(Resources3.StringTable.GetString2(57988)));
                            }
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(58044)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(58044), ele_child.GetAttribute(Resources3.StringTable.GetString2(58044)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(58118)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(58118), ele_child.GetAttribute(Resources3.StringTable.GetString2(58118)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76240)))
                            {
                                // When this attribute is present, its value is tagged on the
                                // shape, and the element's children can add further tags to the
                                // same shape. Each child is cast to XmlElement, so all of them
                                // must be elements.
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76240), ele_child.GetAttribute(Resources3.StringTable.GetString2(76240)));

                                if (ele_child.HasChildNodes)
                                {
                                    foreach (XmlNode childNode in ele_child.ChildNodes)
                                    {
                                        XmlElement childEle = (XmlElement)childNode;
                                        // Only children with the expected name and the key
                                        // attribute count. Each sets the key tag, then whichever
                                        // optional attributes it carries. A later matching child
                                        // overwrites tags written by an earlier one.
                                        if (childEle.Name == Resources3.StringTable.GetString2(76270) && childEle.HasAttribute(Resources3.StringTable.GetString2(76290)))
                                        {
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76290), childEle.GetAttribute(Resources3.StringTable.GetString2(76290)));

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76306)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76306), childEle.GetAttribute(Resources3.StringTable.GetString2(76306)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76340)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76340), childEle.GetAttribute(Resources3.StringTable.GetString2(76340)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76356)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76356), childEle.GetAttribute(Resources3.StringTable.GetString2(76356)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76370)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76370), childEle.GetAttribute(Resources3.StringTable.GetString2(76370)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76390)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76390), childEle.GetAttribute(Resources3.StringTable.GetString2(76390)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76410)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76410), childEle.GetAttribute(Resources3.StringTable.GetString2(76410)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76426)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76426), childEle.GetAttribute(Resources3.StringTable.GetString2(76410)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76442)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76442), childEle.GetAttribute(Resources3.StringTable.GetString2(76442)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76468)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76468), childEle.GetAttribute(Resources3.StringTable.GetString2(76468)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76492)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76492), childEle.GetAttribute(Resources3.StringTable.GetString2(76492)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76520)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76520), childEle.GetAttribute(Resources3.StringTable.GetString2(76520)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76614)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76614), childEle.GetAttribute(Resources3.StringTable.GetString2(76614)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76638)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76638), childEle.GetAttribute(Resources3.StringTable.GetString2(76638)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76660)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76660), childEle.GetAttribute(Resources3.StringTable.GetString2(76660)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76682)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76682), childEle.GetAttribute(Resources3.StringTable.GetString2(76682)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76542)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76542), childEle.GetAttribute(Resources3.StringTable.GetString2(76542)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76562)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76562), childEle.GetAttribute(Resources3.StringTable.GetString2(76562)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76586)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76586), childEle.GetAttribute(Resources3.StringTable.GetString2(76586)));
                                            }

                                            if (childEle.HasAttribute(Resources3.StringTable.GetString2(76704)))
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76704), childEle.GetAttribute(Resources3.StringTable.GetString2(76704)));
                                            }
                                        }
                                    }
                                }
                            }

                            // Back on the element itself, further optional attributes are copied
                            // to the shape as same-named tags.
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76736)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76736), ele_child.GetAttribute(Resources3.StringTable.GetString2(76736)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76020)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76020), ele_child.GetAttribute(Resources3.StringTable.GetString2(76020)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76044)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76044), ele_child.GetAttribute(Resources3.StringTable.GetString2(76044)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(70518)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(70518), ele_child.GetAttribute(Resources3.StringTable.GetString2(70518)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76066)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76066), ele_child.GetAttribute(Resources3.StringTable.GetString2(76066)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76080)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76080), ele_child.GetAttribute(Resources3.StringTable.GetString2(76080)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(71450)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(71450), ele_child.GetAttribute(Resources3.StringTable.GetString2(71450)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76100)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76100), ele_child.GetAttribute(Resources3.StringTable.GetString2(76100)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76118)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76118), ele_child.GetAttribute(Resources3.StringTable.GetString2(76118)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76142)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76142), ele_child.GetAttribute(Resources3.StringTable.GetString2(76142)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(62098)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(62098), ele_child.GetAttribute(Resources3.StringTable.GetString2(62098)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(70810)))
                            {
                                // This tag can be overwritten right below, so the order of these
                                // two steps matters.
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(70810), ele_child.GetAttribute(Resources3.StringTable.GetString2(70810)));
                            }

                            // This applies when control asks for PreserveCrop and the shape has
                            // text. If the text is one repeated character, such as five dashes or
                            // a single letter, the tag set above is replaced by a fixed
                            // string-table value; mixed text such as ab keeps it. HasText is
                            // checked before index [0] of the text is read.
                            if (control != null && control.PreserveCrop && Layout_Obj[pos % Layout_Obj.Count].HasTextFrame == MsoTriState.msoTrue && Layout_Obj[pos % Layout_Obj.Count].TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                string str_paoding_rule = Layout_Obj[pos % Layout_Obj.Count].TextFrame2.TextRange.Text;
                                bool same_char = true;
                                foreach (char char_paoding_rule in str_paoding_rule)
                                {

                                    if (char_paoding_rule != str_paoding_rule[0])
                                    {
                                        same_char = false;
                                        break;
                                    }
                                }

                                if (same_char)
                                {
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(70810), Resources3.StringTable.GetString2(71676));
                                }
                            }

                            // Both members of this pair must be present, and they are written
                            // together, so this step never sets only one of them.
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76168)) && ele_child.HasAttribute(Resources3.StringTable.GetString2(76200)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76168), ele_child.GetAttribute(Resources3.StringTable.GetString2(76168)));
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76200), ele_child.GetAttribute(Resources3.StringTable.GetString2(76200)));
                            }

                            // Groups and charts get different extra handling. For a group,
                            // per-item rows are spread over its GroupItems; a chart receives only
                            // one extra tag.
                            if (Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoGroup)
                            {
                                if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76854)))
                                {
                                    // ParseGroupedRows yields rows keyed by an int. Keys are
                                    // treated as 1-based GroupItems indices, and keys outside 1 to
                                    // the item count are skipped; a row keyed 2 tags the second
                                    // grouped shape. Each row must have at least two values, as
                                    // [0] and [1] are read unchecked. A third value sets the third
                                    // tag.
                                    var dict_Fonts = ParseGroupedRows(ele_child.GetAttribute(Resources3.StringTable.GetString2(76854)), '|', ',');
                                    foreach (KeyValuePair<int, List<string>> pair in dict_Fonts)
                                    {
                                        int temp_key_fonts = pair.Key;
                                        if (dict_Fonts.ContainsKey(temp_key_fonts) && temp_key_fonts >= 1 && temp_key_fonts <= Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count)
                                        {
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key_fonts], Resources3.StringTable.GetString2(57988), dict_Fonts[temp_key_fonts][0]);
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key_fonts], Resources3.StringTable.GetString2(58044), dict_Fonts[temp_key_fonts][1]);
                                            if (dict_Fonts[temp_key_fonts].Count > 2)
                                            {
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key_fonts], Resources3.StringTable.GetString2(58118), dict_Fonts[temp_key_fonts][2]);
                                            }
                                        }
                                    }
                                }

                                if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76888)))
                                {
                                    // Size rows follow the same keying and also need two values
                                    // each. They are written to the same two tag names the
                                    // element-level pair uses.
                                    var dict_Size = ParseGroupedRows(ele_child.GetAttribute(Resources3.StringTable.GetString2(76888)), '|', ',');
                                    foreach (KeyValuePair<int, List<string>> pair in dict_Size)
                                    {
                                        int temp_key_size = pair.Key;
                                        if (dict_Size.ContainsKey(temp_key_size) && temp_key_size >= 1 && temp_key_size <= Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count)
                                        {
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key_size], Resources3.StringTable.GetString2(76168), dict_Size[temp_key_size][0]);
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key_size], Resources3.StringTable.GetString2(76200), dict_Size[temp_key_size][1]);
                                        }
                                    }
                                }

                                if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76920)))
                                {
                                    // These pairs have string keys converted with Convert.ToInt32,
                                    // which throws on non-numeric keys outside any try. Each
                                    // in-range key tags that grouped shape with the pair's value.
                                    var consColor_first = ParseKeyValueList(ele_child.GetAttribute(Resources3.StringTable.GetString2(76920)), '|', ',');
                                    foreach (KeyValuePair<string, string> pair in consColor_first)
                                    {
                                        int temp_key_FirstColor = Convert.ToInt32(pair.Key);
                                        if (temp_key_FirstColor >= 1 && temp_key_FirstColor <= Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count)
                                        {
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key_FirstColor], Resources3.StringTable.GetString2(71450), pair.Value);
                                        }
                                    }
                                }
                            }
                            else if (Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoChart)
                            {
                                // Only chart shapes receive this tag from this step.
                                if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76962)))
                                {
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76962), ele_child.GetAttribute(Resources3.StringTable.GetString2(76962)));
                                }
                            }

                            // More optional attributes, applied to any shape type and copied as
                            // same-named tags.
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(69550)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(69550), ele_child.GetAttribute(Resources3.StringTable.GetString2(69550)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(69566)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(69566), ele_child.GetAttribute(Resources3.StringTable.GetString2(69566)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(69586)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(69586), ele_child.GetAttribute(Resources3.StringTable.GetString2(69586)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76772)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76772), ele_child.GetAttribute(Resources3.StringTable.GetString2(76772)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76816)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76816), ele_child.GetAttribute(Resources3.StringTable.GetString2(76816)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(76836)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(76836), ele_child.GetAttribute(Resources3.StringTable.GetString2(76836)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(77100)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(77100), ele_child.GetAttribute(Resources3.StringTable.GetString2(77100)));
                            }

                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(77058)))
                            {
                                PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count], Resources3.StringTable.GetString2(77058), ele_child.GetAttribute(Resources3.StringTable.GetString2(77058)));
                            }
                            // The attribute is a comma-separated list of 1-based item indices.
                            // Entries that fail Int32.TryParse or fall outside 1 to the item count
                            // are skipped: with 3 items, 2,x,5 tags only item 2. The tag value is
                            // the string-table format string filled with the group's Id and the
                            // index.
                            if ((Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoGroup) && ele_child.HasAttribute(Resources3.StringTable.GetString2(77202)))
                            {
                                string[] split = ele_child.GetAttribute(Resources3.StringTable.GetString2(77202)).Split(',');
                                foreach (string s in split)
                                {
                                    int inner_id = 0;
                                    if (Int32.TryParse(s, out inner_id))
                                    {
                                        if (inner_id >= 1 && Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count >= inner_id)
                                        {
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[inner_id], Resources3.StringTable.GetString2(77120), String.Format(Resources3.StringTable.GetString2(72208), Layout_Obj[pos % Layout_Obj.Count].Id, inner_id));
                                        }
                                    }
                                }
                            }
                            // Same list handling as above, except that an item is tagged only when
                            // it has a text frame.
                            if ((Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoGroup) && ele_child.HasAttribute(Resources3.StringTable.GetString2(77240)))
                            {
                                string[] split = ele_child.GetAttribute(Resources3.StringTable.GetString2(77240)).Split(',');
                                int inner_id = 0;
                                foreach (string s in split)
                                {
                                    inner_id = 0;
                                    if (Int32.TryParse(s, out inner_id))
                                    {
                                        if (inner_id >= 1 && Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count >= inner_id && Layout_Obj[pos % Layout_Obj.Count].GroupItems[inner_id].HasTextFrame == MsoTriState.msoTrue)
                                        {
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(Layout_Obj[pos % Layout_Obj.Count].GroupItems[inner_id], Resources3.StringTable.GetString2(77156), String.Format(Resources3.StringTable.GetString2(72208), Layout_Obj[pos % Layout_Obj.Count].Id, inner_id));
                                        }
                                    }

                                }
                            }
                            // This block and the two after it share one pattern and differ in the
                            // mode argument to ApplyShapeColor: 0 here, 1 and 2 below. Both
                            // attributes must be present. For a group only the second attribute is
                            // read, as rows keyed by 1-based item index; the first two values of
                            // each row become the two tags and the color arguments.
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(69680)) && ele_child.HasAttribute(Resources3.StringTable.GetString2(69714)))
                            {
                                if (Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoGroup)
                                {
                                    var dict_X = ParseGroupedRows(ele_child.GetAttribute(Resources3.StringTable.GetString2(69714)), '|', ',');
                                    if (dict_X.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, List<string>> pair in dict_X)
                                        {
                                            int temp_key = pair.Key;
                                            if (dict_X.ContainsKey(temp_key) && temp_key >= 1 && temp_key <= Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count)
                                            {
                                                var inner_shape = Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key];
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(inner_shape, Resources3.StringTable.GetString2(69680), dict_X[temp_key][0]);
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(inner_shape, Resources3.StringTable.GetString2(69714), dict_X[temp_key][1]);
                                                // The row values stored as tags are passed on
                                                // unchanged, together with the map filled from the
                                                // background gradient.
                                                ApplyShapeColor(inner_shape, 0, dict_paoding_guide_shapeid, dict_X[temp_key][0], dict_X[temp_key][1]);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // For a shape that is not a group, the two attribute values go
                                    // straight to the tags and to ApplyShapeColor.
                                    var sh = Layout_Obj[pos % Layout_Obj.Count];
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(sh, Resources3.StringTable.GetString2(69680), ele_child.GetAttribute(Resources3.StringTable.GetString2(69680)));
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(sh, Resources3.StringTable.GetString2(69714), ele_child.GetAttribute(Resources3.StringTable.GetString2(69714)));
                                    ApplyShapeColor(sh, 0, dict_paoding_guide_shapeid, ele_child.GetAttribute(Resources3.StringTable.GetString2(69680)), ele_child.GetAttribute(Resources3.StringTable.GetString2(69714)));
                                }
                            }


                            // Same pattern as the block above, with mode 1.
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(69760)) && ele_child.HasAttribute(Resources3.StringTable.GetString2(69794)))
                            {

                                if (Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoGroup)
                                {
                                    var dict_Y = ParseGroupedRows(ele_child.GetAttribute(Resources3.StringTable.GetString2(69794)), '|', ',');
                                    if (dict_Y.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, List<string>> pair in dict_Y)
                                        {
                                            int temp_key = pair.Key;
                                            if (dict_Y.ContainsKey(temp_key) && temp_key >= 1 && temp_key <= Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count)
                                            {
                                                var inner_shape = Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key];
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(inner_shape, Resources3.StringTable.GetString2(69760), dict_Y[temp_key][0]);
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(inner_shape, Resources3.StringTable.GetString2(69794), dict_Y[temp_key][1]);
                                                ApplyShapeColor(inner_shape, 1, dict_paoding_guide_shapeid, dict_Y[temp_key][0], dict_Y[temp_key][1]);

                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var sh = Layout_Obj[pos % Layout_Obj.Count];
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(sh, Resources3.StringTable.GetString2(69760), ele_child.GetAttribute(Resources3.StringTable.GetString2(69760)));
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(sh, Resources3.StringTable.GetString2(69794), ele_child.GetAttribute(Resources3.StringTable.GetString2(69794)));
                                    ApplyShapeColor(sh, 1, dict_paoding_guide_shapeid, ele_child.GetAttribute(Resources3.StringTable.GetString2(69760)), ele_child.GetAttribute(Resources3.StringTable.GetString2(69794)));
                                }

                            }

                            // Same pattern again, with mode 2. Rows whose key is out of range are
                            // again skipped.
                            if (ele_child.HasAttribute(Resources3.StringTable.GetString2(69600)) && ele_child.HasAttribute(Resources3.StringTable.GetString2(69634)))
                            {
                                if (Layout_Obj[pos % Layout_Obj.Count].Type == MsoShapeType.msoGroup)
                                {
                                    var dict_Angle = ParseGroupedRows(ele_child.GetAttribute(Resources3.StringTable.GetString2(69634)), '|', ',');
                                    if (dict_Angle.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, List<string>> pair in dict_Angle)
                                        {
                                            int temp_key = pair.Key;
                                            if (dict_Angle.ContainsKey(temp_key) && temp_key >= 1 && temp_key <= Layout_Obj[pos % Layout_Obj.Count].GroupItems.Count)
                                            {
                                                var inner_shape = Layout_Obj[pos % Layout_Obj.Count].GroupItems[temp_key];
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(inner_shape, Resources3.StringTable.GetString2(69600), dict_Angle[temp_key][0]);
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(inner_shape, Resources3.StringTable.GetString2(69634), dict_Angle[temp_key][1]);
                                                ApplyShapeColor(inner_shape, 2, dict_paoding_guide_shapeid, dict_Angle[temp_key][0], dict_Angle[temp_key][1]);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var sh = Layout_Obj[pos % Layout_Obj.Count];
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(sh, Resources3.StringTable.GetString2(69600), ele_child.GetAttribute(Resources3.StringTable.GetString2(69600)));
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(sh, Resources3.StringTable.GetString2(69634), ele_child.GetAttribute(Resources3.StringTable.GetString2(69634)));
                                    ApplyShapeColor(sh, 2, dict_paoding_guide_shapeid, ele_child.GetAttribute(Resources3.StringTable.GetString2(69600)), ele_child.GetAttribute(Resources3.StringTable.GetString2(69634)));
                                }
                            }
                        }
                    }
                }
            }

            // S_OK is returned even when elements were skipped or background changes were
            // swallowed. Failure codes come only from the checks near the start.
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
