/*
 * Builds click-triggered PowerPoint animations in a slide's main timeline sequence.
 * ApplyShapeAnimations sends each shape through AddShapeMotion, which adds one custom effect:
 * shapes fly in from off-slide and can optionally grow and spin to match a target shape.
 * MergeSlides moves the shapes of later selected slides onto the first one. It adds exit effects
 * so each earlier group disappears before the next pasted group, then deletes the emptied slides.
 * ChainTextShapeEffects and PairShapeEffects each build outgoing and incoming morph effects on a
 * destination slide. They collect these in creation order and hand the whole list to ShapeAnimator
 * to be positioned at index 1 of the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointAnimation2
{
    partial class SlideAnimator
    {
        /// <summary>
        /// Animates every shape in the list. With PointCustom, the last shape is the target whose
        /// centre, size and rotation the others move toward; any other direction passes no target.
        /// With PointCustom the list must hold at least one shape, since an empty list makes the
        /// index -1. Always returns S_OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyShapeAnimations(SlideAnimation.SlideAnimator.AnimationDirection enParams, Slide spSlide, List<Shape> lstAllShapes)
        {
            Shape spSecondShape = enParams == SlideAnimation.SlideAnimator.AnimationDirection.PointCustom ? lstAllShapes[lstAllShapes.Count - 1] : null;

            foreach (Shape shCurrentShape in lstAllShapes)
            {
                // The target is matched by reference and is not animated itself. When there is no
                // target, every shape is animated.
                if (shCurrentShape != spSecondShape)
                {
                    AddShapeMotion(enParams, spSlide, shCurrentShape, spSecondShape);
                }
            }

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Appends one custom on-click effect to the slide's main sequence with separate property
        /// behaviours for X, Y and, optionally, height, width and rotation. Each behaviour lasts
        /// 0.5 s and starts immediately, so all of them run together. End values are fractions of
        /// the slide size, so that PowerPoint's relative property values line up with the target
        /// shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddShapeMotion(SlideAnimation.SlideAnimator.AnimationDirection enParams, Slide spSlide, Shape spFirstShape, Shape spSecondShape = null, string strOption = "")
        {
            // The slide size is read once and used to turn the target's point coordinates into
            // slide-relative fractions.
            SizeF szSlideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            Effect efAdded = spSlide.TimeLine.MainSequence.AddEffect(spFirstShape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            AnimationBehavior beAnim;
            AnimationPoint pt;

            // 位置
            beAnim = efAdded.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1); // プロパティ
            beAnim.Timing.Duration = 0.5f; // 0.5秒
            beAnim.Timing.TriggerDelayTime = 0f; // すぐ実行
            beAnim.PropertyEffect.Property = MsoAnimProperty.msoAnimX; // X方向


            // Point times are fractions of the behaviour's duration, so 0 is the start of the 0.5
            // s and 1 is its end.
            pt = beAnim.PropertyEffect.Points.Add(-1);
            pt.Time = 0f;
            pt.Value = "-1"; // 左外
            pt = beAnim.PropertyEffect.Points.Add(-1);
            pt.Time = 1f;

            // PointStart always ends at the slide centre (0.5), even when a target is given. Every
            // other direction uses the target's centre, or 0.5 when there is no target.
            if (enParams == SlideAnimation.SlideAnimator.AnimationDirection.PointStart) // キーワード「始め」指定の場合
            {
                pt.Value = "0.5";
            }
            else // キーワード「終わり」指定
            {
                // Example: a target centred at X 240 on a 960-wide slide gives 240/960, written
                // "0.25". InvariantCulture keeps the decimal point as '.' under any system locale.
                pt.Value = spSecondShape == null ? "0.5" : (Layout.GeometryHelper.GetShapeCenter(spSecondShape).X / szSlideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            beAnim = efAdded.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1); // プロパティ
            beAnim.Timing.Duration = 0.5f; // 0.5秒
            beAnim.Timing.TriggerDelayTime = 0f; // すぐ実行
            beAnim.PropertyEffect.Property = MsoAnimProperty.msoAnimY; // Y方向

            pt = beAnim.PropertyEffect.Points.Add(-1);
            pt.Time = 0f;
            pt.Value = "0"; // 上外
            pt = beAnim.PropertyEffect.Points.Add(-1);
            pt.Time = 1f;

            if (enParams == SlideAnimation.SlideAnimator.AnimationDirection.PointStart) // キーワード「始め」指定の場合
            {
                pt.Value = "0.5";
            }
            else // キーワード「終わり」指定
            {
                // The same conversion applies on the vertical axis, e.g. centre Y 405 on a
                // 540-high slide gives "0.75".
                pt.Value = spSecondShape == null ? "0.5" : (Layout.GeometryHelper.GetShapeCenter(spSecondShape).Y / szSlideSize.Height).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            // 追加オプション「サイズ」の如何
            bool bSizeOption = false;
            // Options are '|'-separated "key,value" pairs, e.g. "size,true|angle,true". Entries
            // with fewer than two comma parts are ignored.
            if (strOption != "") // 追加オプション指定あり
            {
                string[] strParams = strOption.Split('|');
                if (strParams.Length > 0)
                {
                    foreach (string strParam in strParams)
                    {
                        string[] strValues = strParam.Split(',');
                        if (strValues.Length >= 2)
                        {
                            bool bVal1 = false; // 逐一初期化しています

                            // bool.TryParse accepts "true"/"false" in any letter case. An
                            // unparsable value leaves the flag unchanged, and a later "size" entry
                            // overrides an earlier one.
                            if (strValues[0] == "size" && bool.TryParse(strValues[1], out bVal1))
                            {
                                bSizeOption = bVal1;
                            }
                        }
                    }
                }
            }

            // サイズ
            if (bSizeOption)
            {
                beAnim = efAdded.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1); // プロパティ
                beAnim.Timing.Duration = 0.5f; // 0.5秒
                beAnim.Timing.TriggerDelayTime = 0f; // すぐ実行
                beAnim.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;

                pt = beAnim.PropertyEffect.Points.Add(-1);
                pt.Time = 0f;
                // The shape starts at a tiny height rather than exactly zero and grows to the
                // target's relative height.
                pt.Value = "0.0001"; // 高さゼロ

                pt = beAnim.PropertyEffect.Points.Add(-1);
                pt.Time = 1f;
                // Example: a 54-high target on a 540-high slide gives "0.1". With no target, 0.1
                // is used as well.
                pt.Value = spSecondShape == null ? "0.1" : (spSecondShape.Height / szSlideSize.Height).ToString(System.Globalization.CultureInfo.InvariantCulture);

                beAnim = efAdded.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1); // プロパティ
                beAnim.Timing.Duration = 0.5f; // 0.5秒
                beAnim.Timing.TriggerDelayTime = 0f; // すぐ実行
                beAnim.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;

                pt = beAnim.PropertyEffect.Points.Add(-1);
                pt.Time = 0f;
                pt.Value = "0.0001"; // 幅ゼロ

                pt = beAnim.PropertyEffect.Points.Add(-1);
                pt.Time = 1f;
                // The width is handled the same way, as a fraction of the slide width.
                pt.Value = spSecondShape == null ? "0.1" : (spSecondShape.Width / szSlideSize.Width).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            // 追加オプション「角度」の如何
            bool bAngleOption = false;
            // The option string is parsed again on its own for "angle", so the order of keys in
            // the string does not matter.
            if (strOption != "") // 追加オプション指定あり
            {
                string[] strParams = strOption.Split('|');
                if (strParams.Length > 0)
                {
                    foreach (string strParam in strParams)
                    {
                        string[] strValues = strParam.Split(',');
                        if (strValues.Length >= 2)
                        {
                            bool bVal2 = false; // 逐一初期化しています

                            if (strValues[0] == "angle" && bool.TryParse(strValues[1], out bVal2))
                            {
                                bAngleOption = bVal2;
                            }
                        }
                    }
                }
            }

            // 角度
            if (bAngleOption)
            {
                // 左回転一周分
                beAnim = efAdded.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1); // プロパティ
                beAnim.Timing.Duration = 0.5f; // 0.5秒
                beAnim.Timing.TriggerDelayTime = 0f; // すぐ実行
                beAnim.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;

                pt = beAnim.PropertyEffect.Points.Add(-1);
                pt.Time = 0f;
                pt.Value = "-360"; // 左回転一周分

                pt = beAnim.PropertyEffect.Points.Add(-1);
                pt.Time = 1f;
                // Rotation is in degrees. With no target the shape spins one full turn to 0; a
                // target rotated 30° makes it turn from -360 to 30, i.e. 390°.
                pt.Value = spSecondShape == null ? "0" : spSecondShape.Rotation.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Merges all selected slides into the earliest one. The selection must contain at least
        /// one slide. A single slide is left unchanged, and the method always returns S_OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT MergeSlides(SlideAnimation.SlideAnimator.AnimationDirection enParams, SlideRange sdrSelected)
        {
            List<Slide> lstSlide = new List<Slide>();

            foreach (Slide spSlide in sdrSelected)
            {
                lstSlide.Add(spSlide);
            }

            // Sorting by SlideIndex makes the earliest slide in the deck the destination, whatever
            // order the selection enumerates in.
            lstSlide = lstSlide.OrderBy(spSlide => spSlide.SlideIndex).ToList();

            {
                Slide spDestSlide = lstSlide[0]; // 始めのスライドだけはそのまま置いとくように
                ShapeRange rgDestShapes = spDestSlide.Shapes.Range();
                Effect efAnim;

                {
                    for (int i = 1; i < lstSlide.Count; i++)
                    {
                        bool bIsFirst = true;
                        // On the first pass this is every shape originally on the destination
                        // slide. From then on rgDestShapes is replaced by the last pasted range,
                        // so each pass only hides the group brought in by the previous pass.
                        foreach (Shape spCurrentDestShape in rgDestShapes) // 引き続いての処理は前のスライドから引っ張ってきたオブジェクトを消すだけの処理です
                        {
                            // An Appear effect with Exit set to true makes the shape vanish
                            // instead of appear.
                            efAnim = spDestSlide.TimeLine.MainSequence.AddEffect(spCurrentDestShape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            if (bIsFirst)
                            {
                                bIsFirst = false;
                                // Only the first exit waits for the previous effect; the rest run
                                // with it, so the whole group vanishes at one moment.
                                efAnim.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                efAnim.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            }
                            else
                            {
                                efAnim.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                efAnim.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            }
                        }

                        ShapeRange rgFinalTimeShapes = lstSlide[i].Shapes.Range();

                        // The group's bounds are recorded before the cut so they can be compared
                        // after pasting.
                        RectangleF szComparing0 = Layout.GeometryHelper.GetShapeRangeBounds(rgFinalTimeShapes, 1f, 1f);

                        // Cut and Paste go through the system clipboard. The pasted range becomes
                        // the destination group for the next pass.
                        rgFinalTimeShapes.Cut();
                        rgDestShapes = spDestSlide.Shapes.Paste();

                        RectangleF szComparing1 = Layout.GeometryHelper.GetShapeRangeBounds(rgDestShapes, 1f, 1f);

                        // Paste can place shapes away from their source position. Example: bounds
                        // at (100, 50) before and (110, 60) after give an offset of (10, 10),
                        // which is subtracted from every pasted shape.
                        SizeF szCorrected = new SizeF((szComparing1.Left - szComparing0.Left), (szComparing1.Top - szComparing0.Top));
                        foreach (Shape spShape in rgDestShapes)
                        {
                            spShape.Left -= szCorrected.Width; // 引っ張ってきたパーツを正規の位置に戻す
                            spShape.Top -= szCorrected.Height;
                        }
                    }

                    // The source slides are deleted only after all their shapes have been moved,
                    // so no slide is removed while it is still being read.
                    for (int i = 1; i < lstSlide.Count; i++)
                    {
                        lstSlide[i].Delete(); // ２枚目以降のスライドはいらないのでカット
                    }

                    return SyvoMex.HRESULT.S_OK;
                }
            }
        }

        /// <summary>
        /// Adds text-morph effects from each destination shape toward the text in trSourceRange,
        /// first as an outgoing group and then as an incoming group. When source and destination
        /// are the same slide, it also adds exits for the shape holding the source text. All
        /// effects are collected in creation order and then placed at index 1 of the destination's
        /// main sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ChainTextShapeEffects(SlideAnimation.SlideAnimator.AnimationDirection enParams, Slide spDestSlide, List<Shape> lstDestShape /* タイトル */, Slide spSourceSlide, TextRange trSourceRange)
        {
            bool bIsFirst = true;

            List<Effect> lstEffectAll = new List<Effect>();

            foreach (Shape spCurrentOutgoingShape in lstDestShape)
            {
                // Called with true for the outgoing half. The first outgoing effect waits for the
                // previous effect and the rest play with it.
                Effect efOutgoing = SlideAnimation2.ShapeAnimator.GetInstance().AddTextMorphEffect(spCurrentOutgoingShape, trSourceRange, true);
                if (bIsFirst)
                {
                    efOutgoing.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    bIsFirst = false;
                }
                else
                {
                    efOutgoing.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }

                lstEffectAll.Add(efOutgoing);
            }

            List<Effect> lstExits = new List<Effect>();

            {
                bIsFirst = true;
                foreach (Shape spCurrentIncomingShape in lstDestShape)
                {
                    // Called with false for the incoming half, against the same shapes and text
                    // range as the outgoing pass.
                    Effect efIncoming = SlideAnimation2.ShapeAnimator.GetInstance().AddTextMorphEffect(spCurrentIncomingShape, trSourceRange, false);
                    if (bIsFirst)
                    {
                        // The first incoming effect keeps the trigger that AddTextMorphEffect gave
                        // it.
                        bIsFirst = false; // 出てくるほうはトリガー不要。退場するほうはトリガーいるので
                    }
                    else
                    {
                        efIncoming.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }

                    lstEffectAll.Add(efIncoming);

                    if (spDestSlide != spSourceSlide) // 引き出してきたオブジェクトが割り込みなら
                    {
                        // This is set on every iteration, which has the same result as setting it
                        // once.
                        spSourceSlide.SlideShowTransition.EntryEffect = PpEntryEffect.ppEffectNone; // スライド遷移をなしにしておく
                    }
                    else // 引っ張ってきたオブジェクトが大元のスライドから取られている場合、退場アニメーション入れなきゃいけない
                    {
                        // The shape holding trSourceRange is looked up again on each iteration.
                        // One exit effect is added for every destination shape.
                        Shape spOriginEndTitle = ShapeArrangement.ShapeArranger.GetInstance().GetShapeFromTextRange(trSourceRange);
                        Effect efAppear = spDestSlide.TimeLine.MainSequence.AddEffect(spOriginEndTitle, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        efAppear.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        efAppear.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                        lstExits.Add(efAppear);
                        lstEffectAll.Add(efAppear);
                    }

                    lstExits.Add(efIncoming);
                }

                // Only the exit effects and incoming effects are passed to RandomizeTriggerDelays;
                // outgoing effects are not.
                SlideAnimation2.ShapeAnimator.GetInstance().RandomizeTriggerDelays(lstExits);

                // lstEffectAll holds outgoing effects first, then each incoming effect followed by
                // its exit when there is one, and is placed from index 1.
                SlideAnimation2.ShapeAnimator.GetInstance().PlaceEffectsAtIndex(spDestSlide, lstEffectAll, 1);
            }
        }

        /// <summary>
        /// Works like ChainTextShapeEffects, but morphs destination shapes toward source shapes.
        /// The pairs are matched by index with wrap-around.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PairShapeEffects(SlideAnimation.SlideAnimator.AnimationDirection enParams, Slide spDestSlide, List<Shape> lstDestShapes, Slide spSourceSlide, List<Shape> lstSourceShapes)
        {
            bool bIsFirst;

            List<Effect> lstEffectAll = new List<Effect>();

            // 元からのオブジェクトを退場させる記述部------------------------------------------------------------------------

            for (int i = 0; i < lstDestShapes.Count; i++)
            {
                // Destination i pairs with source i % count. With 3 destination and 2 source
                // shapes, the pairs are 0–0, 1–1 and 2–0. An empty source list with any
                // destination shapes throws DivideByZeroException.
                int n = i % lstSourceShapes.Count;
                Effect efOutgoing = SlideAnimation2.ShapeAnimator.GetInstance().AddShapeMorphEffect(lstDestShapes[i], lstSourceShapes[n], true);
                if (i == 0)
                {
                    efOutgoing.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                }
                else
                {
                    efOutgoing.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }

                lstEffectAll.Add(efOutgoing);
            }

            // 新しいオブジェクトを登場させる記述部------------------------------------------------------------------------

            List<Effect> lstExits = new List<Effect>();

            {
                bIsFirst = true;


                for (int i = 0; i < lstDestShapes.Count; i++)
                {
                    int n = i % lstSourceShapes.Count;

                    // The incoming effect uses the same pairing as the outgoing pass, so each
                    // destination shape morphs back with its partner.
                    Effect efIncoming = SlideAnimation2.ShapeAnimator.GetInstance().AddShapeMorphEffect(lstDestShapes[i], lstSourceShapes[n], false);
                    if (bIsFirst)
                    {
                        bIsFirst = false; // 出てくるほうはトリガー不要。退場するほうはトリガーいるので
                    }
                    else
                    {
                        efIncoming.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }

                    lstEffectAll.Add(efIncoming);

                    if (spDestSlide != spSourceSlide) // 引き出してきたオブジェクトが割り込みなら
                    {
                        spSourceSlide.SlideShowTransition.EntryEffect = PpEntryEffect.ppEffectNone; // スライド遷移をなしにしておく
                    }
                    else // 引っ張ってきたオブジェクトが大元のスライドから取られている場合、退場アニメーション入れなきゃいけない
                    {
                        // A source shape paired with several destination shapes gets one exit
                        // effect for each pairing.
                        Effect efAppear = spDestSlide.TimeLine.MainSequence.AddEffect(lstSourceShapes[n], MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        efAppear.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        efAppear.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                        lstExits.Add(efAppear);
                        lstEffectAll.Add(efAppear);
                    }

                    lstExits.Add(efIncoming);
                }

                SlideAnimation2.ShapeAnimator.GetInstance().RandomizeTriggerDelays(lstExits);

                // All effects, in creation order, are moved to index 1 of the destination slide's
                // main sequence.
                SlideAnimation2.ShapeAnimator.GetInstance().PlaceEffectsAtIndex(spDestSlide, lstEffectAll, 1);
            }
        }
    }
}
