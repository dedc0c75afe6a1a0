namespace SyvoMex
{
    /// <summary>
    /// The group an animation effect is listed under in the effect gallery: basic, subtle,
    /// moderate, exciting, lines and curves, or special.
    /// </summary>
    public enum EffectTypeShow
    {
        Effect_Base,
        Effect_Sliy,
        Effect_Soft,
        Effect_Cool,
        Effect_LineCurve,
        Effect_Special
    }
}
