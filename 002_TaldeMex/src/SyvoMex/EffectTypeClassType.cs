namespace SyvoMex
{
    /// <summary>
    /// Class of an animation effect: entrance, exit, emphasis, motion path or custom.
    /// </summary>
    public enum EffectTypeClassType
    {
        anim_None,
        anim_Enter,
        anim_Exit,
        anim_Emphasize,
        anim_Path,
        anim_Custom
    }
}
