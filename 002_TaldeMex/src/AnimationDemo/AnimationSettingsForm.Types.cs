/*
 * Helper types nested in the settings form work with PowerPoint interop animation effects. Static
 * accessors read a slide's main-sequence effect count and an effect's position. EffectEntry pairs
 * an effect with its effect class. The three filter classes each hold one target shape, slide or
 * effect and test a candidate against it.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using SyvoMex;
using static SyvoMex.TaldeMex;
using App.Common;
using App.Animation.Shared;
using AnimationTools2;
using ShapeArrangement;

namespace AnimationDemo
{
    internal partial class AnimationSettingsForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CountSlideEffects(Slide a)
        {
            // Counts only the main sequence, so effects in interactive (trigger) sequences are not
            // included.
            return a.TimeLine.MainSequence.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectIndex(Effect a)
        {
            return a.Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetEffectOrder(Effect a)
        {
            // Reads the same Index property as GetEffectIndex, the effect's 1-based position in
            // its sequence.
            return a.Index;
        }

        internal class EffectEntry
        {
            public EffectTypeClassType effectType;
            public Effect effect;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EffectEntry(Effect a)
            {
                this.effect = a;

                // Any exception during classification is swallowed, and effectType then keeps its
                // default value.
                try
                {
                    if (AnimationHelper.IsSupportedEffect(a))
                    {
                        MsoTriState exitState = a.Exit;

                        this.effectType = AnimationHelper.GetEffectClass(a);
                    }
                    else
                    {
                        this.effectType = AnimationHelper.GetEffectClass(a);
                    }
                }
                catch
                {
                }
            }
        }

        private sealed class ShapeFilter
        {
            public Shape shape;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsSameShape(Shape sp)
            {
                // Reference equality is tried first. Under WPS, two different wrapper objects with
                // the same Id also count as the same shape.
                return (this.shape == sp || (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && this.shape.Id == sp.Id));
            }
        }

        private sealed class SlideFilter
        {
            public Slide slide;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsSameSlide(Slide sld)
            {
                // Uses the same rule as the shape filter, but matches on SlideID when running
                // under WPS.
                return (this.slide == sld || (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && this.slide.SlideID == sld.SlideID));
            }
        }

        private sealed class EffectFilter
        {
            public Effect effect;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesEffectShape(Shape s)
            {
                // Delegates the comparison to the shared ShapeArranger instance, with the effect's
                // own shape as the target.
                return ShapeArranger.GetInstance().IsSameShape(s, this.effect.Shape, false);
            }
        }
    }
}
