/*
 * Converts PowerPoint shapes into shapes pasted back from an enhanced metafile, and moves tags,
 * picture effects, formatting and animation from one shape to another. ReplaceWithMetafile and
 * PasteAsMetafileShape follow one path. They pick up the source's formatting and keep a copy of it
 * when it has effects. They then paste the clipboard as a metafile, ungroup it twice and delete
 * all but the last piece. That piece goes to the source's z-order and centre, takes the picked-up
 * formatting and gets the animation from the kept copy. Both rely on the clipboard already holding
 * the content and on the pasted shapes landing last in the slide's collection. NormalizeShape
 * routes autoshapes through ReplaceWithMetafile or an office command, and lines through
 * ConvertToLineSegment, swallowing most failures.
 */
using System;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using Dialogs3;
using PowerPointTools2;
using SyvoMex;
using Resources3;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Copies each tag of source onto target through SetShapeTag, walking the 1-based Tags
        /// collection by index; a source with no tags leaves target untouched, and tags on target
        /// whose names source lacks are not removed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyTags(Shape source, Shape target)
        {
            if (source.Tags.Count > 0)
            {
                for (int i = 1; i <= source.Tags.Count; i++)
                {
                    PowerPointHelpers.SetShapeTag(target, source.Tags.Name(i), source.Tags.Value(i));
                }
            }
        }


        /// <summary>
        /// Rebuilds shapeFrom's picture effects on shapeTo, only when shapeTo is a picture or has a
        /// textured or picture fill. Each source effect is inserted by type and its parameters are
        /// copied pairwise up to the smaller count: with 5 source and 3 target parameters, only the
        /// first 3 are set. A failing effect is skipped, and any other failure ends the copy
        /// silently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyPictureEffects(Shape shapeFrom, Shape shapeTo)
        {
            try
            {
                // PowerPoint2010才能复制图片效果
                // 【已验证】如果是低版本PowerPoint有效果， 将会导致崩溃
                // PowerPoint2010为了区分使用0+version计算app
                if ((int)AnimationStore.CurrentAnimation.AppType == 0 && (int)AnimationStore.CurrentAnimation.appVersion <= 2)
                {
                    return;
                }



                // WPS hosts are skipped too, so nothing is copied there.
                if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    return;
                }


                if (shapeFrom.Fill.PictureEffects.Count > 0)
                {
                    if (shapeTo.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shapeTo.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured || shapeTo.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                    {
                        for (int i = 1; i <= shapeFrom.Fill.PictureEffects.Count; i++)
                        {
                            Microsoft.Office.Core.PictureEffect pictureEffect = shapeFrom.Fill.PictureEffects[i];
                            // Clearing is tied to the first iteration so that effects inserted in
                            // later iterations are not deleted again.
                            if (i == 1 && shapeTo.Fill.PictureEffects.Count > 0)
                            {
                                try
                                {
                                    // The target's existing effects are cleared before the first
                                    // insert, so effects already on the target are not kept.
                                    while (shapeTo.Fill.PictureEffects.Count > 0)
                                    {
                                        // Index 1 is deleted each time because the remaining
                                        // effects shift down; a delete that throws ends the
                                        // clearing and leaves the rest.
                                        shapeTo.Fill.PictureEffects[1].Delete();
                                    }
                                }
                                catch { }
                            }
                            try
                            {
                                // Position -1 appends after the effects already inserted, keeping
                                // the source order.
                                Microsoft.Office.Core.PictureEffect pictureEffect2 = shapeTo.Fill.PictureEffects.Insert(pictureEffect.Type, -1);
                                for (int j = 1; j <= pictureEffect2.EffectParameters.Count && j <= pictureEffect.EffectParameters.Count; j++)
                                {
                                    pictureEffect2.EffectParameters[j].Value = pictureEffect.EffectParameters[j].Value;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces cshpA with a metafile rendering taken from the clipboard, so the caller must
        /// copy the shape first, as NormalizeShape does. On success cshpA is reassigned through ref
        /// to the new shape; if the second ungroup yields one shape, cshpA still refers to the
        /// original.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReplaceWithMetafile(Slide sldA, ref Shape cshpA)
        {
            // Without a selection, only a warning dialog is shown and cshpA is left alone.
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }

            // PickUp stores cshpA's formatting so that Apply can put it on the replacement later.
            cshpA.PickUp();
            bool isShapeFrom = false;
            Shape ShapePickShape = null;
            // The copy is kept only for shapes with effects, as the source of the animation moved
            // onto the replacement at the end.
            if (PowerPointHelpers.HasAnyEffect(cshpA))
            {
                isShapeFrom = true;
                ShapePickShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(cshpA, true, true, true);
            }

            ShapeRange cshrA = sldA.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile,
                                                        MsoTriState.msoFalse,
                                                        "",
                                                        0,
                                                        "",
                                                        MsoTriState.msoFalse);
            // The result of this ungroup is discarded; the converted shapes are found again below
            // as the last shape on the slide.
            cshrA[1].Ungroup();


            // 为了确保粘贴出来的图形被选择，后面的代码需要正确识别出新图形
            try
            {
                // If Select throws, the finally block still runs and the exception then reaches
                // the caller.
                cshrA.Select(MsoTriState.msoTrue);
            }
            finally
            {
                // 如果选择失败， 粘贴了大量shape
                cshrA = sldA.Shapes[sldA.Shapes.Count].Ungroup();

                // With more than one piece, pieces 1 to Count-1 are selected and deleted so only
                // the last survives: for 4 pieces the loop adds 2 and 3 to piece 1's selection,
                // and those three are deleted, leaving piece 4.
                if (cshrA.Count > 1)
                {
                    _Application app = AnimationStore.CurrentAnimation.Application;
                    // Clearing the selection first keeps other shapes out of the range deleted
                    // below.
                    app.ActiveWindow.Selection.Unselect();
                    cshrA[1].Select(MsoTriState.msoTrue);
                    for (int i = 2; i <= cshrA.Count - 1; i++)
                    {
                        cshrA[i].Select(MsoTriState.msoFalse);
                    }
                    PowerPointHelpers.GetSelectedShapeRange().Delete();

                    // -1 is passed to SetShapeZOrder when the ZOrderPosition feature is
                    // unavailable.
                    int ShapeZOrderPosition = OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition) ? cshpA.ZOrderPosition : -1;
                    float ShapeLeft = cshpA.Left;
                    float ShapeTop = cshpA.Top;
                    string ShapeName = cshpA.Name;
                    // After the deletion, the surviving piece is read back as the last shape on
                    // the slide.
                    Shape pastedShape = sldA.Shapes[sldA.Shapes.Count];
                    GetInstance().SetShapeZOrder(pastedShape, ShapeZOrderPosition);
                    GetInstance().CenterOnShape(pastedShape, cshpA);
                    // If Delete throws, cshpA keeps the original; if Apply throws, the replacement
                    // lacks the picked-up formatting. Either error is swallowed.
                    try
                    {
                        cshpA.Delete();
                        cshpA = pastedShape;
                        pastedShape.Apply();
                    }
                    catch { }
                    // Animation comes from the kept copy, which is then removed so only the
                    // replacement remains.
                    if (isShapeFrom && ShapePickShape != null)
                    {
                        SlideAnimation2.ShapeAnimator.CopyShapeAnimation(ShapePickShape, pastedShape, false, false);
                        ShapePickShape.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Autoshapes whose connector type reads as other than mixed are copied and replaced
        /// through ReplaceWithMetafile, lines go through ConvertToLineSegment, and other types
        /// return unchanged. The returned reference may be a new shape, since shpA is reassigned by
        /// ref or by the conversion; errors are swallowed and the latest shpA is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape NormalizeShape(Shape shpA)
        {
            try
            {
                Application appA = AnimationStore.CurrentAnimation.Application;
                Slide sldCurrent = PowerPointHelpers.GetOwningSlide(shpA);
                if (shpA.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                {
                    // 调整形状的节点时会导致Connector完全脱掉
                    // 对connecttor类型添加判断
                    bool bShapeTypeErr = true;
                    // bShapeTypeErr is still true only when the exception comes from reading
                    // ConnectorFormat, which selects the fallback below; failures after it is
                    // cleared are ignored.
                    try
                    {
                        if (shpA.ConnectorFormat.Type != MsoConnectorType.msoConnectorTypeMixed)
                        {
                            bShapeTypeErr = false;
                            // Copying puts the shape on the clipboard, which ReplaceWithMetafile
                            // pastes from.
                            PowerPointClipboard.PowerPointHelper2.CopyShape(shpA);
                            ReplaceWithMetafile(sldCurrent, ref shpA);
                        }
                    }
                    catch (System.SystemException)
                    {
                        if (bShapeTypeErr)
                        {
                            try
                            {
                                // The fallback keeps the same pickup and animation steps as
                                // ReplaceWithMetafile but changes the shape in place with an
                                // office command named in the string table, not a metafile paste.
                                shpA.Select(MsoTriState.msoTrue);
                                shpA.PickUp();
                                bool isShapeFrom = false;
                                Shape ShapePickShape = null;
                                if (PowerPointHelpers.HasAnyEffect(shpA))
                                {
                                    isShapeFrom = true;
                                    ShapePickShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shpA, true, true, true);
                                }

                                PowerPointHelper.ExcutemCmd(appA, StringTable.GetString2(62134));
                                // cY（mso指令）执行后导致形状调整大小，在单次click情况下尤其明显
                                shpA.Select(MsoTriState.msoTrue);
                                shpA.Apply();

                                if (isShapeFrom && ShapePickShape != null)
                                {
                                    SlideAnimation2.ShapeAnimator.CopyShapeAnimation(ShapePickShape, shpA, false, false);
                                    ShapePickShape.Delete();
                                }
                            }
                            catch (System.SystemException)
                            {
                                // 没有完成调整
                                // 当形状的所有点的位置都越界（比如反弯箭头），这个功能会失效
                                shpA.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, 0, 0, 0, 0, 0, 0);
                                // Inserting a node at 1 and deleting node 2 is the last resort; an
                                // exception here reaches the outer handler and is swallowed.
                                shpA.Nodes.Delete(2);
                            }
                        }

                    }
                }
                else if (shpA.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                {
                    shpA = GetInstance().ConvertToLineSegment(shpA, null, true);
                }
                else
                {
                    return shpA;
                }
            }
            catch 
            {
            }
            // Reached after conversion or a swallowed error, so the caller may get the original, a
            // replacement or a partly changed shape.
            return shpA;
        }

        /// <summary>
        /// Works like ReplaceWithMetafile but returns the new shape. It defaults shpA to the first
        /// selected shape and sldCurrent to its owning slide, sizes the result to shpA, and can
        /// keep shpA. The clipboard must already hold the content to paste.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape PasteAsMetafileShape(Shape shpA, bool keepShapeA = false, Slide sldCurrent = null)
        {
            Shape resultShape = null;
            // The warning appears only when no shape is passed and none is selected; null is
            // returned.
            if (shpA == null && !PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return resultShape;
            }
            shpA = shpA == null ? PowerPointHelpers.GetSelectedShapeRange()[1] : shpA;
            sldCurrent = sldCurrent == null ? PowerPointHelpers.GetOwningSlide(shpA) : sldCurrent;
            shpA.PickUp();
            bool isShapeFrom = false;
            Shape ShapePickShape = null;
            if (PowerPointHelpers.HasAnyEffect(shpA))
            {
                isShapeFrom = true;
                ShapePickShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shpA, true, true, true);
            }

            ShapeRange cshrA = sldCurrent.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile,
                                                               MsoTriState.msoFalse,
                                                               "",
                                                               0,
                                                               "",
                                                               MsoTriState.msoFalse);
            cshrA[1].Ungroup();
            // No selection step sits between the two ungroups here; the second works on the last
            // shape on the slide.
            cshrA = sldCurrent.Shapes[sldCurrent.Shapes.Count].Ungroup();
            
            // When this ungroup yields one shape or none, null is returned and shpA stays on the
            // slide.
            if (cshrA.Count > 1)
            {
                _Application app = AnimationStore.CurrentAnimation.Application;
                app.ActiveWindow.Selection.Unselect();
                cshrA[1].Select(MsoTriState.msoTrue);
                for (int i = 2; i <= cshrA.Count - 1; i++)
                {
                    cshrA[i].Select(MsoTriState.msoFalse);
                }
                PowerPointHelpers.GetSelectedShapeRange().Delete();

                int ShapeZOrderPosition = OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition) ? shpA.ZOrderPosition : -1;
                float ShapeLeft = shpA.Left;
                float ShapeTop = shpA.Top;
                float ShapeWidth = shpA.Width;
                float ShapeHeight = shpA.Height;
                string ShapeName = shpA.Name;
                Shape pastedShape = sldCurrent.Shapes[sldCurrent.Shapes.Count];
                // The size is forced to shpA's before CenterOnShape, so the result matches the
                // source's width and height.
                pastedShape.Width = ShapeWidth;
                pastedShape.Height = ShapeHeight;
                GetInstance().SetShapeZOrder(pastedShape, ShapeZOrderPosition);
                GetInstance().CenterOnShape(pastedShape, shpA);
                try
                {
                    if (!keepShapeA)
                    {
                        shpA.Delete();
                    }
                    pastedShape.Apply();
                    // resultShape is set only after Apply succeeds, so a failure here returns null
                    // even though the pasted shape exists.
                    resultShape = pastedShape;
                }
                catch { }
                // The animation transfer still runs when Delete or Apply failed.
                if (isShapeFrom && ShapePickShape != null)
                {
                    SlideAnimation2.ShapeAnimator.CopyShapeAnimation(ShapePickShape, pastedShape, false, false);
                    ShapePickShape.Delete();
                }
            }
            return resultShape;
        }
    }
}
