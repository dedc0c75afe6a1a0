/*
 * Builds PowerPoint animations: a cycling motion sequence that moves each shape into the next
 * shape's place, a merge that stacks later slides' shapes onto the first slide with exit effects
 * between the batches, and a helper that applies one effect to a shape range. The sequence method
 * sorts the shapes after classing them as a row, a column or neither. It then adds one round of
 * effects per shape, so that each round shifts every shape one position along that order, with the
 * last one wrapping back to the first. Both animation methods append effects to the end of a
 * slide's main timeline sequence. Offsets handed to the behaviors are fractions of the slide width
 * or height.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using SyvoMex;
using System.Drawing;
using System.Reflection;
using System.IO;
using ppp = Microsoft.Office.Interop.PowerPoint;
using PPS = Microsoft.Office.Interop.PowerPoint.Sequence;
using System.Runtime.CompilerServices;
using Layout;
using PowerPointTools2;
using PowerPointClipboard;
using ShapeArrangement;

namespace SlideAnimation2
{
    partial class ShapeAnimator
    { 
        /// <summary>
        /// Returns S_OK whenever it finishes, and exceptions other than the one around the behavior
        /// deletion propagate. redashed selects the keyframed wrap for the shape moving from the
        /// last position back to the first. autoSort chooses between keeping the caller's list
        /// order and replacing it with a computed order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public HRESULT AnimateShapeSequence (List<ppp.Shape> shapes,bool redashed=true,bool autoSort=true)//排序动画
        {
            // Maps each shape to the position it starts from in the current round. Positions are
            // indexes into wrapedShape after sorting, and the map is advanced at the end of every
            // round.
            Dictionary<Shape, int> pathEndId = new Dictionary<Shape, int>();
            int pathId = 0;

            // The centre of the combined bounds is handed to every ScaleBehaviorSource wrapper.
            var shapesRect = GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
            var cen = new PointF(shapesRect.Left + shapesRect.Width / 2, shapesRect.Top + shapesRect.Height / 2);

            List<ScaleBehaviorSource> wrapedShape = new List<ScaleBehaviorSource>();
            foreach (var shape in shapes)
            {
                wrapedShape.Add(new ScaleBehaviorSource(shape, cen));
            }

            // Alignment result: 1 means all shapes share a top, vertical centre or bottom within
            // the tolerance of 3 given to FloatApproxEqual (a row), 2 means they share a left,
            // horizontal centre or right (a column), and 0 means neither. Row tests run first, so
            // shapes passing both keep 1.
            int arRow = 0;

            // Runs exactly once; the loop only groups the steps.
            do
            {
                arRow = 1;
                // Every check compares against the first wrapper, so the list must not be empty,
                // and the reference is whichever shape comes first in the caller's order.
                float colTop = wrapedShape[0].Shape.Top;
                foreach (var s in wrapedShape)
                {
                    if (!GeometryHelper.FloatApproxEqual(s.Shape.Top,colTop,3f))
                    {
                        arRow=0;
                        break;
                    }
                }

                colTop = wrapedShape[0].Shape.Top +wrapedShape[0].Shape.Height/2;
                if(arRow==0)
                {
                    arRow=1;
                    foreach (var s in wrapedShape)
                    {
                        if (!GeometryHelper.FloatApproxEqual(s.Shape.Top + s.Shape.Height / 2, colTop, 3f))
                        {
                            arRow = 0;
                            break;
                        }
                    }
                }


                colTop = wrapedShape[0].Shape.Top + wrapedShape[0].Shape.Height;
                if (arRow == 0)
                {
                    arRow = 1;
                    foreach (var s in wrapedShape)
                    {
                        if (!GeometryHelper.FloatApproxEqual(s.Shape.Top + s.Shape.Height, colTop, 3f))
                        {
                            arRow = 0;
                            break;
                        }
                    }
                }

                float rowLeft = wrapedShape[0].Shape.Left;
                if (arRow == 0)
                {
                    arRow = 2;
                    foreach (var s in wrapedShape)
                    {
                        if (!GeometryHelper.FloatApproxEqual(s.Shape.Left, rowLeft, 3f))
                        {
                            arRow = 0;
                            break;
                        }
                    }
                }

                rowLeft = wrapedShape[0].Shape.Left+ wrapedShape[0].Shape.Width / 2;
                if (arRow == 0)
                {
                    arRow = 2;
                    foreach (var s in wrapedShape)
                    {
                        if (!GeometryHelper.FloatApproxEqual(s.Shape.Left + s.Shape.Width / 2, rowLeft, 3f))
                        {
                            arRow = 0;
                            break;
                        }
                    }
                }

                rowLeft = wrapedShape[0].Shape.Left + wrapedShape[0].Shape.Width;
                if (arRow == 0)
                {
                    arRow = 2;
                    foreach (var s in wrapedShape)
                    {
                        if (!GeometryHelper.FloatApproxEqual(s.Shape.Left + s.Shape.Width, rowLeft, 3f))
                        {
                            arRow = 0;
                            break;
                        }
                    }
                }

                // Without autoSort the caller's order is kept, and the row or column result still
                // decides the wrap keyframes below.
                if (autoSort)
                {
                    if (arRow == 1)
                    {
                        wrapedShape = wrapedShape.OrderBy(item => GetMidpointXValue(item)).ToList();
                    }
                    else if (arRow == 2)
                    {
                        wrapedShape = wrapedShape.OrderBy(item => GetMidpointYValue(item)).ToList();
                    }
                    else
                    {
                        // Shapes forming neither a row nor a column are ordered by
                        // GetCenterDistanceValue, with GetCenterOffsetValue breaking ties.
                        wrapedShape = wrapedShape.OrderBy(item => GetCenterDistanceValue(item)).ThenBy(item => GetCenterOffsetValue(item)).ToList();
                    }
                }

                // Positions follow the sorted order, so shape k starts at position k. The same
                // Shape object listed twice makes Add throw ArgumentException.
                foreach(var w in wrapedShape)
                {
                    pathEndId.Add(w.Shape, pathId++);
                }

                {
                    // The selected-slides collection is 1-based, so [1] is the first selected
                    // slide, and every effect is added to its timeline.
                    Slide s = PowerPointHelpers.GetSelectedSlides()[1];
                var comSlideSize = PowerPointHelpers.GetSlideSize();
                // One round per shape, so after n rounds each shape has visited all n positions.
                // With A, B, C at 0, 1, 2, round one moves A to 1, B to 2 and C back to 0. The map
                // then becomes 1, 2, 0, so round two moves C to 1, A to 2, and B wraps.
                for (int i = 0; i < wrapedShape.Count; i++)
                    {
                        // Reset per round so the first effect of each round keeps its on-click
                        // trigger and the others are set to play with the previous one.
                        Effect lastEffect = null;//上一个效果
                        for (int j = 0; j < pathEndId.Count; j++)
                        {
                            var shapePath = pathEndId.ElementAt(j);
                            var shape = shapePath.Key;
                            var fromWrapedShape = wrapedShape[pathEndId.ElementAt(j).Value];//起始形状
                            int pathEnd = pathEndId.ElementAt(j).Value;
                            // The last position has no successor, so its target wraps to
                            // wrapedShape[0] and isClose marks the move that closes the loop.
                            var toWrapedShape =(pathEnd ==pathEndId.Count-1)?wrapedShape[0]: wrapedShape[pathEnd + 1];//结束形状
                            bool isClose = false;
                            if (pathEnd ==pathEndId.Count-1)
                            {
                                toWrapedShape = wrapedShape[0];
                                isClose = true;
                            }
                            else
                            {
                                toWrapedShape = wrapedShape[pathEnd + 1];
                            }

// Each effect starts as a left motion-path effect triggered on click and inserted at the end of
// the main sequence (index -1); the property behaviors below are appended to it.
var effect = s.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathLeft, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick,-1);
                            if (isClose&&redashed!=false)
                            {
                                // The closing move runs through keyframes, not one straight step.
                                // Keys are times from 0 to 1 and values are fractions of the slide
                                // size. For a row with a shape 96 wide on a slide 960 wide, X
                                // reaches 1.1, past the right edge, by 0.4. It holds until 0.5,
                                // jumps by 0.55 to minus the target's width fraction, past the
                                // left edge, and reaches the target's centre fraction at 1.0.
                                Dictionary<float,dynamic> keyNodes=new Dictionary<float, dynamic>();
                                keyNodes.Add(0,"M 0 0");
                                // In a column X stays put until 0.4, steps out to 1 plus twice the
                                // width fraction by 0.5, and settles at the target centre by 0.6.
                                if (arRow == 2)
                                {
                                    keyNodes.Add(0.4f,"M 0 0");
                                    keyNodes.Add(0.5f,(1+fromWrapedShape.Width *2/ comSlideSize.Width).ToString());
                                    keyNodes.Add(0.55f,(1+fromWrapedShape.Width*2/ comSlideSize.Width).ToString());
                                    keyNodes.Add(0.6f,((toWrapedShape.Left+toWrapedShape.Width/2)/ comSlideSize.Width).ToString());
                                    keyNodes.Add(1.0f,((toWrapedShape.Left+toWrapedShape.Width/2)/ comSlideSize.Width).ToString());
                                }
                                else
                                {
                                    keyNodes.Add(0.4f,(1+fromWrapedShape.Width/ comSlideSize.Width).ToString());
                                    keyNodes.Add(0.5f,(1+fromWrapedShape.Width/ comSlideSize.Width).ToString());
                                    keyNodes.Add(0.55f,(0-toWrapedShape.Width/ comSlideSize.Width).ToString());
                                    keyNodes.Add(0.6f,(0-toWrapedShape.Width/ comSlideSize.Width).ToString());
                                    keyNodes.Add(1.0f,((toWrapedShape.Left+toWrapedShape.Width/2)/ comSlideSize.Width).ToString());
                                }


GetInstance().AddPropertyBehaviorWithPoints(effect.Behaviors, MsoAnimProperty.msoAnimX, keyNodes, 0.5f,0);
keyNodes.Clear();
keyNodes = new Dictionary<float, dynamic>();

keyNodes.Add(0, "M 0 0");
// In a column Y leaves past the bottom by 0.4, jumps above the top by 0.55 and comes down to the
// target centre at 1.0. Otherwise Y holds until 0.4, drops past the bottom by 0.5 and reaches the
// target by 0.6.
if (arRow == 2)
{
    keyNodes.Add(0.4f, (1 + fromWrapedShape.Height * 2 / comSlideSize.Height).ToString());
    keyNodes.Add(0.5f, (1 + fromWrapedShape.Height * 2 / comSlideSize.Height).ToString());
    keyNodes.Add(0.55f, (0 - fromWrapedShape.Height * 2 / comSlideSize.Height).ToString());
    keyNodes.Add(0.6f, (0 - fromWrapedShape.Height * 2 / comSlideSize.Height).ToString());
    keyNodes.Add(1.0f, ((toWrapedShape.Top + toWrapedShape.Height / 2) / comSlideSize.Height).ToString());
}
else
{
    keyNodes.Add(0.4f, "M 0 0");
    keyNodes.Add(0.5f, (1 + fromWrapedShape.Height * 2 / comSlideSize.Height).ToString());
    keyNodes.Add(0.55f, (1 + fromWrapedShape.Height * 2 / comSlideSize.Height).ToString());
    keyNodes.Add(0.6f, ((toWrapedShape.Top + toWrapedShape.Height / 2) / comSlideSize.Height).ToString());
    keyNodes.Add(1.0f, ((toWrapedShape.Top + toWrapedShape.Height / 2) / comSlideSize.Height).ToString());
}

GetInstance().AddPropertyBehaviorWithPoints(effect.Behaviors, MsoAnimProperty.msoAnimY, keyNodes, 0.5f, 0);


                            }
                            else
                            {
                                // Ordinary steps move by the centre of toWrapedShape minus the
                                // centre of wrapedShape[j], divided by the slide width or height.
                                // A target 192 to the right on a slide 960 wide gives "M 0 0.2".
                                GetInstance().AddPropertyBehavior(effect.Behaviors, MsoAnimProperty.msoAnimX, "M 0 0",'M'+" 0 "+((toWrapedShape.Left+toWrapedShape.Width/2-wrapedShape[j].Left-wrapedShape[j].Width/2)/comSlideSize.Width),0.5f, 0f);
                                GetInstance().AddPropertyBehavior(effect.Behaviors, MsoAnimProperty.msoAnimY, "M 0 0", 'M'+" 0 " + ((toWrapedShape.Top + toWrapedShape.Height / 2 - wrapedShape[j].Top - wrapedShape[j].Height / 2) / comSlideSize.Height), 0.5f, 0f);

                            }

                            // Width and height change by the size difference to the target, again
                            // as a fraction of the slide size.
                            GetInstance().AddPropertyBehavior(effect.Behaviors, MsoAnimProperty.msoAnimWidth, "0", "M 0 0" + " "+((toWrapedShape.Width-wrapedShape[j].Width)/comSlideSize.Width), 0.5f, 0f);
                            GetInstance().AddPropertyBehavior(effect.Behaviors, MsoAnimProperty.msoAnimHeight, "0", "M 0 0" + " " + ((toWrapedShape.Height - wrapedShape[j].Height) / comSlideSize.Height), 0.5f, 0f);

                            // Behaviors is 1-based, so this removes the first behavior in the
                            // collection; any failure is ignored and the effect keeps all its
                            // behaviors.
                            try
                            {
                                effect.Behaviors[1].Delete();
                            }
                            catch (System.Exception e)
                            {

                            }

                            if (lastEffect != null)
                            {
                                effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            }

                            lastEffect = effect;
                        }

                        // Advances every start position by one, modulo the shape count, so the
                        // next round starts each shape where this round left it. Only values are
                        // written, no keys are added or removed.
                        for (int j = 0; j < pathEndId.Count; j++)
                        {
                            var pe = pathEndId;
                            var k = pathEndId.ElementAt(j).Key;
                            var v = pathEndId.ElementAt(j).Value;
                            pe[k] = (v + 1) % wrapedShape.Count;
                        }
                    }
                }
            } while (false);

            return HRESULT.S_OK;
        }

        /// <summary>
        /// Folds the given slides into the one with the lowest SlideIndex. Before each later slide
        /// is pasted, every shape of the previous batch gets an exit effect in the first slide's
        /// main sequence. The pasted shapes are then moved back to where they sat on their own
        /// slide. Slides whose copy failed are kept, and the rest are deleted at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void MergeSlides (SlideRange slides)
        {

            List<Slide> comSlides = new List<Slide>();
            foreach (Slide s in slides)
            {
                comSlides.Add(s);
            }

            // Sorting makes the lowest-index slide the target whatever order the range enumerates
            // in; an empty range fails at comSlides[0].
            comSlides = comSlides.OrderBy(item => item.SlideIndex).ToList();

            {
                Slide firstSlide = comSlides[0];
                // Starts as every shape on the first slide and is replaced after each successful
                // paste by just the pasted shapes.
                var firstSlideShapeRange = firstSlide.Shapes.Range(Missing.Value);
                bool[] copyFailed = new bool[comSlides.Count];

                for (int i = 1; i < comSlides.Count; i++)
                {
                    // Only the first exit of each batch is set to run after the previous effect;
                    // the rest run with it, so a batch leaves together.
                    bool fous = true;
                    foreach (Shape shape in firstSlideShapeRange)//清空下一Slide内容
                    {
                        Effect ef = firstSlide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        {
                            if (fous)
                            {
                                fous = false;
                                ef.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                                ef.Exit = MsoTriState.msoTrue;
                            }
                            else
                            {
                                ef.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                ef.Exit = MsoTriState.msoTrue;
                            }
                        }
                    }

                    // A failure to copy one slide leaves that slide in place, and merging carries on
                    // with the next slide.
                    try
                    {
                        var shapeRange = comSlides[i].Shapes.Range(Missing.Value);
                        var geometry = GeometryHelper.GetShapeRangeBounds(shapeRange,1,1);

                        // Pasting can shift positions. The paste result becomes the set to hide on
                        // the next pass. If it is null, that set keeps the shapes from before and
                        // the slide counts as not copied.
                        var pastedRange = PowerPointHelper2.PasteShapeRangeToSlide(firstSlide, shapeRange);

                        if (pastedRange != null)
                        {
                            firstSlideShapeRange = pastedRange;
                            var fsGeo = GeometryHelper.GetShapeRangeBounds(firstSlideShapeRange,1,1);

                            // Offset of the pasted bounds from the source bounds. If the pasted
                            // group lands with its left at 110 and the source was at 100, every
                            // pasted shape moves left by 10.
                            var ofse = new SizeF(fsGeo.Left - geometry.Left, fsGeo.Top - geometry.Top);

                            foreach (Shape item in firstSlideShapeRange)
                            {
                                item.Left -= ofse.Width;
                                item.Top -= ofse.Height;
                            }
                        }
                        else
                        {
                            copyFailed[i] = true;
                        }


                    }
                    catch (System.Exception e)
                    {
                        copyFailed[i] = true;
                    }

                }

                // Deletion waits until every copy has run and starts at index 1, so the target
                // slide and any slide whose copy failed remain.
                for (int i = 1; i < comSlides.Count; i++)
                {
                    if (!copyFailed[i])
                    {
                        comSlides[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Turns the range into a list through ShapeArranger and hands every option unchanged to
        /// ApplyAnimation, returning its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT AddEffectToShapes(ShapeRange shapes,MsoAnimEffect r_msoAnimEffect=MsoAnimEffect.msoAnimEffectZoom,bool r_isClickTrigger=true,string r_strCon=""
           ,Stream r_stream=null,bool isPptAnimationMode=true)
        {
            return ApplyAnimation(ShapeArranger.GetInstance().ListShapes(shapes),r_msoAnimEffect,r_isClickTrigger,r_strCon,r_stream,isPptAnimationMode);
        }

    }
}
