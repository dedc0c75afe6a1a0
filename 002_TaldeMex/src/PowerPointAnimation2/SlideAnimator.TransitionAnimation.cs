/*
 * Stacks the shapes of a PowerPoint shape range on one another and gives each shape a pair of
 * animations in the slide's main sequence, one that starts with the previous item and one that
 * waits for a click. ApplyAnimation first reads a comma-separated option string into an animation
 * kind and a direction index. It then resizes every shape to the last shape of the range along one
 * axis and centers it there, keeping each shape's own aspect-ratio lock. The kind then picks the
 * path: 3 and 4 go to a shape animator, 0 builds Peek pairs, 1 builds custom width/X or height/Y
 * pairs, and any other kind loads two effects from an XML stream or file. Last, it writes color
 * tags and registered color indexes onto each shape and a tag onto the slide, ignoring any error
 * in that step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PowerPointAnimation2
{
    /// <summary>
    /// 日常操作
    /// </summary>
    partial class SlideAnimator
    {
        /// <summary>
        /// 添加切换效果
        /// </summary>
        /// <param name="转场方向">转场方向</param>
        /// <param name="shps">需要处理的图形列表</param>
        /// <param name="delay">动画类型,全局动画指向</param>
        /// <param name="Path">动画效果文件的路径</param>
        /// <param name="ms">动画效果数据流</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyAnimation(SlideAnimation.SlideAnimator.AnimationDirection 转场方向, Microsoft.Office.Interop.PowerPoint.ShapeRange shps, string delay = "", string Path = "", Stream ms = null)
        {
            // The kind picks the branch below: 3 or 4 go to the shape animator, 0 builds Peek
            // effects, 1 builds custom property effects, and any other value loads effects from
            // the stream or file. It stays 0 when delay is empty or its first field is not a
            // number.
            int 动画类型 = 0;
            int 全局动画指向 = 0;
            // For delay "3,1" the kind becomes 3 and the direction index 1. The second field is
            // read only if the first one parses, so "x,1" leaves both values at 0. The third field
            // is parsed into k but nothing else here reads it.
            if (delay != "")
            {
                string[] params1 = delay.Split(',');
                int i = 0;
                int j = 0;
                int k = 0;
                if (params1.Length > 0 && int.TryParse(params1[0], out i))
                {
                    动画类型 = i;
                    if (params1.Length > 1 && int.TryParse(params1[1], out j))
                    {
                        全局动画指向 = j;
                    }
                    if (params1.Length > 2)
                    {
                        int.TryParse(params1[2], out k);
                    }
                }
            }
            // Interop shape ranges count from 1, so index Count is the last shape. Every shape in
            // the range, this one included, is sized and centered against it.
            Microsoft.Office.Interop.PowerPoint.Shape last = shps[shps.Count] as Microsoft.Office.Interop.PowerPoint.Shape;
            Microsoft.Office.Core.MsoTriState hw = Microsoft.Office.Core.MsoTriState.msoFalse;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in shps)
            {
                hw = shp.LockAspectRatio;
                shp.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                // Horizontal directions match the height and the others match the width. For
                // example, with the last shape at 100×50 and a 200×200 shape, Directin_H sets the
                // height to 50, and the locked ratio makes the width 50 as well.
                if (转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                {
                    shp.Height = last.Height;
                }
                else
                {
                    shp.Width = last.Width;
                }
                // Centering comes after the resize, so the new size is the one placed on the
                // reference shape's center.
                ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(shp, last);


                shp.LockAspectRatio = hw;
            }
            // The slide that owns the range supplies the main animation sequence and is also
            // passed to RegisterShapeId during tagging. The as-cast gives null when the parent is
            // not a Slide.
            Microsoft.Office.Interop.PowerPoint.Slide slide = shps.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
            if (动画类型 == 3 || 动画类型 == 4)
            {
                // The kind maps to 0 for 3 and to 1 for 4. The direction maps to 1 for
                // Directin_H1, 2 for Directin_V, 0 for Directin_H and 3 for any other value. The
                // direction index from delay is passed on unchanged.
                SlideAnimation2.ShapeAnimator.GetInstance().AnimateShapeRange(shps, 动画类型 == 3 ? 0 : 1, 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1 ? 1 : 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? 2 : 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? 0 : 3, 全局动画指向);
            }
            else
            {
                // These variables are reassigned for every shape, so after the loop each one holds
                // only the effect made for the last shape.
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx1;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx2;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx3;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx4;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx5;
                Microsoft.Office.Interop.PowerPoint.AnimationBehavior cx;
                Microsoft.Office.Interop.PowerPoint.AnimationPoint cxp;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx6;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx7;
                Microsoft.Office.Interop.PowerPoint.AnimationBehavior cxd;
                Microsoft.Office.Interop.PowerPoint.AnimationPoint cxpd;
                Microsoft.Office.Interop.PowerPoint.Effect AnimationEx8;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shps)
                {
                    if (0 == 动画类型)
                    {
                        // Index -1 adds the effect at the end of the main sequence, so effects
                        // follow shape order and each shape's entrance comes directly before its
                        // exit.
                        AnimationEx = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        // The entrance plays together with the item before it, and the exit added
                        // next waits for a click. One click therefore ends one shape's pair, and
                        // the next shape's entrance starts with it.
                        AnimationEx.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        if (转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                        {
                            if (转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H)
                            {
                                AnimationEx.EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
                                // Behaviors and Points are 1-based. For Directin_H the entrance
                                // sets the first point of behavior 2 to 0.4 and the filter of
                                // behavior 3 to Right.
                                AnimationEx.Behaviors[2].PropertyEffect.Points[1].Value = 0.4f;
                                AnimationEx.Behaviors[3].FilterEffect.Subtype = Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                                // The second Peek keeps its on-click trigger and becomes an exit
                                // effect through Exit, with its direction set to Right.
                                AnimationEx1 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                                AnimationEx1.EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                                AnimationEx1.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            }
                            else
                            {
                                // Directin_H1 mirrors Directin_H: the entrance uses Right, 0.6 and
                                // a Left filter.
                                AnimationEx.EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                                AnimationEx.Behaviors[2].PropertyEffect.Points[1].Value = 0.6f;
                                AnimationEx.Behaviors[3].FilterEffect.Subtype = Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                // In this branch Exit is set before the other settings. The exit
                                // then gets its filter on behavior 2 and its point values on
                                // behavior 1, with both points of behavior 1 set to 0.4, unlike
                                // the Directin_H exit.
                                AnimationEx2 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                                AnimationEx2.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                AnimationEx2.EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                                AnimationEx2.Behaviors[2].FilterEffect.Subtype = Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft;
                                AnimationEx2.Behaviors[1].PropertyEffect.Points[1].Value = 0.4f;
                                AnimationEx2.Behaviors[1].PropertyEffect.Points[2].Value = 0.4f;
                            }
                        }
                        else if (转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V)
                        {
                            // For Directin_V the entrance keeps its default Peek direction, gets
                            // 0.4 and a Down filter, and the exit keeps all its defaults.
                            AnimationEx.Behaviors[2].PropertyEffect.Points[1].Value = 0.4f;
                            AnimationEx.Behaviors[3].FilterEffect.Subtype = Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                            AnimationEx3 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            AnimationEx3.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;

                        }
                        else
                        {
                            // Any direction that is not horizontal and not Directin_V lands here.
                            // The entrance gets 0.6 and an Up filter; the exit goes Up with both
                            // points of behavior 1 at 0.4.
                            AnimationEx.Behaviors[2].PropertyEffect.Points[1].Value = 0.6f;
                            AnimationEx.Behaviors[3].FilterEffect.Subtype = Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp;
                            AnimationEx4 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            AnimationEx4.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            AnimationEx4.EffectParameters.Direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
                            AnimationEx4.Behaviors[1].PropertyEffect.Points[1].Value = 0.4f;
                            AnimationEx4.Behaviors[1].PropertyEffect.Points[2].Value = 0.4f;
                        }
                    }
                    else if (1 == 动画类型)
                    {
                        // Kind 1 builds two mirrored custom effects per shape: width with X for
                        // the horizontal directions, height with Y for the others.
                        if (转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                        {
                            // The first half starts with the previous item and animates width from
                            // 0 to 0.4. It also moves X through two points, at time 0 and time 1.
                            AnimationEx5 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            AnimationEx5.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                            cx = AnimationEx5.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cx.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
                            cx.PropertyEffect.From = 0f;
                            cx.PropertyEffect.To = 0.4f;
                            cx = AnimationEx5.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cx.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX;
                            cxp = cx.PropertyEffect.Points.Add(-1);
                            cxp.Time = 0;
                            cxp.Value = 0f;
                            // Only the start point of the X motion has a formula. It is "0-0.25"
                            // for Directin_H and "-width/2" for Directin_H1, and the second half
                            // swaps these two formulas.
                            cxp.Formula = 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? "0-0.25" : "-width/2";
                            cxp = cx.PropertyEffect.Points.Add(-1);
                            cxp.Time = 1;
                            cxp.Value = 0f;

                            // The second half waits for a click and runs the width from 0.4 back
                            // to 0, reversing the first half.
                            AnimationEx6 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            AnimationEx6.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                            cx = AnimationEx6.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cx.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
                            cx.PropertyEffect.From = 0.4f;
                            cx.PropertyEffect.To = 0f;
                            cx = AnimationEx6.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cx.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimX;
                            cxp = cx.PropertyEffect.Points.Add(-1);
                            cxp.Time = 0;
                            cxp.Value = 0f;
                            cxp.Formula = 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? "-width/2" : "0-0.25";
                            cxp = cx.PropertyEffect.Points.Add(-1);
                            cxp.Time = 1;
                            cxp.Value = 0f;
                            // Whatever behavior sits at index 1 of the second half is removed. Any
                            // exception from the delete is swallowed, so the loop goes on to the
                            // next shape either way.
                            try
                            {
                                AnimationEx6.Behaviors[1].Delete();
                            }
                            catch { }
                        }
                        else
                        {
                            // The vertical pair follows the same pattern with height and Y. The Y
                            // start formula is "0-0.375" for Directin_V and "-height/2" for other
                            // non-horizontal directions.
                            AnimationEx7 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            AnimationEx7.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                            cxd = AnimationEx7.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cxd.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
                            cxd.PropertyEffect.From = 0f;
                            cxd.PropertyEffect.To = 0.4f;
                            cxd = AnimationEx7.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cxd.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY;
                            cxpd = cxd.PropertyEffect.Points.Add(-1);
                            cxpd.Time = 0;
                            cxpd.Value = 0f;
                            cxpd.Formula = 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? "0-0.375" : "-height/2";
                            cxpd = cxd.PropertyEffect.Points.Add(-1);
                            cxpd.Time = 1;
                            cxpd.Value = 0f;


                            // The second vertical half waits for a click, takes height from 0.4 to
                            // 0, and swaps the Y formulas of the first half.
                            AnimationEx8 = slide.TimeLine.MainSequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            AnimationEx8.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                            cxd = AnimationEx8.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cxd.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
                            cxd.PropertyEffect.From = 0.4f;
                            cxd.PropertyEffect.To = 0f;
                            cxd = AnimationEx8.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            cxd.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimY;
                            cxpd = cxd.PropertyEffect.Points.Add(-1);
                            cxpd.Time = 0;
                            cxpd.Value = 0f;
                            cxpd.Formula = 转场方向 == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? "-height/2" : "0-0.375";
                            cxpd = cxd.PropertyEffect.Points.Add(-1);
                            cxpd.Time = 1;
                            cxpd.Value = 0f;
                            // The delete is done the same way as for the horizontal pair, and a
                            // failure is ignored.
                            try
                            {
                                AnimationEx8.Behaviors[1].Delete();
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // For any other kind a non-null stream is used in preference to Path. If
                        // there is no stream and Path is empty, txt stays null and the shape gets
                        // no animation.
                        Microsoft.Office.Interop.PowerPoint.Effect txt = null;
                        if (ms != null)
                        {
                            // Item 1 of group Sp_Normal, index 0, is read as the first effect for
                            // this shape. Item 2 of the same group is read below as the second
                            // effect.
                            txt = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(ms, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, shape, null);
                        }
                        else if (Path != "")
                        {
                            txt = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(Path, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, shape, null);
                        }
                        if (txt != null)
                        {
                            // As in the other branches, the first loaded effect starts with the
                            // previous item and the second one waits for a click.
                            txt.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            Microsoft.Office.Interop.PowerPoint.Effect txt1 = null;
                            if (ms != null)
                            {
                                txt1 = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(ms, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 2, shape, null);
                            }
                            else if (Path != "")
                            {
                                txt1 = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(Path, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 2, shape, null);
                            }
                            if (txt1 != null)
                            {
                                txt1.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                            }
                            else
                            {
                                // When the second effect cannot be loaded, the first one is
                                // deleted so the shape is not left with only one half of its pair.
                                txt.Delete();
                            }
                        }
                    }
                }
            }
            // Any exception during tagging is swallowed. The resizing and the effects added above
            // stay as they are, and the method still returns S_OK.
            try
            {
                // A single tick count is taken once and written into the ForeColor0 tag of every
                // shape that has no text.
                string ts = DateTime.Now.Ticks.ToString();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shps)
                {
                    // A shape counts as text only when it has a text frame, the frame reports
                    // text, and the text is not empty. Otherwise it takes the else path and gets
                    // the fixed tag values together with the tick stamp.
                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.TextRange.Text != "")
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_FontFillColor", "_PExTags_TextRange_FontFillColorType");//备份字色
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_BackColorBackColorType", "_PExTags_TextRange_BackColorBackColorType0");//背景色
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_ForeColor", "_PExTags_TextRange_ForeColor0");//前景色
                        // The font fill color is resolved to RGB and registered for the slide.
                        // When the result is not -1, the color kind Color_Theme and the returned
                        // index are stored as two further tags.
                        int cp = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor),"");
                        if (cp != -1)
                        {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_FontFillColor_ColorIndex", SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_FontFillColor_Color_Index", cp.ToString());
                        }
                    }
                    else
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_FontFillColor", "_PExTags_TextRange_FontFillColor");
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_BackColorBackColorType", "_PExTags_TextRange_BackColorBackColorType");//背景色
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_ForeColor", "_PExTags_TextRange_ForeColor1");//前景色
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_TextRange_ForeColor0", ts);//前景色
                    }
                    // The fill color is registered only for a visible solid fill. Gradient,
                    // picture and hidden fills get no index tags.
                    if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid && shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        int cp = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor),"");
                        if (cp != -1)
                        {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_Fill_ForeColor_ColorIndex", SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_Fill_ForeColor_Color_Index", cp.ToString());
                        }
                    }
                    // The line color is registered only when the outline is visible, and its index
                    // tags are written in the same way as for the fill.
                    if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        int cp = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor),"");
                        if (cp != -1)
                        {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_Line_ForeColor_ColorIndex", SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "_PExTags_Line_ForeColor_Color_Index", cp.ToString());
                        }
                    }
                }
                // The slide tag is written after every shape has been handled. The whole range is
                // then passed to TagShapes in one call.
                PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, "_PExTags_CurrentPptVersion", "17102016");//当前版本号
                SlideAnimation.SlideAnimator.GetInstance().TagShapes(shps, "");
            }
            catch { }
            // S_OK is returned on every path that gets this far, whether or not any effect was
            // found or added.
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
