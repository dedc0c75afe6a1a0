namespace App.EffectDiff {
    internal partial class EffectDiff {

        /// <summary>
        /// What a change group belongs to; the comparisons here only record changes of the effect
        /// itself.
        /// </summary>
        public enum DiffScope
        {
            Effect
        }
    }
}
