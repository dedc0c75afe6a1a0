/*
 * Reads an animation configuration XML and applies it to a PowerPoint presentation in three phases
 * that share the parsed maps. First it parses animation entries and export settings per page kind
 * and sorts each slide into a page kind. It then sorts each slide's shapes into shape kinds, from
 * tags or from size and content, and calls TryApplyAnimation for each shape with the matching
 * entries, after an optional prompt when slides already carry animations. Next, an optional media
 * file is placed on a new blank first slide set to play across slides. Last, every slide in the
 * presentation gets its transition advance mode, entry effect and timing from index-keyed lists,
 * and its effect timings are scaled down to fit.
 */
using System.Linq;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// NoInlining keeps this method as its own stack frame rather than merged into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SyvoMex.HRESULT ApplyAnimations(Microsoft.Office.Interop.PowerPoint.Presentation selPresent, System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Slide> slides, System.Xml.XmlNode config, string vbPath, string qqScriptPathDefault="", string timingBasePath="")
        {
            // The catch below handles only SystemException, which includes COMException from the
            // Office interop calls. Anything already changed in the presentation before a failure
            // stays changed.
            try
            {
                // The presentation is tagged only when a base path is given. The per-slide tag
                // further down is written even when the path is empty.
                if (timingBasePath != "" && selPresent != null)
                {
                    PowerPointTools2.PowerPointHelpers.SetPresentationTag(selPresent, Resources3.StringTable.GetString2(78736), timingBasePath);
                }
                // The parse fills two maps keyed by page kind: pageParas collects AnimationEntry
                // objects from each child element, and pageInfo keeps one ExportSettings per kind.
                System.Xml.XmlNode nodeAnimation = config.SelectSingleNode(Resources3.StringTable.GetString2(79196));
                System.Collections.Generic.Dictionary<SlideAnimator.PageKind, System.Collections.Generic.List<SlideAnimator.AnimationEntry>> pageParas = new System.Collections.Generic.Dictionary<SlideAnimator.PageKind, System.Collections.Generic.List<SlideAnimator.AnimationEntry>> ();
                System.Collections.Generic.Dictionary<SlideAnimator.PageKind, SlideAnimator.ExportSettings> pageInfo = new System.Collections.Generic.Dictionary<SlideAnimator.PageKind, SlideAnimator.ExportSettings> ();
                if (nodeAnimation != null && nodeAnimation.HasChildNodes)
                {
                    foreach (System.Xml.XmlNode v in nodeAnimation.ChildNodes)
                    {
                        // Only element children with the expected name that carry the page-kind
                        // attribute are read; comments, text nodes and other elements are ignored.
                        if (v.Name == Resources3.StringTable.GetString2(79220) && v.NodeType == System.Xml.XmlNodeType.Element && (v as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79240)))
                        {
                            SlideAnimator.PageKind pageKind = SlideAnimator.PageKind.Page_Content;
                            // Enum.TryParse accepts a member name or any numeric string, so a
                            // number outside the enum's members still produces a page kind. Text
                            // that parses as neither skips the whole element, child entries
                            // included.
                            if (System.Enum.TryParse<SlideAnimator.PageKind>((v as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79240)), out pageKind))
                            {
                                if (!pageParas.ContainsKey(pageKind))
                                {
                                    pageParas.Add(pageKind, new System.Collections.Generic.List<SlideAnimator.AnimationEntry> ());
                                }
                                // These defaults apply when the settings attribute is missing or
                                // has no matching pair: the flag stays off and the type stays 2.
                                bool bCategoryEffect = false;
                                int iCategoryEffectType = 2;
                                if ((v as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79598)))
                                {
                                    // The attribute holds ';'-separated "key,value" pairs. A part
                                    // without a comma is skipped, and a later pair with the same
                                    // key overrides an earlier one. For example, a numeric-type
                                    // pair whose value is "3" sets iCategoryEffectType to 3, while
                                    // a value that is not an integer leaves the default of 2.
                                    string[] parts = (v as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79598)).Split(new char[]{ ';' });
                                    foreach (string part in parts)
                                    {
                                        string[] vals = part.Split(new char[]{ ',' });
                                        int n = 0;
                                        if (vals.Length > 1 && vals[0] == Resources3.StringTable.GetString2(79620) && vals[1] == Resources3.StringTable.GetString2(57888))
                                        {
                                            bCategoryEffect = true;
                                        }
                                        else if (vals.Length > 1 && vals[0] == Resources3.StringTable.GetString2(79646) && int.TryParse(vals[1], out n))
                                        {
                                            iCategoryEffectType = n;
                                        }
                                    }
                                }
                                if (!pageInfo.ContainsKey(pageKind))
                                {
                                    pageInfo.Add(pageKind, new SlideAnimator.ExportSettings ());
                                }
                                // These settings are assigned, not merged, so when several
                                // elements name the same page kind, the last one decides Enabled
                                // and Quality. Their entries still accumulate in the same list.
                                pageInfo[pageKind].Enabled = bCategoryEffect;
                                pageInfo[pageKind].Quality = iCategoryEffectType;
                                if (v.HasChildNodes)
                                {
                                    foreach (System.Xml.XmlNode k in v.ChildNodes)
                                    {
                                        // Each qualifying child becomes one AnimationEntry in the
                                        // list for this page kind. Children without the shape-type
                                        // attribute are ignored.
                                        if (k.Name == Resources3.StringTable.GetString2(79288) && k.NodeType == System.Xml.XmlNodeType.Element && (k as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79312)))
                                        {
                                            try
                                            {
                                                // Enum.Parse throws on an unknown name. The empty
                                                // catch below then drops only this entry, and the
                                                // rest of the children are still read.
                                                SlideAnimator.ShapeKind sType = (SlideAnimator.ShapeKind)System.Enum.Parse(typeof(SlideAnimator.ShapeKind), (k as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79312)));
                                                // A missing order attribute gives the enum's default
                                                // value, which is its zero member. That sorts first
                                                // in the OrderBy on RuleKind further down.
                                                SlideAnimator.AnimationSequence order = (k as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79354)) ? (SlideAnimator.AnimationSequence)System.Enum.Parse(typeof(SlideAnimator.AnimationSequence), (k as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79354))) : default(SlideAnimator.AnimationSequence);
                                                System.Collections.Generic.List<SlideAnimator.AnimationEntry> oList = pageParas[pageKind];
                                                SlideAnimator.AnimationEntry pageParaObj = new SlideAnimator.AnimationEntry ();
                                                pageParaObj.ShapeType = sType;
                                                pageParaObj.RuleKind = order;
                                                // Missing numeric attributes give 0. Non-numeric
                                                // text makes Convert.ToInt32 throw, so the whole
                                                // entry is dropped by the catch.
                                                pageParaObj.TypeCode = (k as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79414)) ? System.Convert.ToInt32((k as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79414))) : 0;
                                                pageParaObj.Weight = (k as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79674)) ? System.Convert.ToInt32((k as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79674))) : 0;
                                                oList.Add(pageParaObj);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Lookup of config nodes by an attribute value, handed to TryApplyAnimation for
                // every shape. It is built only when there are animation entries to apply. On a
                // duplicate key the first node wins.
                System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> dicGiphyConfig = new System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> ();
                if (pageParas.Count > 0)
                {
                    System.Xml.XmlNode nodeGiphy = config.SelectSingleNode(Resources3.StringTable.GetString2(79534));
                    if (nodeGiphy != null)
                    {
                        foreach (System.Xml.XmlNode v in nodeGiphy.ChildNodes)
                        {
                            if (v.Name == Resources3.StringTable.GetString2(79556) && v.NodeType == System.Xml.XmlNodeType.Element && (v as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(65014)) && !dicGiphyConfig.ContainsKey((v as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(65014))))
                            {
                                dicGiphyConfig.Add((v as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(65014)), v);
                            }
                        }
                    }
                }
                // Checks whether any of the given slides already has effects in its main sequence.
                // Only the given slides are checked, not the whole presentation.
                bool bProcessAnimation = false;
                foreach (var v in slides)
                {
                    if (v.TimeLine.MainSequence.Count > 0)
                    {
                        bProcessAnimation = true;
                        break;
                    }
                }
                // The answer becomes a mode used throughout the shape phase. 1 keeps existing
                // effects and skips the shapes or slides that have them. 2 deletes existing
                // effects before applying new ones. 0 means no answer was accepted.
                int iProcessAnimation = 0;
                if (bProcessAnimation && pageParas.Count > 0)
                {
                    // The prompt is shown only when there are both existing animations and new
                    // entries to apply.
                    System.Windows.Forms.DialogResult rs = Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(79700), null, Resources3.StringTable.GetString2(58852), Dialogs3.MessageDisplay.MessageButtons.OK, false, true, Resources3.StringTable.GetString2(79784), "", -1, false, Resources3.StringTable.GetString2(79796), true, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                    // The Yes result maps to mode 1 and OK to mode 2. Any other result leaves mode
                    // 0, which skips the whole shape phase below.
                    if (rs == System.Windows.Forms.DialogResult.Yes)
                    {
                        iProcessAnimation = 1;
                    }
                    else if (rs == System.Windows.Forms.DialogResult.OK)
                    {
                        iProcessAnimation = 2;
                    }
                    else
                    {
                        iProcessAnimation = 0;
                    }
                }
                // Shape animation runs when no slide had animations, or when the user picked a
                // mode. The media and transition phases further down run either way.
                if ((bProcessAnimation && iProcessAnimation > 0) || (!bProcessAnimation))
                {
                    if (pageParas.Count > 0)
                    {
                        // The slide size is read once and serves as the reference for spotting
                        // background shapes and centered titles.
                        System.Drawing.SizeF rSldSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides)
                        {
                            try
                            {
                                // Writes text into the notes placeholder at index 2. A notes page
                                // without that placeholder throws, and the empty catch ignores it.
                                slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text = Resources3.StringTable.GetString2(79810) + RemoteConfig.SettingsLoader.GetHeaderLabel();
                            }
                            catch
                            {
                            }
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(79928), timingBasePath);
                            // The detected page kind is also stored on the slide as a tag, written
                            // as the enum member's name.
                            SlideAnimator.PageKind pageCat = GetPageRegion(slide);
                            PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(79966), pageCat + "");
                            // Picks the entry list for this slide: the list for its own page kind
                            // if one was configured, else a fallback chain, else the first list in
                            // pageParas.
                            System.Collections.Generic.List<SlideAnimator.AnimationEntry> paras = new System.Collections.Generic.List<SlideAnimator.AnimationEntry> ();
                            if (pageParas.ContainsKey(pageCat))
                            {
                                paras = pageParas[pageCat];
                            }
                            else
                            {
                                // Used only when the slide's own kind has no configured list.
                                switch (pageCat)
                                {
                                // The head, transition and end kinds share one chain: head, then
                                // transition, then end, then content. For example, an end slide
                                // with only head and content lists configured uses the head list.
                                case SlideAnimator.PageKind.Page_Head:
                                    
                                case SlideAnimator.PageKind.Page_Trans:
                                    
                                case SlideAnimator.PageKind.Page_End:
                                    if (paras.Count == 0 && pageParas.ContainsKey(SlideAnimator.PageKind.Page_Head))
                                    {
                                        paras = pageParas[SlideAnimator.PageKind.Page_Head];
                                    }
                                    if (paras.Count == 0 && pageParas.ContainsKey(SlideAnimator.PageKind.Page_Trans))
                                    {
                                        paras = pageParas[SlideAnimator.PageKind.Page_Trans];
                                    }
                                    if (paras.Count == 0 && pageParas.ContainsKey(SlideAnimator.PageKind.Page_End))
                                    {
                                        paras = pageParas[SlideAnimator.PageKind.Page_End];
                                    }
                                    if (paras.Count == 0 && pageParas.ContainsKey(SlideAnimator.PageKind.Page_Content))
                                    {
                                        paras = pageParas[SlideAnimator.PageKind.Page_Content];
                                    }
                                    break;
                                // Every other kind, including Page_Cat and content, falls back to
                                // the content list only.
                                default:
                                    
                                case SlideAnimator.PageKind.Page_Content:
                                    if (paras.Count == 0 && pageParas.ContainsKey(SlideAnimator.PageKind.Page_Content))
                                    {
                                        paras = pageParas[SlideAnimator.PageKind.Page_Content];
                                    }
                                    break;
                                }
                            }
                            // This block only runs when pageParas has at least one entry, so
                            // ElementAt(0) cannot fail here. The list it returns is the first one
                            // the dictionary enumerates.
                            if (paras.Count == 0)
                            {
                                paras = pageParas.ElementAt(0).Value;
                            }
                            if (slide.Shapes.Count > 0)
                            {
                                // OrderBy is stable, so entries sharing a RuleKind keep their
                                // config order. The result is a new list, and the dictionary's own
                                // lists are not reordered.
                                paras = paras.OrderBy((SlideAnimator.AnimationEntry p) => p.RuleKind).ToList() ;
                                // The shapes on the slide are listed through the arranger's
                                // ListShapes call on the slide's full shape range.
                                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(slide.Shapes.Range(System.Reflection.Missing.Value));
                                System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> shapeTypeList = new System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> ();
                                foreach (var v in shapes)
                                {
                                    // Every listed shape is name-tagged here, including shapes
                                    // that are deleted just below.
                                    ShapeArrangement.ShapeArranger.TagShapeName(v, -1, Resources3.StringTable.GetString2(60354));
                                    // The ContainsKey check means a shape listed twice is
                                    // classified and tagged only once.
                                    if (!shapeTypeList.ContainsKey(v))
                                    {
                                        // A shape whose marker tag has the expected value is
                                        // deleted and left out of the animation.
                                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(v, Resources3.StringTable.GetString2(70964)) && PowerPointTools2.PowerPointHelpers.GetShapeTagValue(v, Resources3.StringTable.GetString2(70964)) == Resources3.StringTable.GetString2(57888))
                                        {
                                            v.Delete();
                                            continue;
                                        }
                                        // A shape with both tags, one of two specific values, and
                                        // no exempt tag is also deleted and left out.
                                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(v, Resources3.StringTable.GetString2(57988)) && PowerPointTools2.PowerPointHelpers.ShapeHasTag(v, Resources3.StringTable.GetString2(70518)) && (PowerPointTools2.PowerPointHelpers.GetShapeTagValue(v, Resources3.StringTable.GetString2(57988)) == Resources3.StringTable.GetString2(58020) || PowerPointTools2.PowerPointHelpers.GetShapeTagValue(v, Resources3.StringTable.GetString2(57988)) == Resources3.StringTable.GetString2(70410)) && !PowerPointTools2.PowerPointHelpers.ShapeHasTag(v, Resources3.StringTable.GetString2(70942)))
                                        {
                                            v.Delete();
                                            continue;
                                        }
                                        // A shape that already has a valid kind tag keeps that
                                        // kind, with no geometry checks and no rewrite of the tag.
                                        // An invalid tag value falls through to the checks below.
                                        SlideAnimator.ShapeKind sType = SlideAnimator.ShapeKind.Shape_Other;
                                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(v, Resources3.StringTable.GetString2(79996)) && System.Enum.TryParse<SlideAnimator.ShapeKind>(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(v, Resources3.StringTable.GetString2(79996)), out sType))
                                        {
                                            shapeTypeList.Add(v, sType);
                                        }
                                        else
                                        {
                                            // The geometry checks run in order, and the first
                                            // match wins. A shape within 5 points of the slide
                                            // size in both width and height counts as background.
                                            // On a 960x540 slide, a 957x538 shape (differences 3
                                            // and 2) qualifies, while a 950x540 one does not.
                                            if (System.Math.Abs(v.Width - rSldSize.Width) < 5f && System.Math.Abs(v.Height - rSldSize.Height) < 5f)
                                            {
                                                shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_BakcGround);
                                            }
                                            else if (v.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || v.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || v.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                                            {
                                                shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_Pictire);
                                            }
                                            else if (v.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                                            {
                                                shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_Line);
                                            }
                                            else if (ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(v))
                                            {
                                                // A transparent text shape counts as a title when
                                                // its center is within 10 points of the slide's
                                                // center on either axis, not necessarily both.
                                                // Otherwise text of 20 characters or fewer counts as
                                                // a subtitle and longer text as body text.
                                                System.Drawing.PointF centerPt = Layout.GeometryHelper.GetShapeCenter(v);
                                                if ((System.Math.Abs(centerPt.X - rSldSize.Width / 2f) < 10f) || (System.Math.Abs(centerPt.Y - rSldSize.Height / 2f) < 10f))
                                                {
                                                    shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_Title);
                                                }
                                                else if (v.TextFrame2.TextRange.Text.Length <= 20)
                                                {
                                                    shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_SubTitle);
                                                }
                                                else
                                                {
                                                    shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_Text);
                                                }
                                            }
                                            else
                                            {
                                                shapeTypeList.Add(v, SlideAnimator.ShapeKind.Shape_Other);
                                            }
                                            // The computed kind is stored as a tag, so a later run
                                            // reads it back through the tag check above instead of
                                            // reclassifying the shape.
                                            PowerPointTools2.PowerPointHelpers.SetShapeTag(v, Resources3.StringTable.GetString2(79996), shapeTypeList[v] + "");
                                        }
                                    }
                                }
                                // Cleared when a slide-wide animation succeeds, so the per-shape
                                // animation is skipped for that slide.
                                bool bProcessSlideEffect = true;
                                // The slide-wide path is taken only for Page_Cat slides whose
                                // settings have the flag turned on.
                                if (pageInfo.ContainsKey(pageCat) && pageInfo[pageCat].Enabled)
                                {
                                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effList = PowerPointTools2.PowerPointHelpers.GetSlideEffects(slide);
                                    if (pageCat == SlideAnimator.PageKind.Page_Cat)
                                    {
                                        // In keep mode, a Page_Cat slide that already has effects
                                        // is skipped entirely.
                                        if (effList.Count > 0 && iProcessAnimation == 1)
                                        {
                                            continue;
                                        }
                                        // In replace mode, the slide's existing effects are
                                        // deleted before the new animation goes on.
                                        if (effList.Count > 0 && iProcessAnimation == 2)
                                        {
                                            foreach (var v in effList)
                                            {
                                                v.Delete();
                                            }
                                        }
                                        // Animates all shapes of the slide as one range. If the
                                        // call does not return S_OK, the slide falls through to
                                        // the per-shape path below.
                                        SyvoMex.HRESULT hr = PowerPointAnimation2.SlideAnimator.ApplyPeekAnimation(SlideAnimator.AnimationDirection.None, slide.Shapes.Range(System.Reflection.Missing.Value));
                                        if (hr == SyvoMex.HRESULT.S_OK)
                                        {
                                            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> catList = PowerPointTools2.PowerPointHelpers.GetSlideEffects(slide);
                                            // pageInfo is known to contain pageCat here, so its
                                            // Quality is passed. The effects from before and after
                                            // the animation are both handed to Set_Effect_Trigger.
                                            Set_Effect_Trigger(effList, catList, pageInfo.Count > 0 ? pageInfo[pageCat].Quality : 2);
                                            bProcessSlideEffect = false;
                                        }
                                    }
                                }
                                if (bProcessSlideEffect)
                                {
                                    // Shapes are ordered by the numeric value of their kind, so
                                    // lower-valued kinds are animated first. The copy lets the
                                    // lead shape be removed without touching shapeTypeList.
                                    System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> shapeTypeOrder = shapeTypeList.OrderBy((System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> pair) => (int)pair.Value).ToDictionary((System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> pair) => pair.Key, (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> pair) => pair.Value) ;
                                    // Head slides pick one lead shape and animate it first, with
                                    // the lead flag set to true.
                                    if (pageCat == SlideAnimator.PageKind.Page_Head)
                                    {
                                        // The lead is the first title in kind order, else the
                                        // first subtitle, else the first shape of any kind.
                                        Microsoft.Office.Interop.PowerPoint.Shape shapeSetEnd = null;
                                        SlideAnimator.ShapeKind curShapeType = SlideAnimator.ShapeKind.Shape_Other;
                                        if (shapeTypeList.ContainsValue(SlideAnimator.ShapeKind.Shape_Title))
                                        {
                                            foreach (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> pair in shapeTypeOrder)
                                            {
                                                if (pair.Value == SlideAnimator.ShapeKind.Shape_Title)
                                                {
                                                    shapeSetEnd = pair.Key;
                                                    curShapeType = pair.Value;
                                                    break;
                                                }
                                            }
                                        }
                                        if (shapeSetEnd == null)
                                        {
                                            if (shapeTypeOrder.ContainsValue(SlideAnimator.ShapeKind.Shape_SubTitle))
                                            {
                                                foreach (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> pair in shapeTypeOrder)
                                                {
                                                    if (pair.Value == SlideAnimator.ShapeKind.Shape_SubTitle)
                                                    {
                                                        shapeSetEnd = pair.Key;
                                                        curShapeType = pair.Value;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (shapeSetEnd == null)
                                        {
                                            // Needs at least one classified shape. If every shape
                                            // was deleted above, no lead shape is chosen.
                                            shapeSetEnd = shapeTypeOrder.Count > 0 ? shapeTypeOrder.ElementAt(0).Key : null;
                                            curShapeType = shapeTypeOrder.Count > 0 ? shapeTypeOrder.ElementAt(0).Value : curShapeType;
                                        }
                                        // This is null only when no shape survived classification,
                                        // for example when every shape was deleted above.
                                        if (shapeSetEnd != null)
                                        {
                                            PowerPointTools2.PowerPointHelpers.HasMainSequenceEffect(shapeSetEnd);
                                            // In keep mode the lead is not animated here. It stays
                                            // in shapeTypeOrder, so the loop below treats it like
                                            // any other shape.
                                            bool bRemoveExistAnimEffect = true;
                                            // Mode 2 deletes the lead's existing main-sequence
                                            // effects. The existing-animation check still needs
                                            // bProcessAnimation, so the deletion never happens
                                            // when no slide had animations.
                                            if (bProcessAnimation && iProcessAnimation > 1)
                                            {
                                                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effList = PowerPointTools2.PowerPointHelpers.GetMainEffects(shapeSetEnd);
                                                foreach (var v in effList)
                                                {
                                                    v.Delete();
                                                }
                                            }
                                            else if (bProcessAnimation && iProcessAnimation == 1)
                                            {
                                                bRemoveExistAnimEffect = false;
                                            }
                                            if (bRemoveExistAnimEffect)
                                            {
                                                // Passes the lead flag as true and the page kind's
                                                // Quality, or the first settings entry's Quality, or
                                                // 2. A success removes the lead so the loop below
                                                // does not animate it a second time.
                                                if (TryApplyAnimation(slide, shapeSetEnd, curShapeType, paras, dicGiphyConfig, true, pageInfo.Count > 0 ? (pageInfo.ContainsKey(pageCat) ? pageInfo[pageCat].Quality : pageInfo.ElementAt(0).Value.Quality) : 2))
                                                {
                                                    shapeTypeOrder.Remove(shapeSetEnd);
                                                }
                                            }
                                        }
                                    }
                                    // Each remaining shape, in kind order, gets TryApplyAnimation
                                    // with the lead flag set to false.
                                    foreach (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> pair in shapeTypeOrder)
                                    {
                                        // Keep mode skips any shape that already has a
                                        // main-sequence effect, so existing animations on it stay
                                        // as they are.
                                        bool bEffectCatAssign = PowerPointTools2.PowerPointHelpers.HasMainSequenceEffect(pair.Key);
                                        if (bEffectCatAssign && bProcessAnimation && iProcessAnimation == 1)
                                        {
                                            continue;
                                        }
                                        // In replace mode, the shape's existing effects are
                                        // removed first, so the new animation does not stack on
                                        // top of them.
                                        if (bEffectCatAssign && bProcessAnimation && iProcessAnimation == 2)
                                        {
                                            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effList = PowerPointTools2.PowerPointHelpers.GetMainEffects(pair.Key);
                                            foreach (var v in effList)
                                            {
                                                v.Delete();
                                            }
                                        }
                                        // Unlike the lead shape, the result is ignored here. A
                                        // shape that fails to animate is simply left as it is.
                                        TryApplyAnimation(slide, pair.Key, pair.Value, paras, dicGiphyConfig, false, pageInfo.Count > 0 ? (pageInfo.ContainsKey(pageCat) ? pageInfo[pageCat].Quality : pageInfo.ElementAt(0).Value.Quality) : 2);
                                    }
                                }
                            }
                        }
                    }
                }
                // The same media node also holds the timing, advance and transition attributes
                // read further down. It may be absent, and each read checks for null.
                System.Xml.XmlNode nodeMedia = config.SelectSingleNode(Resources3.StringTable.GetString2(79054));
                if (nodeMedia != null && (nodeMedia as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79122)))
                {
                    // The file path is built from vbPath, a fixed prefix and the attribute value.
                    // Nothing happens if the file does not exist.
                    string strMusicPath = CombinePath(vbPath, Resources3.StringTable.GetString2(80022) + (nodeMedia as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79122)));
                    if (System.IO.File.Exists(strMusicPath))
                    {
                        try
                        {
                            // A blank slide is inserted as the first slide of the presentation to
                            // hold the media shape.
                            Microsoft.Office.Interop.PowerPoint.Slide oPptSld = selPresent.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                            Microsoft.Office.Interop.PowerPoint.Shape musicShape = null;
                            // AddMediaObject2 is used only when running in PowerPoint with an
                            // appVersion above 2. It is called with link set to false and
                            // save-with-document set to true.
                            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.PowerPoint)
                            {
                                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2)
                                {
                                    musicShape = oPptSld.Shapes.AddMediaObject2(strMusicPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, 10f, 10f);
                                }
                            }
                            // Otherwise the file is copied into a folder under the common data
                            // path and added from there. A failed copy is ignored, in which case
                            // AddMediaObject may throw and the warning dialog below is shown.
                            if (musicShape == null)
                            {
                                string strNewPath = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(59712);
                                SyvoMex.PathHelper.DirectoryCreate(strNewPath);
                                strNewPath = CombinePath(strNewPath, System.IO.Path.GetFileName(strMusicPath));
                                try
                                {
                                    System.IO.File.Copy(strMusicPath, strNewPath, true);
                                }
                                catch
                                {
                                }
                                musicShape = oPptSld.Shapes.AddMediaObject(strNewPath, 0f, 0f, 10f, 10f);
                            }
                            if (musicShape != null)
                            {
                                // The play settings hide the icon while it is idle, start playback
                                // on entry, loop, and keep playing for up to 999 slides, so the
                                // media runs through the show.
                                musicShape.AnimationSettings.PlaySettings.HideWhileNotPlaying = Microsoft.Office.Core.MsoTriState.msoTrue;
                                musicShape.AnimationSettings.PlaySettings.PlayOnEntry = Microsoft.Office.Core.MsoTriState.msoTrue;
                                musicShape.AnimationSettings.PlaySettings.PauseAnimation = Microsoft.Office.Core.MsoTriState.msoFalse;
                                musicShape.AnimationSettings.PlaySettings.LoopUntilStopped = Microsoft.Office.Core.MsoTriState.msoTrue;
                                musicShape.AnimationSettings.PlaySettings.RewindMovie = Microsoft.Office.Core.MsoTriState.msoTrue;
                                musicShape.AnimationSettings.PlaySettings.StopAfterSlides = 999;
                                // The effects for the media shape are reordered through the
                                // ShapeAnimator's ReorderEffectsForShapes, with 0 and false as its
                                // arguments.
                                SlideAnimation2.ShapeAnimator.GetInstance().ReorderEffectsForShapes(new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> (){ musicShape, }, 0, false);
                            }
                            // The caller's slides list also gains the new slide at index 0, in
                            // line with its place in the presentation.
                            slides.Insert(0, oPptSld);
                        }
                        catch
                        {
                            // Any failure while adding the media shows a warning dialog. Whatever
                            // had been added before the failure, such as the new slide, stays in
                            // the presentation.
                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(80038), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                        }
                    }
                }
                // Holds a map from 0-based slide index to a timing value, read from ';'-separated
                // "index,value" pairs. The first pair for an index wins, and unparsable parts are
                // skipped. Key -1 holds the default value, and key -2 switches on wrap-around
                // lookup.
                System.Collections.Generic.Dictionary<int, float> slideTransitionTimingScales = new System.Collections.Generic.Dictionary<int, float> ();
                if (nodeMedia != null && (nodeMedia as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79136)))
                {
                    string[] parts = (nodeMedia as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79136)).Split(new char[]{ ';' });
                    foreach (string part in parts)
                    {
                        string[] vals = part.Split(new char[]{ ',' });
                        int n = 0;
                        float f = 0f;
                        if (vals.Length > 1 && int.TryParse(vals[0], out n) && float.TryParse(vals[1], out f) && !slideTransitionTimingScales.ContainsKey(n))
                        {
                            slideTransitionTimingScales.Add(n, f);
                        }
                    }
                }
                // Guarantees a default value, so every slide resolves to some number. When the
                // config gives none, that value is 1.
                if (!slideTransitionTimingScales.ContainsKey(-1))
                {
                    slideTransitionTimingScales.Add(-1, 1f);
                }
                // The attribute text must be "True" or "False" in any case. Other text makes
                // Convert.ToBoolean throw, which ends the method through the outer catch.
                bool bAdvanceTime = true;
                if (nodeMedia != null && (nodeMedia as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79148)))
                {
                    bAdvanceTime = System.Convert.ToBoolean((nodeMedia as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79148)));
                }
                // Holds a map from 0-based slide index to a PpEntryEffect value, parsed the same
                // way as the timing list. The first pair for an index wins.
                System.Collections.Generic.Dictionary<int, int> slideTransitionEffect = new System.Collections.Generic.Dictionary<int, int> ();
                if (nodeMedia != null && (nodeMedia as System.Xml.XmlElement).HasAttribute(Resources3.StringTable.GetString2(79172)))
                {
                    string[] parts = (nodeMedia as System.Xml.XmlElement).GetAttribute(Resources3.StringTable.GetString2(79172)).Split(new char[]{ ';' });
                    foreach (string part in parts)
                    {
                        string[] vals = part.Split(new char[]{ ',' });
                        int n = 0;
                        int m = 0;
                        if (vals.Length > 1 && int.TryParse(vals[0], out n) && int.TryParse(vals[1], out m) && !slideTransitionEffect.ContainsKey(n))
                        {
                            slideTransitionEffect.Add(n, m);
                        }
                    }
                }
                // This loop covers every slide in the presentation, including slides not in the
                // given list and the media slide.
                var slideSet = selPresent.Slides;
                for (int i = 1; i <= slideSet.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide curPlSlide = slideSet[i];
                    // bAdvanceTime true turns AdvanceOnTime on.
                    curPlSlide.SlideShowTransition.AdvanceOnTime = (bAdvanceTime ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
                    try
                    {
                        // With no configured effects, the slide's existing entry effect is left
                        // untouched.
                        if (slideTransitionEffect.Count > 0)
                        {
                            Microsoft.Office.Interop.PowerPoint.PpEntryEffect entryEffect = Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone;
                            // A lone -1 entry applies one effect to every slide. Otherwise the
                            // index wraps by the total entry count. With keys 0, 1 and 2, slide 5
                            // uses key (5-1)%3 = 1.
                            if (slideTransitionEffect.Count == 1 && slideTransitionEffect.ContainsKey(-1))
                            {
                                entryEffect = (Microsoft.Office.Interop.PowerPoint.PpEntryEffect)slideTransitionEffect[-1];
                            }
                            else
                            {
                                // The wrap uses the count of all keys, negative ones included.
                                // With keys -1 and 0, slide 2 looks up key 1, the lookup throws,
                                // and the empty catch leaves that slide's effect unchanged.
                                entryEffect = (Microsoft.Office.Interop.PowerPoint.PpEntryEffect)slideTransitionEffect[(i - 1) % slideTransitionEffect.Count];
                            }
                            curPlSlide.SlideShowTransition.EntryEffect = entryEffect;
                        }
                    }
                    catch
                    {
                    }
                    // With key -2 present, indexes wrap modulo the number of non-negative keys.
                    // For keys -2, -1, 0 and 1 that number is 2, so slide 6 looks up
                    // (6-1)%2 = 1. Without -2 the plain 0-based index is used.
                    int musicAdvancedDelay = slideTransitionTimingScales.ContainsKey(-2) ? ((i - 1) % System.Math.Max(1, slideTransitionTimingScales.Keys.Count((int k) => k >= 0))) : (i - 1);
                    // Slides carrying this tag keep their current timing and animation lengths.
                    if (!PowerPointTools2.PowerPointHelpers.SlideHasTag(curPlSlide, Resources3.StringTable.GetString2(57868)))
                    {
                        float f = 1f;
                        // An index with no configured value falls back to the -1 default.
                        if (slideTransitionTimingScales.ContainsKey(musicAdvancedDelay))
                        {
                            f = slideTransitionTimingScales[musicAdvancedDelay];
                        }
                        else
                        {
                            f = (slideTransitionTimingScales.ContainsKey(-1) ? slideTransitionTimingScales[-1] : 1f);
                        }
                        // For slides that advance on click, the value becomes the transition's
                        // Duration. For the rest it becomes AdvanceTime.
                        if (curPlSlide.SlideShowTransition.AdvanceOnClick == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            curPlSlide.SlideShowTransition.Duration = f;
                        }
                        else
                        {
                            curPlSlide.SlideShowTransition.AdvanceTime = f;
                        }
                        // Only slides that advance on time get their effects fitted into the
                        // slide's advance time.
                        if (curPlSlide.SlideShowTransition.AdvanceOnClick != Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> ();
                            effects = PowerPointTools2.PowerPointHelpers.GetSlideEffects(curPlSlide);
                            if (effects != null && effects.Count > 0)
                            {
                                float totalDuration = AnimationTools2.AnimationHelper.GetSlideDuration(curPlSlide);
                                // Timings are scaled only when the animations run longer than a
                                // positive advance time. With an AdvanceTime of 4 and a total of
                                // 10 seconds, the factor is 0.4. An AdvanceTime of 0 leaves the
                                // timings unscaled.
                                if (totalDuration > curPlSlide.SlideShowTransition.AdvanceTime && curPlSlide.SlideShowTransition.AdvanceTime > 0f)
                                {
                                    AnimationDemo.AnimationSettingsForm.ScaleEffectTimings(effects, curPlSlide.SlideShowTransition.AdvanceTime / totalDuration);
                                }
                            }
                        }
                    }
                }
                // S_OK is returned even when individual entries, shapes, the media or transition
                // effects failed and were skipped by the inner catches.
                return SyvoMex.HRESULT.S_OK;
            }
            catch (System.SystemException)
            {
                // Only SystemException is turned into S_FAILED. Other exception types propagate to
                // the caller.
                return SyvoMex.HRESULT.S_FAILED;
            }
        }
    }
}
