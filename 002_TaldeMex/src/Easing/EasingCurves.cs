/*
 * Maps progress from 0 to 1 onto eased position by integrating a trapezoidal speed profile:
 * constant acceleration over the first accelerate fraction, steady cruise, then constant
 * deceleration over the last decelerate fraction. Rates are normalized so position reaches 1 at
 * progress 1.
 */
using System.Runtime.CompilerServices;

namespace Easing
{
	internal class EasingCurves
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float EvaluateTrapezoidalEase(float progress, float accelerate, float decelerate)
		{
			float accelerationRate;
			float decelerationRate;
			if (decelerate > 0f && accelerate > 0f)
			{
				// Acceleration rate chosen so the trapezoid's area is 1 and the curve ends at 1.
				// For example, accelerate=decelerate=0.25 gives peak speed 1/0.75≈1.333, rate≈5.333, and 0.1667 at
				// progress=0.25.
				accelerationRate = (float)(1.0 / ((1.0 - 0.5 * (accelerate + decelerate)) * accelerate));
				// Same normalization for the closing ramp, so equal fractions give mirrored ramps.
				decelerationRate = (float)(1.0 / ((1.0 - 0.5 * (accelerate + decelerate)) * decelerate));
				float cruiseStart = (float)(0.5 * accelerationRate * accelerate * accelerate);
				float peakSpeed = accelerationRate * accelerate;
				if (progress <= accelerate)
				{
					return (float)(0.5 * accelerationRate * progress * progress);
				}
				// Cruise at constant peakSpeed.
				if (accelerate < progress && progress <= 1f - decelerate)
				{
					return cruiseStart + peakSpeed * (progress - accelerate);
				}
				// Measured back from the end, so progress=1 yields exactly 1.
				return (float)(1.0 - 0.5 * decelerationRate * (1f - progress) * (1f - progress));
			}
			if (accelerate > 0f)
			{
				// Only an opening ramp; accelerate=0.5 gives rate≈2.667 and peak speed≈1.333.
				accelerationRate = (float)(1.0 / ((1.0 - 0.5 * accelerate) * accelerate));
				float cruiseStart = (float)(0.5 * accelerationRate * accelerate * accelerate);
				float peakSpeed = accelerationRate * accelerate;
				if (progress <= accelerate)
				{
					return (float)(0.5 * accelerationRate * progress * progress);
				}
				// With accelerate=0.5, progress=1 gives 0.333+1.333×0.5=1.
				return cruiseStart + peakSpeed * (progress - accelerate);
			}
			if (decelerate > 0f)
			{
				decelerationRate = (float)(1.0 / ((1.0 - 0.5 * decelerate) * decelerate));
				float peakSpeed = decelerationRate * decelerate;
				if (progress <= 1f - decelerate)
				{
					// Full speed from the start until the closing ramp.
					return peakSpeed * progress;
				}
				return (float)(1.0 - 0.5 * decelerationRate * (1f - progress) * (1f - progress));
			}
			// Zero or negative fractions for both phases give linear progress.
			return progress;
		}
	}
}
