/*
 * Maps progress a to eased progress using constant acceleration over the first b, constant speed,
 * then constant deceleration over the last c, so the result reaches 1 at a=1.
 */
using System.Runtime.CompilerServices;

namespace Easing
{
	internal class EasingCurves
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float EvaluateTrapezoidalEase(float a, float b, float c)
		{
			float num;
			float num2;
			if (c > 0f && b > 0f)
			{
				// The acceleration is set so the area under the speed profile is 1; b=c=0.25 gives
				// 5.333, and a=0.25 yields 0.1667.
				num = (float)(1.0 / ((1.0 - 0.5 * (b + c)) * b));
				num2 = (float)(1.0 / ((1.0 - 0.5 * (b + c)) * c));
				float num3 = (float)(0.5 * num * b * b);
				float num4 = num * b;
				if (a <= b)
				{
					return (float)(0.5 * num * a * a);
				}
				if (b < a && a <= 1f - c)
				{
					return num3 + num4 * (a - b);
				}
				return (float)(1.0 - 0.5 * num2 * (1f - a) * (1f - a));
			}
			if (b > 0f)
			{
				num = (float)(1.0 / ((1.0 - 0.5 * b) * b));
				float num5 = (float)(0.5 * num * b * b);
				float num6 = num * b;
				if (a <= b)
				{
					return (float)(0.5 * num * a * a);
				}
				return num5 + num6 * (a - b);
			}
			if (c > 0f)
			{
				num2 = (float)(1.0 / ((1.0 - 0.5 * c) * c));
				float num7 = num2 * c;
				if (a <= 1f - c)
				{
					return num7 * a;
				}
				return (float)(1.0 - 0.5 * num2 * (1f - a) * (1f - a));
			}
			// With no ramps the curve stays linear.
			return a;
		}
	}
}
