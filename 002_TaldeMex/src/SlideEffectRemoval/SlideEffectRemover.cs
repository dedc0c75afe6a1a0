/*
 * Removes PowerPoint animation effects whose kind passes a bit mask, working over the selected
 * shapes, the selected slides or the whole presentation. A single instance is built by the static
 * constructor, which loads the scope and mask from a per-user registry key or writes defaults
 * there when they are absent. Execute dispatches on the scope to one of three removal methods.
 * Each removal method first gathers matching effects from slide timelines into a list, then hands
 * that list to DeleteEffects. Exceptions inside their try blocks are swallowed, so a failure
 * part-way leaves earlier deletions in place.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Microsoft.Office.Interop.PowerPoint;

namespace SlideEffectRemoval
{
    internal partial class SlideEffectRemover
    {
        /// <summary>
        /// Chooses which removal path Execute takes. It starts at the enum's default value and is
        /// replaced in the constructor by the registry value when one exists.
        /// </summary>
        private SlideEffectRemover.RemovalScope scope;

        /// <summary>
        /// Bit mask passed to MatchesEffectMask for every candidate effect; only effects it accepts
        /// are removed.
        /// </summary>
        private int effectMask;

        /// <summary>
        /// Sole instance, assigned once by the static constructor.
        /// </summary>
        private static SlideEffectRemover instance;


        /// <summary>
        /// Returns the instance built by the static constructor; the instance constructor is
        /// private, so no other instance can be made from outside.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SlideEffectRemover GetInstance()
        {
            return SlideEffectRemover.instance;
        }


        /// <summary>
        /// Changing the scope here affects only this object; nothing in the setter writes it back
        /// to the registry.
        /// </summary>
        public SlideEffectRemover.RemovalScope Scope
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.scope;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.scope = value;
            }
        }


        /// <summary>
        /// Like Scope, the setter only changes the field and does not persist the new mask.
        /// </summary>
        public int EffectMask
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.effectMask;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.effectMask = value;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SlideEffectRemover()
        {
            // Default mask before the registry is consulted: 1|8|2|4|16 = 31, with all five low
            // bits set.
            this.effectMask |= 1;
            this.effectMask |= 8;
            this.effectMask |= 2;
            this.effectMask |= 4;
            this.effectMask |= 16;
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            // Creates the settings key under HKEY_CURRENT_USER on first run, so the value reads
            // and writes below have a key to work with.
            if (!registry.KeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U)))
            {
                registry.CreateKey(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U));
            }
            if (registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U), Resources3.StringTable.GetString2(96800U)))
            {
                // The stored scope is parsed with Enum.Parse, which accepts a member name or a
                // number string such as "2". A string matching neither throws, and because this
                // runs from the static constructor the type would then fail to initialize.
                this.scope = (SlideEffectRemover.RemovalScope)Enum.Parse(typeof(SlideEffectRemover.RemovalScope), registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U), Resources3.StringTable.GetString2(96800U)));
            }
            else
            {
                // With no stored scope yet, the default scope is saved as its numeric value in
                // string form, "0".
                registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U), Resources3.StringTable.GetString2(96800U), ((int)this.scope).ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U), Resources3.StringTable.GetString2(96842U)))
            {
                // The stored mask is read back as text and converted to an int, so "31" restores
                // 31; the early return skips writing the default.
                this.effectMask = Convert.ToInt32(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U), Resources3.StringTable.GetString2(96842U)));
                return;
            }
            // With no stored mask, the default "31" is persisted as a string value.
            registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(96668U), Resources3.StringTable.GetString2(96842U), this.effectMask.ToString(), RegistryValueKind.String);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static SlideEffectRemover()
        {
            // Runs once before first use of the type, so GetInstance returns an object that has
            // already loaded its settings.
            SlideEffectRemover.instance = new SlideEffectRemover();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Execute()
        {

            // Selection works on the selected shapes and SelectedSlides on the selected slides;
            // any other scope value matches no case and does nothing.
            switch (this.scope)
            {
                case RemovalScope.Selection:
                    RemoveCurrentSlideEffects();
                    break;
                case RemovalScope.SelectedSlides:
                    RemoveSelectionEffects();
                    break;
                case RemovalScope.AllSlides:
                    RemoveAllEffects();
                    break;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveCurrentSlideEffects()
        {
            // The usage event is logged before the selection check, so it is recorded even when
            // nothing is selected.
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(60540U), Resources3.StringTable.GetString2(96882U), Resources3.StringTable.GetString2(72424U), Resources3.StringTable.GetString2(96890U));
            // Reads the application object and discards it; this read is outside the try, so an
            // exception from it reaches the caller.
            _ = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            try
            {
                ShapeRange selectedShapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                if (selectedShapes != null && selectedShapes.Count > 0)
                {
                    // PowerPoint collections are 1-based, so [1] is the first selected shape; its
                    // parent collection holds that shape and its siblings.
                    Shapes parentShapes = PowerPointTools2.PowerPointHelpers.GetParentShapes(selectedShapes[1]);
                    // When the selection holds as many shapes as that collection (for example 4 of
                    // 4), every sibling is selected. removeAll then takes all mask-matching
                    // effects on the slide instead of testing each shape.
                    bool flag = parentShapes.Count == selectedShapes.Count;
                    this.RemoveEffectsFromShapeRange(selectedShapes, flag);
                }
                return;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs the same scan as RemoveEffectsFromShapeRange over a List&lt;Shape&gt;. An empty
        /// list does nothing, and any exception, including from a null list, is swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveEffectsFromShapes(List<Shape> shapes, bool removeAll = false)
        {
            _ = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            try
            {
                if (shapes.Count > 0)
                {
                    foreach (Shape item in shapes)
                    {
                        // Work is done per shape: the owning slide's effects are gathered and
                        // deleted before the next shape. With removeAll, the first shape on a
                        // slide therefore already removes every matching effect there.
                        Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(item);
                        List<Effect> list = new List<Effect>();
                        // Effects are only collected while sequences are enumerated and deleted
                        // afterwards, so no sequence is changed during its own enumeration.
                        foreach (Effect item2 in slide.TimeLine.MainSequence)
                        {
                            if ((removeAll || ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item2.Shape, item, false)) && AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item2))
                            {
                                list.Add(item2);
                            }
                        }
                        // Each interactive sequence is scanned with the same shape-and-mask test
                        // as the main sequence.
                        foreach (Sequence item3 in slide.TimeLine.InteractiveSequences)
                        {
                            foreach (Effect item4 in item3)
                            {
                                if ((removeAll || ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item4.Shape, item, false)) && AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item4))
                                {
                                    list.Add(item4);
                                }
                            }
                        }
                        this.DeleteEffects(list);
                    }
                    return;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Called by RemoveCurrentSlideEffects with the live selection; otherwise identical to
        /// RemoveEffectsFromShapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveEffectsFromShapeRange(ShapeRange shapes, bool removeAll = false)
        {
            _ = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            try
            {
                if (shapes.Count > 0)
                {
                    foreach (Shape item in shapes)
                    {
                        Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(item);
                        List<Effect> list = new List<Effect>();
                        foreach (Effect item2 in slide.TimeLine.MainSequence)
                        {
                            if ((removeAll || ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item2.Shape, item, false)) && AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item2))
                            {
                                list.Add(item2);
                            }
                        }
                        foreach (Sequence item3 in slide.TimeLine.InteractiveSequences)
                        {
                            foreach (Effect item4 in item3)
                            {
                                if ((removeAll || ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item4.Shape, item, false)) && AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item4))
                                {
                                    list.Add(item4);
                                }
                            }
                        }
                        this.DeleteEffects(list);
                    }
                    return;
                }
            }
            catch
            {
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveSelectionEffects()
        {
            // With no slides selected, a warning dialog is shown and nothing is logged or removed.
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(96908U), null, Resources3.StringTable.GetString2(55902U), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914U), Resources3.StringTable.GetString2(55922U), -1, false, Resources3.StringTable.GetString2(55914U), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(60540U), Resources3.StringTable.GetString2(96882U), Resources3.StringTable.GetString2(72424U), Resources3.StringTable.GetString2(96944U));
            Microsoft.Office.Interop.PowerPoint._Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            try
            {
                // An empty slide range skips deletion silently.
                if (application.ActiveWindow.Selection.SlideRange.Count > 0)
                {
                    List<Effect> list = new List<Effect>();
                    foreach (Slide item in application.ActiveWindow.Selection.SlideRange)
                    {
                        // Only each slide's main sequence is scanned here, so effects in
                        // interactive sequences stay.
                        foreach (Effect item2 in item.TimeLine.MainSequence)
                        {
                            if (AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item2))
                            {
                                list.Add(item2);
                            }
                        }
                    }
                    // One delete pass runs after all selected slides are scanned. If scanning
                    // throws, nothing is deleted, because the list is never handed over.
                    this.DeleteEffects(list);
                    return;
                }
            }
            catch
            {
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveAllEffects()
        {
            Microsoft.Office.Interop.PowerPoint._Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            try
            {
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(60540U), Resources3.StringTable.GetString2(96882U), Resources3.StringTable.GetString2(72424U), Resources3.StringTable.GetString2(96966U));

                List<Effect> list = new List<Effect>();
                // Every slide of the active presentation is scanned, both main and interactive
                // sequences, using the mask alone; shape identity plays no part.
                foreach (Slide item in application.ActivePresentation.Slides)
                {
                    foreach (Effect item2 in item.TimeLine.MainSequence)
                    {
                        if (AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item2))
                        {
                            list.Add(item2);
                        }
                    }
                    foreach (Sequence item3 in item.TimeLine.InteractiveSequences)
                    {
                        foreach (Effect item4 in item3)
                        {
                            if (AnimationTools2.AnimationHelper.MatchesEffectMask(this.effectMask, item4))
                            {
                                list.Add(item4);
                            }
                        }
                    }
                }
                // Deletion runs once after the whole presentation is scanned, so an exception
                // during scanning leaves every effect untouched.
                this.DeleteEffects(list);
                return;
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteEffects(List<Effect> effects)
        {
            // An empty list does nothing. Effects are deleted in the order collected, and an
            // exception from Delete stops the loop, leaving later effects in place.
            if (effects.Count > 0)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects)
                {
                    item.Delete();
                }
            }
        }
    }
}
