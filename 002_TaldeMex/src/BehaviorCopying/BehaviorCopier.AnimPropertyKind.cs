namespace BehaviorCopying
{
    internal partial class BehaviorCopier
    {
        /// <summary>
        /// How an animated property takes its points: int_pt_T switches between set values,
        /// int_pt_F changes smoothly, int_pt_End (colours) only takes an end value.
        /// </summary>
        public enum AnimPropertyKind
        {
            int_pt_T,
            int_pt_F,
            int_pt_End
        }
    }
}
