/*
 * Holds one shared set of slide-transition preferences and applies a transition to slides of the
 * active PowerPoint presentation. The static constructor builds the single instance, whose
 * constructor sets defaults, loads eight persisted values from a per-user registry key (writing
 * any missing value from its current default) and then fills the catalogue of entry effects.
 * Callers change mode, scope, override flag and stored transition through the accessors and
 * persist them with SaveSettingsToRegistry. ApplyTransition and ApplySelectedTransition take a
 * source transition, from the first selected slide that has an effect or from the stored settings,
 * and copy it onto slides before, after or around that slide's index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Animation.Shared;
using Dialogs3;
using PowerPointTools2;
using PresentationTransitions;
using static SyvoMex.TaldeMex;
using RegistryAccess;
using Resources3;
using Telemetry.Usage;
using PpEntryEffect = Microsoft.Office.Interop.PowerPoint.PpEntryEffect;

namespace SlideTransitions2
{
    /// <summary>
    /// Only one instance can exist, because the constructor is private and the static constructor
    /// creates it. Every caller of GetInstance therefore shares the same mutable mode, scope, flag,
    /// transition and lists.
    /// </summary>
    internal class TransitionSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TransitionSettings()
        {
            // Back is the scope written to the registry on a first run, when no stored scope
            // exists yet.
            applyScope = TransitionApplyScope.TransApply_Back;
            // Created before loading because LoadSettingsFromRegistry assigns stored values into
            // it, and writes its current values when none are stored.
            transitionData = new SlideTransition();
            // Allocated here, empty, because InitializeEffectLists only appends to it.
            allEffects = new List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect>();
            // Reads or seeds the registry. A stored value that Enum.Parse or Convert cannot read
            // throws here, inside the static constructor, so the type fails to initialize.
            LoadSettingsFromRegistry();
            InitializeEffectLists();
        }
        
        /// <summary>
        /// Builds the two effect groups and concatenates them into allEffects, basic first. This
        /// gives 60 + 92 = 152 entries, with ppEffectNone at index 0. Running it a second time
        /// would replace the two group lists but append another 152 entries to allEffects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeEffectLists()
        {
            // The basic group includes ppEffectNone and ppEffectRandom alongside the concrete
            // effects, so a picker built from it offers both.
            basicEffects = new List<PpEntryEffect>
            {
                PpEntryEffect.ppEffectNone,
                PpEntryEffect.ppEffectCut,
                PpEntryEffect.ppEffectCutThroughBlack,
                PpEntryEffect.ppEffectRandom,
                PpEntryEffect.ppEffectBlindsHorizontal,
                PpEntryEffect.ppEffectBlindsVertical,
                PpEntryEffect.ppEffectCheckerboardAcross,
                PpEntryEffect.ppEffectCheckerboardDown,
                PpEntryEffect.ppEffectCoverLeft,
                PpEntryEffect.ppEffectCoverUp,
                PpEntryEffect.ppEffectCoverRight,
                PpEntryEffect.ppEffectCoverDown,
                PpEntryEffect.ppEffectCoverLeftUp,
                PpEntryEffect.ppEffectCoverRightUp,
                PpEntryEffect.ppEffectCoverLeftDown,
                PpEntryEffect.ppEffectCoverRightDown,
                PpEntryEffect.ppEffectDissolve,
                PpEntryEffect.ppEffectFade,
                PpEntryEffect.ppEffectUncoverLeft,
                PpEntryEffect.ppEffectUncoverUp,
                PpEntryEffect.ppEffectUncoverRight,
                PpEntryEffect.ppEffectUncoverDown,
                PpEntryEffect.ppEffectUncoverLeftUp,
                PpEntryEffect.ppEffectUncoverRightUp,
                PpEntryEffect.ppEffectUncoverLeftDown,
                PpEntryEffect.ppEffectUncoverRightDown,
                PpEntryEffect.ppEffectRandomBarsHorizontal,
                PpEntryEffect.ppEffectRandomBarsVertical,
                PpEntryEffect.ppEffectStripsUpLeft,
                PpEntryEffect.ppEffectStripsUpRight,
                PpEntryEffect.ppEffectStripsDownLeft,
                PpEntryEffect.ppEffectStripsDownRight,
                PpEntryEffect.ppEffectWipeLeft,
                PpEntryEffect.ppEffectWipeUp,
                PpEntryEffect.ppEffectWipeRight,
                PpEntryEffect.ppEffectWipeDown,
                PpEntryEffect.ppEffectBoxOut,
                PpEntryEffect.ppEffectBoxIn,
                PpEntryEffect.ppEffectSplitHorizontalOut,
                PpEntryEffect.ppEffectSplitHorizontalIn,
                PpEntryEffect.ppEffectSplitVerticalOut,
                PpEntryEffect.ppEffectSplitVerticalIn,
                PpEntryEffect.ppEffectAppear,
                PpEntryEffect.ppEffectCircleOut,
                PpEntryEffect.ppEffectDiamondOut,
                PpEntryEffect.ppEffectCombHorizontal,
                PpEntryEffect.ppEffectCombVertical,
                PpEntryEffect.ppEffectFadeSmoothly,
                PpEntryEffect.ppEffectNewsflash,
                PpEntryEffect.ppEffectPlusOut,
                PpEntryEffect.ppEffectPushDown,
                PpEntryEffect.ppEffectPushLeft,
                PpEntryEffect.ppEffectPushRight,
                PpEntryEffect.ppEffectPushUp,
                PpEntryEffect.ppEffectWedge,
                PpEntryEffect.ppEffectWheel1Spoke,
                PpEntryEffect.ppEffectWheel2Spokes,
                PpEntryEffect.ppEffectWheel3Spokes,
                PpEntryEffect.ppEffectWheel4Spokes,
                PpEntryEffect.ppEffectWheel8Spokes
            };
            advancedEffects = new List<PpEntryEffect>
            {
                PpEntryEffect.ppEffectVortexLeft,
                PpEntryEffect.ppEffectVortexUp,
                PpEntryEffect.ppEffectVortexRight,
                PpEntryEffect.ppEffectVortexDown,
                PpEntryEffect.ppEffectRippleCenter,
                PpEntryEffect.ppEffectRippleRightUp,
                PpEntryEffect.ppEffectRippleLeftUp,
                PpEntryEffect.ppEffectRippleLeftDown,
                PpEntryEffect.ppEffectRippleRightDown,
                PpEntryEffect.ppEffectGlitterDiamondLeft,
                PpEntryEffect.ppEffectGlitterDiamondUp,
                PpEntryEffect.ppEffectGlitterDiamondRight,
                PpEntryEffect.ppEffectGlitterDiamondDown,
                PpEntryEffect.ppEffectGlitterHexagonLeft,
                PpEntryEffect.ppEffectGlitterHexagonUp,
                PpEntryEffect.ppEffectGlitterHexagonRight,
                PpEntryEffect.ppEffectGlitterHexagonDown,
                PpEntryEffect.ppEffectGalleryLeft,
                PpEntryEffect.ppEffectGalleryRight,
                PpEntryEffect.ppEffectConveyorLeft,
                PpEntryEffect.ppEffectConveyorRight,
                PpEntryEffect.ppEffectDoorsVertical,
                PpEntryEffect.ppEffectDoorsHorizontal,
                PpEntryEffect.ppEffectWindowVertical,
                PpEntryEffect.ppEffectWindowHorizontal,
                PpEntryEffect.ppEffectWarpIn,
                PpEntryEffect.ppEffectWarpOut,
                PpEntryEffect.ppEffectFlyThroughIn,
                PpEntryEffect.ppEffectFlyThroughOut,
                PpEntryEffect.ppEffectFlyThroughInBounce,
                PpEntryEffect.ppEffectFlyThroughOutBounce,
                PpEntryEffect.ppEffectRevealSmoothLeft,
                PpEntryEffect.ppEffectRevealSmoothRight,
                PpEntryEffect.ppEffectRevealBlackLeft,
                PpEntryEffect.ppEffectRevealBlackRight,
                PpEntryEffect.ppEffectHoneycomb,
                PpEntryEffect.ppEffectFerrisWheelLeft,
                PpEntryEffect.ppEffectFerrisWheelRight,
                PpEntryEffect.ppEffectSwitchLeft,
                PpEntryEffect.ppEffectSwitchUp,
                PpEntryEffect.ppEffectSwitchRight,
                PpEntryEffect.ppEffectSwitchDown,
                PpEntryEffect.ppEffectFlipLeft,
                PpEntryEffect.ppEffectFlipUp,
                PpEntryEffect.ppEffectFlipRight,
                PpEntryEffect.ppEffectFlipDown,
                PpEntryEffect.ppEffectFlashbulb,
                PpEntryEffect.ppEffectShredStripsIn,
                PpEntryEffect.ppEffectShredStripsOut,
                PpEntryEffect.ppEffectShredRectangleIn,
                PpEntryEffect.ppEffectShredRectangleOut,
                PpEntryEffect.ppEffectCubeLeft,
                PpEntryEffect.ppEffectCubeUp,
                PpEntryEffect.ppEffectCubeRight,
                PpEntryEffect.ppEffectCubeDown,
                PpEntryEffect.ppEffectRotateLeft,
                PpEntryEffect.ppEffectRotateUp,
                PpEntryEffect.ppEffectRotateRight,
                PpEntryEffect.ppEffectRotateDown,
                PpEntryEffect.ppEffectBoxLeft,
                PpEntryEffect.ppEffectBoxUp,
                PpEntryEffect.ppEffectBoxRight,
                PpEntryEffect.ppEffectBoxDown,
                PpEntryEffect.ppEffectOrbitLeft,
                PpEntryEffect.ppEffectOrbitUp,
                PpEntryEffect.ppEffectOrbitRight,
                PpEntryEffect.ppEffectOrbitDown,
                PpEntryEffect.ppEffectPanLeft,
                PpEntryEffect.ppEffectPanUp,
                PpEntryEffect.ppEffectPanRight,
                PpEntryEffect.ppEffectPanDown,
                PpEntryEffect.ppEffectFallOverLeft,
                PpEntryEffect.ppEffectFallOverRight,
                PpEntryEffect.ppEffectDrapeLeft,
                PpEntryEffect.ppEffectDrapeRight,
                PpEntryEffect.ppEffectCurtains,
                PpEntryEffect.ppEffectWindLeft,
                PpEntryEffect.ppEffectWindRight,
                PpEntryEffect.ppEffectPrestige,
                PpEntryEffect.ppEffectFracture,
                PpEntryEffect.ppEffectCrush,
                PpEntryEffect.ppEffectPeelOffLeft,
                PpEntryEffect.ppEffectPeelOffRight,
                PpEntryEffect.ppEffectPageCurlSingleLeft,
                PpEntryEffect.ppEffectPageCurlSingleRight,
                PpEntryEffect.ppEffectPageCurlDoubleLeft,
                PpEntryEffect.ppEffectPageCurlDoubleRight,
                PpEntryEffect.ppEffectAirplaneLeft,
                PpEntryEffect.ppEffectAirplaneRight,
                PpEntryEffect.ppEffectOrigamiLeft,
                PpEntryEffect.ppEffectOrigamiRight,
                PpEntryEffect.ppEffectWheelReverse1Spoke
            };
            // The order of these two calls fixes positions in allEffects: an index below 60 is a
            // basic effect, and 60 and above is an advanced one.
            allEffects.AddRange(basicEffects);
            allEffects.AddRange(advancedEffects);
        }

        /// <summary>
        /// Returns the one instance built by the static constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TransitionSettings GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// ApplyTransition branches on this mode: System copies the transition of a selected slide,
        /// and Reset applies the stored transitionData. Setting it does not persist anything;
        /// SaveSettingsToRegistry must be called for that.
        /// </summary>
        public TransitionSettings.TransitionApplyMode TransApplyType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return applyMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                applyMode = value;
            }
        }

        /// <summary>
        /// Sets the scope that ApplyTransition uses through ApplyEffectToSlides.
        /// ApplySelectedTransition ignores it and takes its scope as a parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
        public void SetApplyScope(TransitionSettings.TransitionApplyScope a)
        {
            applyScope = a;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransitionSettings.TransitionApplyScope GetApplyScope()
        {
            return applyScope;
        }

        /// <summary>
        /// When true, ApplyEffectToSlides overwrites slides that already have an entry effect. When
        /// false, only slides whose effect is ppEffectNone are changed.
        /// </summary>
        public bool IsNeedOverTrans
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isNeedOverTrans;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isNeedOverTrans = value;
            }
        }

        /// <summary>
        /// Returns the transition that Reset mode applies and SaveSettingsToRegistry writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
        public SlideTransition GetTransitionData()
        {
            return transitionData;
        }

        /// <summary>
        /// Replaces the stored transition; the next Reset-mode apply and the next save use the new
        /// value. Nothing is written to the registry here.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTransitionData(SlideTransition a)
        {
            transitionData = a;
        }

        /// <summary>
        /// Returns the list itself, so a caller that adds or removes items changes it for every
        /// other caller. allEffects is a separate list and does not follow such changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
        public List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect> GetBasicEffects()
        {
            return basicEffects;
        }

        /// <summary>
        /// Same sharing as GetBasicEffects: callers receive the field's list, not a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
        public List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect> GetAdvancedEffects()
        {
            return advancedEffects;
        }

        /// <summary>
        /// Returns the combined list that InitializeEffectLists filled once during construction.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect> GetAllEffects()
        {
            return allEffects;
        }

        /// <summary>
        /// Loads each of eight settings from the per-user registry key. A value that exists is
        /// parsed into its field; an absent one is written from the field's current default, so
        /// after the first run every value is present. Enum values are stored by member name and
        /// read back with Enum.Parse. Floats go through ToString and Convert.ToSingle, both of
        /// which use the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSettingsFromRegistry()
		{
			RegistryHelper registry = RegistryHelper.GetInstance();
			// Creates the key first so the reads and writes below always have a key to work in.
			if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474)))
			{
				registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474));
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101612)))
			{
				// Example: stored text TransApply_Reset sets Reset mode. Text matching no member
				// and not numeric makes Enum.Parse throw ArgumentException.
				applyMode = (TransitionSettings.TransitionApplyMode)Enum.Parse(typeof(TransitionSettings.TransitionApplyMode), registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101612)));
			}
			else
			{
				// Writes the field default, TransApply_System on a first run, so the next load
				// finds a value.
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101612), TransApplyType.ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101644)))
			{
				applyScope = (TransitionSettings.TransitionApplyScope)Enum.Parse(typeof(TransitionSettings.TransitionApplyScope), registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101644)));
			}
			else
			{
				// GetApplyScope returns the Back default that the constructor set before this load
				// ran.
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101644), GetApplyScope().ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101678)))
			{
				// Convert.ToBoolean accepts the True or False text written by bool.ToString,
				// ignoring case; any other text throws FormatException.
				IsNeedOverTrans = Convert.ToBoolean(registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101678)));
			}
			else
			{
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101678), IsNeedOverTrans.ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101712)))
			{
				// Stored effect text is a PpEntryEffect member name, as produced by ToString in
				// the else branch and in SaveSettingsToRegistry.
				transitionData.EntryEffect = (Microsoft.Office.Interop.PowerPoint.PpEntryEffect)Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.PpEntryEffect), registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101712)));
			}
			else
			{
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101712), transitionData.EntryEffect.ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101752)))
			{
				// Stored as MsoTriState member names such as msoTrue, parsed back the same way as
				// the other enums.
				transitionData.AdvanceOnClick = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101752)));
			}
			else
			{
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101752), transitionData.AdvanceOnClick.ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101798)))
			{
				transitionData.AdvanceOnTime = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101798)));
			}
			else
			{
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101798), transitionData.AdvanceOnTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101842)))
			{
				// Example: stored text 2.5 reads as 2.5 under a culture with a dot as decimal
				// separator. Under a culture that uses the dot for grouping, the same text can be
				// read as a different number, because both writing and reading follow the current
				// culture.
				transitionData.Duration = Convert.ToSingle(registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101842)));
			}
			else
			{
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101842), transitionData.Duration.ToString(), Microsoft.Win32.RegistryValueKind.String);
			}
			if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101882)))
			{
				transitionData.AdvanceTime = Convert.ToSingle(registry.ReadValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101882)));
				return;
			}
			else
			{
				registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101882), transitionData.AdvanceTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
				return;
			}
		}

		/// <summary>
		/// Writes all eight settings unconditionally, overwriting what is stored, using the same
		/// key, names and text formats that LoadSettingsFromRegistry reads back. Changes made
		/// through the accessors live only in the instance fields and are lost on restart unless
		/// this runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveSettingsToRegistry()
		{
			RegistryHelper registry = RegistryHelper.GetInstance();
			// Recreates the key in case it was removed after the load.
			if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474)))
			{
				registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474));
			}
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101612), TransApplyType.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101644), GetApplyScope().ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101678), IsNeedOverTrans.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101712), transitionData.EntryEffect.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101752), transitionData.AdvanceOnClick.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101798), transitionData.AdvanceOnTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101842), transitionData.Duration.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.WriteValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(101474), StringTable.GetString2(101882), transitionData.AdvanceTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
		}

		/// <summary>
		/// Applies a transition according to applyMode, with scope and override taken from the
		/// instance fields through ApplyEffectToSlides. With no selected slides it shows a warning
		/// and changes nothing. A mode value outside the two members does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyTransition()
		{
			if (!PowerPointHelpers.HasSelectedSlides(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(101916), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			// Stays 0 if no selected slide has an effect. The copy then keeps the values a new
			// SlideTransition starts with, and ApplyEffectToSlides checks its effect.
			int sourceIndex = 0;
			if (applyMode == TransitionApplyMode.TransApply_System)
			{
				global::Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
				SlideTransition transition = new SlideTransition();
				// Scans the selection in order and stops at the first slide whose entry effect is
				// not ppEffectNone. That slide's index becomes the reference point for the scope.
				foreach (global::Microsoft.Office.Interop.PowerPoint.Slide slide in application.ActiveWindow.Selection.SlideRange)
				{
					global::Microsoft.Office.Interop.PowerPoint.SlideShowTransition slideShowTransition = slide.SlideShowTransition;
					if (slideShowTransition.EntryEffect != global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
					{
						sourceIndex = slide.SlideIndex;
						transition.EntryEffect = slideShowTransition.EntryEffect;
						transition.AdvanceOnClick = slideShowTransition.AdvanceOnClick;
						transition.AdvanceOnTime = slideShowTransition.AdvanceOnTime;
						if (transition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue)
						{
							transition.Duration = slideShowTransition.AdvanceTime;
						}
						transition.AdvanceTime = slideShowTransition.Duration;
						// The hidden and loop-sound flags are copied along with the effect, so
						// they too spread to the target slides.
						transition.Hidden = slideShowTransition.Hidden;
						transition.LoopSound = slideShowTransition.LoopSoundUntilNext;
						break;
					}
				}
				// Unlike ApplySelectedTransition, this path does not check appVersion and never
				// copies Speed.
				this.ApplyEffectToSlides(transition, sourceIndex);
				return;
			}
			if (applyMode == TransitionApplyMode.TransApply_Reset)
			{
				// SlideRange is indexed from 1, so this takes the first slide of the selection as
				// the reference. The stored transitionData is applied, not any slide's own
				// transition.
				sourceIndex = AnimationStore.CurrentAnimation.Application.ActiveWindow.Selection.SlideRange[1].SlideIndex;
				this.ApplyEffectToSlides(this.transitionData, sourceIndex);
			}
		}
		
		/// <summary>
		/// Records a usage event, then copies the transition of the first selected slide that has
		/// an effect onto other slides of the presentation. Scope and override come from the
		/// parameters, not from the instance fields. Example: with the source at index 3 in a
		/// five-slide deck, Front changes slides 1 and 2, Back changes 4 and 5, and All changes 1
		/// to 5. Each slide changes only if its effect is None or isOverrideSetting is true, so
		/// slide 3 itself changes only with override.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplySelectedTransition(TransitionSettings.TransitionApplyScope applyType, bool isOverrideSetting)
		{
			// The usage record is made before any check, so it is logged even when the warning
			// below ends the call.
			UsageTracker.GetInstance().Record(StringTable.GetString2(101938), StringTable.GetString2(101948), StringTable.GetString2(101960), StringTable.GetString2(101968));
			global::Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
			SlideTransition transition = new SlideTransition();
			int sourceIndex = 0;
			// No empty-selection check runs first, unlike ApplyTransition. An empty selection
			// leaves the copy with its initial values before the None check below.
			foreach (global::Microsoft.Office.Interop.PowerPoint.Slide slide in application.ActiveWindow.Selection.SlideRange)
			{
				global::Microsoft.Office.Interop.PowerPoint.SlideShowTransition slideShowTransition = slide.SlideShowTransition;
				if (slideShowTransition.EntryEffect != global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
				{
					sourceIndex = slide.SlideIndex;
					transition.EntryEffect = slideShowTransition.EntryEffect;
					transition.AdvanceOnClick = slideShowTransition.AdvanceOnClick;
					transition.AdvanceOnTime = slideShowTransition.AdvanceOnTime;
					if (transition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue)
					{
						transition.Duration = slideShowTransition.AdvanceTime;
					}
					// For the two appVersion values tested here, the transition speed is copied;
					// for any other version, the else branch copies a timing value instead. The
					// write loop below makes the same version choice, so reading and writing stay
					// paired.
					if (AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2003 || AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2007)
					{
						transition.Speed = slideShowTransition.Speed;
					}
					else
					{
						transition.AdvanceTime = slideShowTransition.Duration;
					}
					transition.Hidden = slideShowTransition.Hidden;
					transition.LoopSound = slideShowTransition.LoopSoundUntilNext;
					break;
				}
			}
			// Warns and stops when the copy's effect is ppEffectNone, so no slide is changed.
			if (transition.EntryEffect == global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
			{
				MessageDisplay.Show2(StringTable.GetString2(101990), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			// Walks every slide of the presentation, not just the selection, testing each slide
			// index against sourceIndex.
			foreach (global::Microsoft.Office.Interop.PowerPoint.Slide slide2 in application.ActivePresentation.Slides)
			{
				if (applyType == TransitionApplyScope.TransApply_All || (applyType == TransitionApplyScope.TransApply_Front && sourceIndex > slide2.SlideIndex) || (applyType == TransitionApplyScope.TransApply_Back && sourceIndex < slide2.SlideIndex))
				{
					global::Microsoft.Office.Interop.PowerPoint.SlideShowTransition slideShowTransition2 = slide2.SlideShowTransition;
					// Without isOverrideSetting, slides that already have an effect keep it, and
					// only slides with ppEffectNone receive the copy.
					if (slideShowTransition2.EntryEffect == global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone || isOverrideSetting)
					{
						slideShowTransition2.EntryEffect = transition.EntryEffect;
						slideShowTransition2.AdvanceOnClick = transition.AdvanceOnClick;
						slideShowTransition2.AdvanceOnTime = transition.AdvanceOnTime;
						if (transition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue)
						{
							slideShowTransition2.AdvanceTime = transition.Duration;
						}
						if (AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2003 || AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2007)
						{
							slideShowTransition2.Speed = transition.Speed;
						}
						else
						{
							slideShowTransition2.Duration = transition.AdvanceTime;
						}
						slideShowTransition2.Hidden = transition.Hidden;
						// Any exception from setting LoopSoundUntilNext is discarded, so a failure
						// there does not stop the loop. The slide's other properties have already
						// been set by then.
						try
						{
							slideShowTransition2.LoopSoundUntilNext = transition.LoopSound;
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Serves both ApplyTransition modes. It warns and returns when the given effect is
		/// ppEffectNone; otherwise it writes the effect onto every slide that the applyScope field
		/// selects relative to lastApplyIndex, overwriting existing effects only when
		/// isNeedOverTrans is true. Because these come from fields, SetApplyScope and
		/// IsNeedOverTrans must be set before ApplyTransition runs. Example: lastApplyIndex 0 with
		/// scope Back matches every slide, since slide indexes start at 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyEffectToSlides(SlideTransition effect, int lastApplyIndex)
		{
			global::Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
			if (effect.EntryEffect == global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone)
			{
				MessageDisplay.Show2(StringTable.GetString2(101990), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			foreach (global::Microsoft.Office.Interop.PowerPoint.Slide slide in application.ActivePresentation.Slides)
			{
				// Front means indexes below lastApplyIndex and Back means indexes above it. The
				// slide at lastApplyIndex itself is matched only by All.
				if (applyScope == TransitionSettings.TransitionApplyScope.TransApply_All || (applyScope == TransitionSettings.TransitionApplyScope.TransApply_Front && lastApplyIndex > slide.SlideIndex) || (applyScope == TransitionSettings.TransitionApplyScope.TransApply_Back && lastApplyIndex < slide.SlideIndex))
				{
					global::Microsoft.Office.Interop.PowerPoint.SlideShowTransition slideShowTransition = slide.SlideShowTransition;
					// Existing effects are kept unless isNeedOverTrans is set; slides with
					// ppEffectNone are always filled.
					if (slideShowTransition.EntryEffect == global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone || isNeedOverTrans)
					{
						slideShowTransition.EntryEffect = effect.EntryEffect;
						slideShowTransition.AdvanceOnClick = effect.AdvanceOnClick;
						slideShowTransition.AdvanceOnTime = effect.AdvanceOnTime;
						if (effect.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue)
						{
							slideShowTransition.AdvanceTime = effect.Duration;
						}
						slideShowTransition.Duration = effect.AdvanceTime;
						slideShowTransition.Hidden = effect.Hidden;
						// Any exception from LoopSoundUntilNext is swallowed, and the remaining
						// slides are still processed.
						try
						{
							slideShowTransition.LoopSoundUntilNext = effect.LoopSound;
						}
						catch
						{
						}
					}
				}
			}
		}
        
        /// <summary>
        /// Runs once, before the type is first used, so the registry is read the first time
        /// anything touches TransitionSettings. An exception from that load leaves the type
        /// unusable for the rest of the process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		static TransitionSettings()
		{
			instance = new TransitionSettings();
		}
		
        /// <summary>
        /// The single shared instance, assigned only by the static constructor.
        /// </summary>
        private static TransitionSettings instance;
        /// <summary>
        /// Starts as TransApply_System, the zero value, until the registry or the setter changes
        /// it.
        /// </summary>
        private TransitionSettings.TransitionApplyMode applyMode;
        private TransitionSettings.TransitionApplyScope applyScope;
        /// <summary>
        /// Starts false, so existing slide effects are preserved until the registry or the setter
        /// turns overwriting on.
        /// </summary>
        private bool isNeedOverTrans;
        private SlideTransition transitionData;
        private List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect> basicEffects;
        private List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect> advancedEffects;
        /// <summary>
        /// Holds the basic effects followed by the advanced ones. It is a separate list, not a view
        /// of the other two.
        /// </summary>
        private List<global::Microsoft.Office.Interop.PowerPoint.PpEntryEffect> allEffects;

        /// <summary>
        /// Stored in the registry by member name, so renaming a member makes previously saved text
        /// fail to parse on the next load.
        /// </summary>
        public enum TransitionApplyMode
        {
            TransApply_System,
            TransApply_Reset
        }

        /// <summary>
        /// Back is -1, Front 0 and All 2. The code here compares members and stores names, so it
        /// does not depend on these numbers.
        /// </summary>
        public enum TransitionApplyScope
        {
            TransApply_Back = -1,
            TransApply_Front,
            TransApply_All = 2
        }
    }
}
