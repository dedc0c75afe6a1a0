/*
 * Moves the incoming page and the outgoing page together toward the client origin, one step per
 * applied frame, with small fixed steps while the page is still near its start. ResetPosition in
 * the base picks the start offset from the manager's slide direction, and here it also caches the
 * client diagonal. ApplyFrame then works out the step from the remaining offset and the speed
 * factor, and raises canceled once the page is within MinDragDistance of the origin.
 */
using System;
using TabSlideHost;

namespace BounceSlide
{
    class BounceSlideEffect : SlideEffects.SlideEffect
    {
        /// <summary>
        /// Pixels of travel, measured from the full edge length or the diagonal, during which the
        /// fixed bounceStep is used instead of a proportional step.
        /// </summary>
        private int bounceThreshold;
        private float bounceStep;
        private float diagonalLength;

        public BounceSlideEffect(TabSlideManager a)
            : base(a)
        {
            bounceThreshold = 10;
            bounceStep = 0.5f;
            // Counted in AdvanceFrame calls, not milliseconds.
            Duration = 300;
        }

        public override void ResetPosition()
        {
            base.ResetPosition();
            // Must run before ApplyFrame for diagonal directions: until then diagonalLength is 0,
            // so diagonalLength - Z is negative and every frame takes the fixed 0.5 step. Example:
            // a 300x400 client gives 500.
            diagonalLength = (float)Math.Sqrt(Math.Pow(GetClientBounds().Width, 2) + Math.Pow(GetClientBounds().Height, 2));
        }

        protected override void ApplyFrame(double a, double b)
        {
            float X, Y, Z;
            // X and Y are the remaining offset from the page's position to the client origin, and
            // Z is its length; the signs of X and Y give the direction of travel.
            X = GetClientBounds().X - manager.GetCurrentPage().Position.X;
            Y = GetClientBounds().Y - manager.GetCurrentPage().Position.Y;
            Z = (float)Math.Sqrt(X * X + Y * Y);

            if (Z > MinDragDistance)
            {
                float x = 0.0f, y = 0.0f;
                switch (manager.GetSlideDirection())
                {
                    case SyvoMex.TabSlideEffectDirection.NONE:
                        break;
                    case SyvoMex.TabSlideEffectDirection.UP_TO_DOWN:
                    case SyvoMex.TabSlideEffectDirection.DOWN_TO_UP:
                        // Z close to the full height means the page has barely left its start.
                        // Example: with height 400 and Y -395, Z is 395, and 400 - 395 = 5 < 10,
                        // so the step is -0.5; at Y -300 the step is -300 * 0.16 = -48 with the
                        // default speed factor.
                        if (GetClientBounds().Height - Z < bounceThreshold)
                        {
                            y = Y < 0 ? -bounceStep : bounceStep;
                        }
                        else
                        {
                            y = Y * manager.GetSpeedFactor();
                        }
                        break;
                    case SyvoMex.TabSlideEffectDirection.LEFT_TO_RIGHT:
                    case SyvoMex.TabSlideEffectDirection.RIGHT_TO_LEFT:
                        if (GetClientBounds().Width - Z < bounceThreshold)
                        {
                            x = X < 0 ? -bounceStep : bounceStep;
                        }
                        else
                        {
                            x = X * manager.GetSpeedFactor();
                        }
                        break;
                    case SyvoMex.TabSlideEffectDirection.LEFT_UP_TO_RIGHT_DOWN:
                    case SyvoMex.TabSlideEffectDirection.RIGHT_DOWN_TO_LEFT_UP:
                    case SyvoMex.TabSlideEffectDirection.LEFT_DOWN_TO_RIGHT_UP:
                    case SyvoMex.TabSlideEffectDirection.RIGHT_UP_TO_LEFT_DOWN:
                        if (diagonalLength - Z < bounceThreshold)
                        {
                            x = X < 0 ? -bounceStep : bounceStep;
                            y = Y < 0 ? -bounceStep : bounceStep;
                        }
                        else
                        {
                            x = X * manager.GetSpeedFactor();
                            y = Y * manager.GetSpeedFactor();
                        }
                        break;
                }
                manager.GetCurrentPage().Step.X = x;
                manager.GetCurrentPage().Step.Y = y;

                // The outgoing page gets the same step, so both pages move as one.
                manager.GetPreviousPage().Step.X = manager.GetCurrentPage().Step.X;
                manager.GetPreviousPage().Step.Y = manager.GetCurrentPage().Step.Y;
                base.ApplyFrame(a, b);
            }
            else
            {
                // The page is within MinDragDistance of the origin, which is also true at once for
                // direction NONE, whose start is the origin.
                OnCanceled();
            }
        }
    }
}
