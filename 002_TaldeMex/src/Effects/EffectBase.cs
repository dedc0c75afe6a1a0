using System;

namespace Effects
{
    /// <summary>
    /// A tab slide effect as the slide manager drives it: frame count and rate, start position,
    /// per-tick advance, and completion and cancellation subscribers.
    /// </summary>
    internal interface EffectBase
    {
        int Duration { get; set; }

        void SetFrameRate(int a);

        void ResetPosition();

        void AdvanceFrame(double a, double b);

        void AddCompleted(EventHandler a);

        void AddCanceled(EventHandler a);
    }
}
