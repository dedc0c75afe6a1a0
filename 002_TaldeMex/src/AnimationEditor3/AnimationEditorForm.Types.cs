/*
 * Holds the small data types and predicate helpers nested in the animation editor form. EffectItem
 * groups PowerPoint effects under a group name with a sequential flag and an optional target
 * shape. AnimationPointHolder, AnimationEntry and EffectNeighbors carry per-point, per-property
 * and adjacent-effect settings between the form's methods. AnimatablePropertyCatalog supplies the
 * fixed set of properties the editor can animate. The matcher classes each keep one value in a
 * public field and expose a bool method that tests an item against it, so an instance can be
 * handed to a search as a predicate.
 */
namespace AnimationEditor3
{
    using App.Common;
    using Microsoft.Office.Interop.PowerPoint;
    using PresetModels;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal partial class AnimationEditorForm : TitleBarForm
    {
        /// <summary>
        /// Tests the held Current effect against the form's currentEffect field with ==; Previous
        /// and Next take no part in the test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MatchesCurrentEffect(EffectNeighbors neighbors)
        {
            return (neighbors.Current == this.currentEffect);
        }

        /// <summary>
        /// Returns only the float half of the pair, so it can serve as a value selector over pairs
        /// keyed by AnimationPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float GetPointValue(KeyValuePair<AnimationPoint, float> pair)
        {
            return pair.Value;
        }

        /// <summary>
        /// Bundles effects that belong together under one group name; the name, sequential flag and
        /// target shape are fixed by the constructor, and only the effect list changes afterwards.
        /// </summary>
        private class EffectItem
        {
            /// <summary>
            /// Left null when the constructor gets no shape argument, so callers of GetTargetShape
            /// must allow for null.
            /// </summary>
            private Microsoft.Office.Interop.PowerPoint.Shape targetShape;
            private string groupName;
            private bool isSequential;
            private List<Effect> effects;

            /// <summary>
            /// Starts with an empty effect list; effects are added afterwards through AddEffect.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EffectItem(string groupName, bool isSequential, Microsoft.Office.Interop.PowerPoint.Shape targetShape = null)
            {
                this.effects = new List<Effect>();
                this.targetShape = targetShape;
                this.groupName = groupName;
                this.isSequential = isSequential;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Microsoft.Office.Interop.PowerPoint.Shape GetTargetShape()
            {
                return this.targetShape;
            }

            /// <summary>
            /// Empties the effect list but keeps the group name, sequential flag and target shape.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ClearEffects()
            {
                this.effects.Clear();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsSequential()
            {
                return this.isSequential;
            }

            /// <summary>
            /// Returns the item's own list rather than a copy, so adding or removing through the
            /// result changes this item.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public List<Effect> GetEffects()
            {
                return this.effects;
            }

            /// <summary>
            /// Appends without a duplicate check, so adding the same effect twice stores it twice.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddEffect(Effect effect)
            {
                this.effects.Add(effect);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetGroupName()
            {
                return this.groupName;
            }
        }

        private partial class AnimationPointHolder
        {
            /// <summary>
            /// Timing, Trigger and Direction keep their type defaults until a caller assigns them.
            /// </summary>
            public AnimationPoint Point;
            public AnimationMode Timing;
            public AnimationEntry.EffectKind Interpolation;
            public AnimationEntry.EntryKey Trigger;
            public AnimationEntry.DirectionMode Direction;

            /// <summary>
            /// Interpolation is the only field given a starting value, so a new holder interpolates
            /// linearly unless told otherwise.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public AnimationPointHolder()
            {
                this.Interpolation = AnimationEntry.EffectKind.Linear;
            }
        }

        /// <summary>
        /// Stores an effect together with the effects immediately before and after it; any of the
        /// three may be null, for example at the start or end of a sequence.
        /// </summary>
        private class EffectNeighbors
        {
            public Microsoft.Office.Interop.PowerPoint.Effect Previous;
            public Microsoft.Office.Interop.PowerPoint.Effect Next;
            public Microsoft.Office.Interop.PowerPoint.Effect Current;

            /// <summary>
            /// Parameter order is current, previous, next, which differs from the field order, so
            /// positional calls must follow it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EffectNeighbors(Microsoft.Office.Interop.PowerPoint.Effect current, Microsoft.Office.Interop.PowerPoint.Effect previous, Microsoft.Office.Interop.PowerPoint.Effect next)
            {
                this.Current = current;
                this.Previous = previous;
                this.Next = next;
            }
        }

        private class AnimatablePropertyCatalog
        {
            /// <summary>
            /// Builds a new list on every call, so a caller may change the result without affecting
            /// later calls. It holds 42 properties, grouped as position, size, opacity, rotation,
            /// color and visibility, then text font and bullet settings, then picture, fill, line
            /// and shadow settings.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static List<MsoAnimProperty> GetAnimatableProperties()
            {
                List<MsoAnimProperty> list = new List<MsoAnimProperty>();
                list.Add(MsoAnimProperty.msoAnimX);
                list.Add(MsoAnimProperty.msoAnimY);
                list.Add(MsoAnimProperty.msoAnimWidth);
                list.Add(MsoAnimProperty.msoAnimHeight);
                list.Add(MsoAnimProperty.msoAnimOpacity);
                list.Add(MsoAnimProperty.msoAnimRotation);
                list.Add(MsoAnimProperty.msoAnimColor);
                list.Add(MsoAnimProperty.msoAnimVisibility);
                list.Add(MsoAnimProperty.msoAnimTextFontBold);
                list.Add(MsoAnimProperty.msoAnimTextFontColor);
                list.Add(MsoAnimProperty.msoAnimTextFontEmboss);
                list.Add(MsoAnimProperty.msoAnimTextFontItalic);
                list.Add(MsoAnimProperty.msoAnimTextFontName);
                list.Add(MsoAnimProperty.msoAnimTextFontShadow);
                list.Add(MsoAnimProperty.msoAnimTextFontSize);
                list.Add(MsoAnimProperty.msoAnimTextFontSubscript);
                list.Add(MsoAnimProperty.msoAnimTextFontSuperscript);
                list.Add(MsoAnimProperty.msoAnimTextFontUnderline);
                list.Add(MsoAnimProperty.msoAnimTextFontStrikeThrough);
                list.Add(MsoAnimProperty.msoAnimTextBulletCharacter);
                list.Add(MsoAnimProperty.msoAnimTextBulletFontName);
                list.Add(MsoAnimProperty.msoAnimTextBulletNumber);
                list.Add(MsoAnimProperty.msoAnimTextBulletColor);
                list.Add(MsoAnimProperty.msoAnimTextBulletRelativeSize);
                list.Add(MsoAnimProperty.msoAnimTextBulletStyle);
                list.Add(MsoAnimProperty.msoAnimTextBulletType);
                list.Add(MsoAnimProperty.msoAnimShapePictureContrast);
                list.Add(MsoAnimProperty.msoAnimShapePictureBrightness);
                list.Add(MsoAnimProperty.msoAnimShapePictureGamma);
                list.Add(MsoAnimProperty.msoAnimShapePictureGrayscale);
                list.Add(MsoAnimProperty.msoAnimShapeFillOn);
                list.Add(MsoAnimProperty.msoAnimShapeFillColor);
                list.Add(MsoAnimProperty.msoAnimShapeFillOpacity);
                list.Add(MsoAnimProperty.msoAnimShapeFillBackColor);
                list.Add(MsoAnimProperty.msoAnimShapeLineOn);
                list.Add(MsoAnimProperty.msoAnimShapeLineColor);
                list.Add(MsoAnimProperty.msoAnimShapeShadowOn);
                list.Add(MsoAnimProperty.msoAnimShapeShadowType);
                list.Add(MsoAnimProperty.msoAnimShapeShadowColor);
                list.Add(MsoAnimProperty.msoAnimShapeShadowOpacity);
                list.Add(MsoAnimProperty.msoAnimShapeShadowOffsetX);
                list.Add(MsoAnimProperty.msoAnimShapeShadowOffsetY);
                return list;
            }
        }

        private partial class AnimationEntry
        {
            public MsoAnimProperty Property;
            public EffectKind Interpolation;
            public DirectionMode Direction;
            public EntryKey Trigger;
            public EffectBehavior Behavior;

            /// <summary>
            /// Trigger and Direction are optional and take their type defaults when left out.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public AnimationEntry(MsoAnimProperty property, EffectBehavior behavior, EffectKind interpolation, EntryKey trigger = default(EntryKey), DirectionMode direction = default(DirectionMode))
            {
                this.Behavior = behavior;
                this.Interpolation = interpolation;
                this.Trigger = trigger;
                this.Property = property;
                this.Direction = direction;
            }
        }

        /// <summary>
        /// Matches an entry on its Property alone; interpolation, trigger, direction and behavior
        /// are ignored, so entries with different settings for the same property all match.
        /// </summary>
        private sealed class PropertyMatcher
        {
            public MsoAnimProperty property;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesProperty(AnimationEntry prop)
            {
                return (prop.Property == this.property);
            }
        }

        /// <summary>
        /// Compares only the Property of the held effect with the entry's Property, so one effect
        /// matches every entry for that property.
        /// </summary>
        private sealed class EffectMatcher
        {
            public PropertyEffect property;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesPropertyEffect(AnimationEntry prop)
            {
                return (prop.Property == this.property.Property);
            }
        }

        /// <summary>
        /// Matches like the other property matchers, but reads the property from a held SetEffect.
        /// </summary>
        private sealed class SetEffectMatcher
        {
            public SetEffect set;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesSetEffect(AnimationEntry prop)
            {
                return (prop.Property == this.set.Property);
            }
        }

        /// <summary>
        /// Compares whole Effect values with == and not by property.
        /// </summary>
        private sealed class EffectMatcher2
        {
            public Effect effect;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesEffect(Effect e)
            {
                return (e == this.effect);
            }
        }

        private sealed class FormulaHolder
        {
            public string strFormula;

            /// <summary>
            /// Upper-cases both names before comparing, so a held "fade" matches a preset named
            /// "FADE"; the upper-casing follows the current culture.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesFormula(PresetItem preset)
            {
                return (preset.Name.ToUpper() == this.strFormula.ToUpper());
            }
        }

        /// <summary>
        /// Performs the same Property comparison as EffectMatcher, from a separately named field.
        /// </summary>
        private sealed class PropertyEffectTargetMatcher
        {
            public PropertyEffect proEffect;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesTargetProperty(AnimationEntry prop)
            {
                return (prop.Property == this.proEffect.Property);
            }
        }
    }
}
