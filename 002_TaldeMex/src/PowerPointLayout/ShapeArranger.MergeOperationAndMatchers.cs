/*
 * Defines the merge operation codes and several small predicate holders whose public fields must
 * be set before Matches or HasSameId is used as a shape, effect or point filter. Most delegate to
 * IsSameShape and differ only in argument order, where the comparer comes from, and the same-slide
 * flag.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;
using ajNu9j9TA47yN0JKxAn.vkWIb09h5SYsgZ6S1pM;

namespace PowerPointLayout
{
	internal partial class ShapeArranger
	{
		/// <summary>
		/// Explicit values fix each operation's integer code regardless of member order.
		/// </summary>
		public enum MergeOperation
		{
			ShapesUnion = 0,
			ShapesCombine = 1,
			ShapesFragment = 2,
			ShapesIntersect = 3,
			ShapesSubtract = 4
		}

		private sealed partial class PointMatcher
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(ShapePoint p)
			{
				// Exact equality on both coordinates with no tolerance, so only a point at
				// precisely the stored position matches.
				return p.X == CoordX && p.Y == CoordY;
			}
		}

		private sealed class ShapeComparisonFilter
		{
			public Shape ReferenceShape;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape ss)
			{
				// Candidate goes first and ReferenceShape second, the reverse of
				// ShapeFilterReversed, with the flag fixed at false.
				return GetInstance().IsSameShape(ss, ReferenceShape, false);
			}
		}

		private sealed class ShapeComparisonFilterSecond
		{
			public Shape ReferenceShape;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape ss)
			{
				return GetInstance().IsSameShape(ss, ReferenceShape, false);
			}
		}

		private sealed class EffectShapeFilter
		{
			public Effect Effect;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape ssp)
			{
				// Compares the shape the effect belongs to against the candidate, so Effect must
				// be set first.
				return GetInstance().IsSameShape(Effect.Shape, ssp, false);
			}
		}

		private sealed class ShapeFilterReversed
		{
			public Shape ReferenceShape;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape ssp)
			{
				return GetInstance().IsSameShape(ReferenceShape, ssp, false);
			}
		}

		private sealed class RangeMembershipFilter
		{
			public ShapeArranger Owner;

			public List<Shape> range2;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape t)
			{
				return Owner.ContainsShape(range2, t, false);
			}
		}

		private sealed class SameSlideShapeFilter
		{
			public ShapeArranger Owner;

			public Shape shape;

			public bool bSameSlide;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape sp)
			{
				// Uses Owner rather than GetInstance and passes the stored bSameSlide flag instead
				// of a fixed false.
				return Owner.IsSameShape(shape, sp, bSameSlide);
			}
		}

		private sealed class ShapeSlideFilter
		{
			public ShapeArranger Owner;

			public Shape shape;

			public bool bSameSlide;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Matches(Shape sp)
			{
				return Owner.IsSameShape(shape, sp, bSameSlide);
			}
		}

		private sealed class GroupMatcher
		{
			public Shape parentShape;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool HasSameId(Shape ss)
			{
				// Matches on Id alone rather than through IsSameShape.
				return ss.Id == parentShape.Id;
			}
		}
	}
}
