/*
 * Holds one process-wide TaldeMex instance in a static field, read and replaced through
 * CurrentAnimation; it is null until something sets it.
 */
using System.Runtime.CompilerServices;
using SyvoMex;

namespace App.Animation.Shared;

internal static class AnimationStore
{
    internal static SyvoMex.TaldeMex CurrentAnimation
    {
        get
        {
            return currentAnimation;
        }
        set
        {
            currentAnimation = value;
        }
    }

    private static SyvoMex.TaldeMex currentAnimation;
}
