namespace App.EffectDiff {
    internal partial class EffectDiff {

        /// <summary>
        /// The part of an effect a change was found in: its general properties, its timing or its
        /// behaviours.
        /// </summary>
        public enum DiffSection
        {
            General,
            Timing,
            Behaviors
        }
    }
}
