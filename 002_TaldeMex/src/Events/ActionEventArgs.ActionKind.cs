namespace Events
{
    internal partial class ActionEventArgs
    {
        /// <summary>
        /// The action an overlay's active spot asks for.
        /// </summary>
        public enum ActionKind
        {
            Import,
            Start,
            Preview,
            PlayStart,
            PlayPause,
            PlayStop
        }
    }
}
