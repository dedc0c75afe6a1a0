/*
 * Holds one set of PowerPoint slide transition settings in public fields. The constructor fills in
 * defaults, and a caller can overwrite any of them.
 */
namespace PresentationTransitions {
    using System.Runtime.CompilerServices;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    internal class SlideTransition {
        public MsoTriState AdvanceOnClick;
        public MsoTriState AdvanceOnTime;
        public float Duration;
        public float AdvanceTime;
        public PpEntryEffect EntryEffect;
        public PpTransitionSpeed Speed;
        public MsoTriState Hidden;
        public MsoTriState LoopSound;
        /// <summary>
        /// The constructor does not set this field, so it stays null until it is assigned.
        /// </summary>
        public SoundEffect Sound;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlideTransition() {
            EntryEffect = PpEntryEffect.ppEffectNone;
            AdvanceOnClick = MsoTriState.msoTrue;
            AdvanceOnTime = MsoTriState.msoFalse;
            Speed = PpTransitionSpeed.ppTransitionSpeedMedium;
            Hidden = MsoTriState.msoFalse;
            LoopSound = MsoTriState.msoFalse;
            Duration = 0f;
            // This is set even though AdvanceOnTime starts as msoFalse. A caller that turns timed
            // advance on gets this value unless it also changes it.
            AdvanceTime = 5f;
        }
    }
}
