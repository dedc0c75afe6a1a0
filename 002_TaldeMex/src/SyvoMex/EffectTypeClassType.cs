namespace SyvoMex
{
    /// <summary>
    /// Class of an animation effect: entrance, exit, emphasis, motion path or custom. Each class
    /// is one bit, so a set of classes is kept as a mask (see AnimationHelper.MatchesEffectMask).
    /// </summary>
    public enum EffectTypeClassType
    {
        anim_None = 0,
        anim_Enter = 1,
        anim_Exit = 2,
        anim_Emphasize = 4,
        anim_Path = 8,
        anim_Custom = 16
    }
}
