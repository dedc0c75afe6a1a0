/*
 * Copies PowerPoint animation behaviors into a target AnimationBehaviors collection, either one
 * stored behavior or a stored list of them. One shared instance holds the source state, so
 * SetBehavior must come before AddBehavior and SetBehaviors before InsertBehaviors. Each copy is
 * made by adding a new behavior of the source's Type to the target and then passing the new
 * behavior and its source to CopyBehavior. A table mapping animatable properties to a kind is
 * built on first lookup and read through GetPropertyKind.
 */
namespace BehaviorCopying
{
    using PowerPoint.AnimationCopy;
    using Microsoft.Office.Interop.PowerPoint;
    using Dialogs3;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal partial class BehaviorCopier : AnimationCopier
    {
        /// <summary>
        /// Created by the static constructor; every caller of GetInstance gets this object, so
        /// setting a source replaces whatever source an earlier caller stored.
        /// </summary>
        private static BehaviorCopier instance;
        /// <summary>
        /// Source for AddBehavior; null until SetBehavior receives a non-null behavior.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior currentBehavior;
        /// <summary>
        /// Source for InsertBehaviors. SetBehaviors stores the caller's list reference, so later
        /// changes to that list are seen here.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.AnimationBehavior> behaviors;
        /// <summary>
        /// Empty until the first GetPropertyKind call fills it through InitPropertyKinds.
        /// </summary>
        private Dictionary<MsoAnimProperty, AnimPropertyKind> propertyKinds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BehaviorCopier()
        {
            // The static constructor runs once before the type is first used, so GetInstance never
            // sees an unset field.
            instance = new BehaviorCopier();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BehaviorCopier GetInstance()
        {
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private BehaviorCopier()
        {
            // Starting with an empty list makes CountValidBehaviors return 0 before any
            // SetBehaviors call.
            this.behaviors = new List<Microsoft.Office.Interop.PowerPoint.AnimationBehavior>();
            this.propertyKinds = new Dictionary<MsoAnimProperty, AnimPropertyKind>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT SetBehavior(Microsoft.Office.Interop.PowerPoint.AnimationBehavior source)
        {
            // A null argument is stored too, clearing any earlier source, so a following
            // AddBehavior shows the error dialog.
            this.currentBehavior = source;
            if (this.currentBehavior == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return SyvoMex.HRESULT.S_OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT AddBehavior(Microsoft.Office.Interop.PowerPoint.AnimationBehaviors target, int index = -1)
        {
            // With no source, an error dialog built from StringTable entries is shown and the
            // target is left unchanged.
            if (this.currentBehavior == null)
            {
                MessageDisplay.Show2(StringTable.GetString2(68548), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                return SyvoMex.HRESULT.S_FAILED;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = null;
            // Index -1, or one past the end, appends; for example with 3 behaviors in target,
            // index 7 becomes Add(type, -1). Any other value goes to Add unchanged.
            if ((index == -1) || (index > target.Count))
            {
                behavior = target.Add(this.currentBehavior.Type, -1);
            }
            else
            {
                behavior = target.Add(this.currentBehavior.Type, index);
            }
            // The new behavior carries only the source's Type until CopyBehavior receives it as
            // first argument and the source as second.
            this.CopyBehavior(behavior, this.currentBehavior);
            return SyvoMex.HRESULT.S_OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT SetBehaviors(List<Microsoft.Office.Interop.PowerPoint.AnimationBehavior> source)
        {
            // A null list is stored, after which CountValidBehaviors returns 0 and InsertBehaviors
            // refuses to run.
            this.behaviors = source;
            if (this.behaviors != null)
            {
                return SyvoMex.HRESULT.S_OK;
            }
            return SyvoMex.HRESULT.S_FAILED;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CountValidBehaviors()
        {
            // Null and empty lists both give 0, the same as a list where no behavior is readable.
            if ((this.behaviors == null) || (this.behaviors.Count == 0))
            {
                return 0;
            }
            int validCount = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior in this.behaviors)
            {
                try
                {
                    // A behavior counts only if its Parent chain up to the owning Effect's
                    // Shape.Name can be read; a failed cast yields null and the member access
                    // throws, and any exception just leaves it uncounted.
                    string name = ((behavior.Parent as AnimationBehaviors).Parent as Effect).Shape.Name;
                    validCount++;
                }
                catch
                {
                }
            }
            // Three outcomes: 1 when all are readable, 0 when none are, -1 when some are; for
            // example 3 readable out of 4 gives -1.
            if (validCount == this.behaviors.Count)
            {
                return 1;
            }
            if (validCount == 0)
            {
                return 0;
            }
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT InsertBehaviors(Microsoft.Office.Interop.PowerPoint.AnimationBehaviors target, int index = -1)
        {
            int position;
            // Only 0 stops here; a mixed result of -1 still proceeds, and any behavior that then
            // fails is reported by its own dialog inside the loop.
            if (this.CountValidBehaviors() == 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(68548), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                return SyvoMex.HRESULT.S_FAILED;
            }
            Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = null;
            // Same append rule as AddBehavior: -1 or an index past the end adds each copy at the
            // end in source order.
            if ((index == -1) || (index > target.Count))
            {
                foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior source in this.behaviors)
                {
                    // Each source is tried on its own; a failure shows a dialog and the loop moves
                    // to the next source. The method returns S_OK even if every copy failed.
                    try
                    {
                        behavior = target.Add(source.Type, -1);
                        this.CopyBehavior(behavior, source);
                    }
                    catch
                    {
                        // Uses a different StringTable entry from the no-source dialog above.
                        MessageDisplay.Show2(StringTable.GetString2(68584), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                    }
                }
                return SyvoMex.HRESULT.S_OK;
            }
            // Copies go to consecutive slots from index, keeping source order; for example index 2
            // with three sources inserts at 2, 3 and 4.
            position = index;
            foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior source in this.behaviors)
            {
                try
                {
                    // The position is read and advanced before Add runs, so an Add that throws
                    // still moves the next copy one slot on; if reading source.Type throws, it
                    // does not.
                    Microsoft.Office.Interop.PowerPoint.AnimationBehavior copy = target.Add(source.Type, position++);
                    this.CopyBehavior(copy, source);
                }
                catch
                {
                    MessageDisplay.Show2(StringTable.GetString2(68584), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                }
            }
            return SyvoMex.HRESULT.S_OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitPropertyKinds()
        {
            // Clearing first keeps Dictionary.Add from throwing on duplicate keys if the table is
            // ever rebuilt.
            this.propertyKinds.Clear();
            // Every color property maps to int_pt_End; visibility, font and bullet font names, the
            // font style flags, grayscale, line, fill and shadow on, and shadow type map to
            // int_pt_T; the rest here map to int_pt_F.
            this.propertyKinds.Add(MsoAnimProperty.msoAnimVisibility, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimX, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimY, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimHeight, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimWidth, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimOpacity, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimRotation, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontName, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontSize, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontBold, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontEmboss, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontUnderline, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontShadow, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontStrikeThrough, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontSuperscript, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontSubscript, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextFontItalic, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletStyle, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletNumber, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletType, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletFontName, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletRelativeSize, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimTextBulletCharacter, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapePictureGamma, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapePictureGrayscale, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapePictureBrightness, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapePictureContrast, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeLineOn, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeLineColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeFillColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeFillBackColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeFillOn, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeShadowColor, AnimPropertyKind.int_pt_End);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeShadowOn, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeShadowOpacity, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeShadowType, AnimPropertyKind.int_pt_T);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeFillOpacity, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeShadowOffsetY, AnimPropertyKind.int_pt_F);
            this.propertyKinds.Add(MsoAnimProperty.msoAnimShapeShadowOffsetX, AnimPropertyKind.int_pt_F);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimPropertyKind GetPropertyKind(MsoAnimProperty property)
        {
            // The table is built only while it is empty, so the first lookup fills it and later
            // ones reuse it.
            if (this.propertyKinds.Count <= 0)
            {
                this.InitPropertyKinds();
            }
            if (this.propertyKinds.ContainsKey(property))
            {
                return this.propertyKinds[property];
            }
            // A property missing from the table gets int_pt_F, the same kind as the listed numeric
            // properties such as msoAnimX.
            return AnimPropertyKind.int_pt_F;
        }
    }
}
