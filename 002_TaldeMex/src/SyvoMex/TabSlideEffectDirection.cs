namespace SyvoMex
{
    /// <summary>
    /// The way a tab page slides in: from which side (or corner) it enters, or NONE for no
    /// movement.
    /// </summary>
    public enum TabSlideEffectDirection
    {
        NONE,
        UP_TO_DOWN,
        DOWN_TO_UP,
        LEFT_TO_RIGHT,
        RIGHT_TO_LEFT,
        LEFT_UP_TO_RIGHT_DOWN,
        RIGHT_DOWN_TO_LEFT_UP,
        LEFT_DOWN_TO_RIGHT_UP,
        RIGHT_UP_TO_LEFT_DOWN
    }
}
