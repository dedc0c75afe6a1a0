/*
 * Declares the small helper types nested in the animation editor form. A predicate and a selector
 * serve searches over effect neighbors and point/value pairs, and FormulaInput matches a typed
 * formula against saved presets by name. AnimationTarget groups a shape's PowerPoint effects under
 * a name and a click flag, while EditorState, EffectNeighbors and PointValueKind are plain
 * records. AnimPropertyCatalog supplies a fixed list of animatable properties. Each explicit
 * constructor calls StartupHelper.EnsureInitialized before it sets any field.
 */
using System.Collections.Generic;
using System.Drawing;
using App.Common;
using Microsoft.Office.Interop.PowerPoint;
using Bootstrap;
using SharedModels;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace AnimationEditor
{
    partial class AnimationEditor4 : TitleBarForm
    {
        /// <summary>
        /// Returns true only when the record's Target is the same Effect reference as the form's
        /// currentEffect. Its signature fits a Predicate&lt;EffectNeighbors&gt;, so it can be
        /// passed straight to list searches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsTargetEffect(EffectNeighbors neighbors)
        {
            return (neighbors.Target == currentEffect);
        }

        /// <summary>
        /// Selector that drops the AnimationPoint key and keeps only the float. This lets a
        /// sequence of point/value pairs be reduced to its numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float ExtractValue(KeyValuePair<AnimationPoint, float> pair)
        {
            return pair.Value;
        }

        /// <summary>
        /// Holds a typed formula so the saved formula presets can be searched for it.
        /// </summary>
        private sealed class FormulaInput
        {
            /// <summary>
            /// Must be set before MatchesFormula runs, because ToUpper is called on it and a null
            /// value throws.
            /// </summary>
            public string strFormula;

            /// <summary>
            /// Both strings are upper-cased with the current culture before the == comparison, so a
            /// preset named "Ease" matches a typed "EASE". A preset with a null Name throws instead
            /// of returning false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesFormula(PresetModels.PresetItem preset)
            {
                // Names are compared without regard to case, so a formula is stored once.
                return (preset.Name.ToUpper() == this.strFormula.ToUpper());
            }
        }

        /// <summary>
        /// Holds one named animation group: an optional shape, a click-trigger flag, and the
        /// effects collected for it.
        /// </summary>
        private class AnimationTarget
        {
            private Shape ownerShape;
            private string groupName;
            private bool triggerOnClick;
            /// <summary>
            /// Created in the constructor, so it is never null. ClearEffects and AddEffect change
            /// this same list in place.
            /// </summary>
            private List<Effect> effects;
            /// <summary>
            /// The shape parameter defaults to null, so a target can be built from just a name and
            /// flag, and GetShape then returns null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public AnimationTarget(string name,bool isTriggered,Shape shape = null)
            {
                StartupHelper.EnsureInitialized();
                effects = new List<Effect>();
                ownerShape = shape;
                groupName = name;
                triggerOnClick = isTriggered;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Shape GetShape()
            {
                return ownerShape;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetName()
            {
                return groupName;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsTriggered()
            {
                return triggerOnClick;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ClearEffects()
            {
                effects.Clear();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddEffect(Effect effect)
            {
                effects.Add(effect);
            }

            /// <summary>
            /// Returns the live list rather than a copy. Changes a caller makes to it, or a later
            /// ClearEffects, are seen by everyone holding it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public List<Effect> GetEffects()
            {
                return effects;
            }
        }
        private partial class EditorState
        {
            public AnimationPoint Point;
            public EditMode Value;
            public PointValueKind.ActionKind Category;
            public PointValueKind.ValueKind Timing;
            public PointValueKind.EffectDirection Direction;
            /// <summary>
            /// Only Category gets an explicit value, ActionKind.Default. Point stays null and
            /// Value, Timing and Direction keep their zero enum values until the form assigns them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EditorState()
            {
                StartupHelper.EnsureInitialized();
                Category = PointValueKind.ActionKind.Default;
            }
        }
        /// <summary>
        /// Pairs an effect with two related effects, Source and Fallback, so that a lookup such as
        /// IsTargetEffect can find the record by its Target.
        /// </summary>
        private class EffectNeighbors
        {
            public Effect Source;
            public Effect Fallback;
            public Effect Target;

            /// <summary>
            /// The parameters come in the order target, source, fallback, which differs from the
            /// field order. Swapping source and fallback at a call site compiles silently.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EffectNeighbors(Effect target, Effect source, Effect fallback)
            {
                StartupHelper.EnsureInitialized();
                Target = target;
                Source = source;
                Fallback = fallback;
            }
        }
        private class AnimPropertyCatalog
        {
            /// <summary>
            /// Builds a new list on every call, holding the 42 properties below in a fixed order. A
            /// caller may change its copy without affecting later calls.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static List<MsoAnimProperty> GetAnimatableProperties()
            {
                List<MsoAnimProperty> lstProValid = new List<MsoAnimProperty>();
                lstProValid.Add(MsoAnimProperty.msoAnimX);
                lstProValid.Add(MsoAnimProperty.msoAnimY);
                lstProValid.Add(MsoAnimProperty.msoAnimWidth);
                lstProValid.Add(MsoAnimProperty.msoAnimHeight);
                lstProValid.Add(MsoAnimProperty.msoAnimOpacity);
                lstProValid.Add(MsoAnimProperty.msoAnimRotation);
                lstProValid.Add(MsoAnimProperty.msoAnimColor);
                lstProValid.Add(MsoAnimProperty.msoAnimVisibility);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontBold);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontColor);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontEmboss);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontItalic);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontName);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontShadow);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontSize);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontSubscript);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontSuperscript);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontUnderline);
                lstProValid.Add(MsoAnimProperty.msoAnimTextFontStrikeThrough);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletCharacter);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletFontName);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletNumber);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletColor);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletRelativeSize);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletStyle);
                lstProValid.Add(MsoAnimProperty.msoAnimTextBulletType);
                lstProValid.Add(MsoAnimProperty.msoAnimShapePictureContrast);
                lstProValid.Add(MsoAnimProperty.msoAnimShapePictureBrightness);
                lstProValid.Add(MsoAnimProperty.msoAnimShapePictureGamma);
                lstProValid.Add(MsoAnimProperty.msoAnimShapePictureGrayscale);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeFillOn);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeFillColor);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeFillOpacity);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeFillBackColor);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeLineOn);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeLineColor);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeShadowOn);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeShadowType);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeShadowColor);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeShadowOpacity);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeShadowOffsetX);
                lstProValid.Add(MsoAnimProperty.msoAnimShapeShadowOffsetY);
                return lstProValid;
            }

            /// <summary>
            /// Holds no state. The catalog is used through the static method, so creating an
            /// instance only triggers startup.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public AnimPropertyCatalog()
            {
                StartupHelper.EnsureInitialized();
            }
        }
        private partial class PointValueKind
        {
            /// <summary>
            /// Together with PropertyId, Kind, Pacing and Orientation, describes how one point
            /// value is animated and triggered.
            /// </summary>
            public ChoiceValue Trigger;
            public int PropertyId;
            public ActionKind Kind;
            public EffectDirection Orientation;
            public ValueKind Pacing;
            /// <summary>
            /// Pacing and Orientation are optional. When omitted they take the zero value of their
            /// enums, default(ValueKind) and default(EffectDirection).
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public PointValueKind(int propertyId, ChoiceValue trigger, ActionKind kind, ValueKind pacing = default(ValueKind), EffectDirection orientation = default(EffectDirection))
            {
                StartupHelper.EnsureInitialized();
                Trigger = trigger;
                Kind = kind;
                Pacing = pacing;
                PropertyId = propertyId;
                Orientation = orientation;
            }
        }
    }
}
