/*
 * Slides the incoming and outgoing pages together toward the client origin; each applied frame
 * steps by the remaining offset times the manager's speed factor, so the steps shrink as the page
 * nears its target, and once within MinDragDistance it raises canceled instead.
 */
using System;
using TabSlideHost;
using SyvoMex;

namespace DirectSlide
{
    class DirectSlideEffect : SlideEffects.SlideEffect
    {
        public DirectSlideEffect(TabSlideManager a)
            : base(a)
        {
        }

        protected override void ApplyFrame(double a, double b)
        {
            float x, y, z;
            x = GetClientBounds().X - manager.GetCurrentPage().Position.X;
            y = GetClientBounds().Y - manager.GetCurrentPage().Position.Y;
            z = (float)Math.Sqrt(x * x + y * y);

            if (z > MinDragDistance)
            {
                // Example: a remaining offset of -400 with factor 0.16 gives a step of -64.
                manager.GetCurrentPage().Step.X = x * manager.GetSpeedFactor();
                manager.GetCurrentPage().Step.Y = y * manager.GetSpeedFactor();

                manager.GetPreviousPage().Step.X = manager.GetCurrentPage().Step.X;
                manager.GetPreviousPage().Step.Y = manager.GetCurrentPage().Step.Y;
                base.ApplyFrame(a, b);
            }
            else
            {
                OnCanceled();
            }
        }
    }

}
