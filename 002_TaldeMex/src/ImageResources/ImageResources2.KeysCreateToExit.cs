/*
 * Exposes a set of embedded images as static members of the ImageResources2 partial class, some as
 * get-only properties and some as parameterless methods. Every member follows the same path: it
 * passes a fixed integer to StringTable.GetString2 to get a resource name, then hands that name
 * and the shared resourceCulture field to the class's Resources object through GetObject, and
 * casts the result to Bitmap. No member keeps state or depends on another, so they can be called
 * in any order. They rely only on Resources and resourceCulture, which the rest of the partial
 * class supplies. Each accessor is marked NoInlining, so the JIT keeps it as a separate call.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Resources3;

namespace ImageResources
{
	internal partial class ImageResources2
	{
		/// <summary>
		/// The integer argument is the only thing that ties this member to a particular image.
		/// GetString2(31464) yields the resource name, so changing the number makes the method
		/// return a different entry, or none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap01()
		{
			// The explicit cast succeeds for a Bitmap and passes a null result through as null. An
			// entry that holds any other object type throws InvalidCastException here, so the
			// mismatch shows up when the member is called.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31464), ImageResources2.resourceCulture);
		}

		/// <summary>
		/// A property and a method in this file do the same work, and the form only changes the
		/// call site: callers write createGIF without parentheses but GetBitmap01() with them.
		/// Turning one form into the other therefore breaks every existing caller.
		/// </summary>
		internal static Bitmap createGIF
		{
			// The attribute sits on the getter because the getter is the method the property
			// compiles to; placed on the property itself it would not control inlining.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// resourceCulture is read on every call. Changing that shared field changes which
				// culture later accesses pass to GetObject, while bitmaps already returned are
				// unaffected.
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31496), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap creationCutting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// No field holds the result, so each read repeats both the name lookup and the
				// GetObject call. Code that reads this image often can keep the returned reference
				// rather than reading the property again.
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31518), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap02()
		{
			// The indices rise with steps of varying size: 31464, 31496, 31518 and 31552 differ by
			// 32, 22 and 34. A member's number therefore cannot be worked out from its neighbour
			// and must be kept exactly as written.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31552), ImageResources2.resourceCulture);
		}

		internal static Bitmap customApplyTrans
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The getter takes no argument and has no branch. Any exception from GetString2,
				// from GetObject or from the cast reaches the caller unchanged, because nothing
				// here catches it.
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31592), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap customDelAnim
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31628), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap deleteDocumentAnim
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31658), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap deleteShapeAnim
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31698), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap deleteSlideAnim
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31732), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap03()
		{
			// The numbers in these method names follow the file order of the indices (01 at 31464,
			// 02 at 31552, 03 at 31766), but nothing computes one from the other. Renaming a
			// method leaves its image unchanged, and changing its index leaves its name unchanged.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31766), ImageResources2.resourceCulture);
		}

		internal static Bitmap delLayoutShape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31788), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap delMasterShape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31842), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap delOthershape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31874), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap delOtherSlide
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31904), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap052()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31934), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap062()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31954), ImageResources2.resourceCulture);
		}

		internal static Bitmap delReadProtected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Adding an image means adding one more member of this shape with its own index.
				// Nothing else in this file lists the members, so no other place here needs
				// editing.
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(31974), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap delShapePositionLines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32010), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap072()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32056), ImageResources2.resourceCulture);
		}

		internal static Bitmap delSlidePageExtend
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32076), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap delSlideShape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32116), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap designerTool
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32146), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap082()
		{
			// This method and the next two use indices 32174, 32196 and 32220, which are 22 and
			// then 24 apart. Keeping each number unique among the members keeps each member
			// returning its own entry.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32174), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap092()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32196), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap102()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32220), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap11()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32246), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap13()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32298), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap142()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32314), ImageResources2.resourceCulture);
		}

		internal static Bitmap docResource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The cast is the only type check. A caller that needs a plain Image can use this
				// Bitmap directly, since Bitmap derives from Image.
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32342), ImageResources2.resourceCulture);
			}
		}

		internal static Bitmap dy_wenjuan
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32398), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap16()
		{
			// 32422 and the 32436 used by the next property are only 14 apart, the smallest step
			// in the file. The gaps carry no meaning for this code beyond keeping the indices
			// distinct.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32422), ImageResources2.resourceCulture);
		}

		internal static Bitmap enter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32436), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap17()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32450), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap192()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32552), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap202()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32598), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap212()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32642), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap222()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32696), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap23()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32740), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap24()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32778), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap25()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32814), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap262()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32862), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap27()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32908), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap28()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(32962), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap29()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33008), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap302()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33040), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap312()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33084), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap322()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33122), ImageResources2.resourceCulture);
		}

		internal static Bitmap exit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The name passed to GetObject comes only from GetString2, so two members return
				// the same entry only if their indices yield the same name.
				return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33166), ImageResources2.resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap332()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33178), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap342()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33194), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap352()
		{
			// 13118 lies far below the 33000 range used by the members around it. Because each
			// member names its own index, a member's position in the file has no effect on which
			// string it fetches.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(13118), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap36()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33218), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap37()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33274), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap38()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33332), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap39()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33394), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap40()
		{
			// The method accessors from GetBitmap36 to GetBitmap44 form an unbroken run with
			// indices from 33218 to 33708, each higher than the one before.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33454), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap41()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33516), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap42()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33582), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap43()
		{
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33644), ImageResources2.resourceCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap44()
		{
			// Every index in the file is distinct, from the lowest, 13118, to this last one,
			// 33708. Adding a member with one of these numbers would make it resolve to the same
			// name as an existing member.
			return (Bitmap)ImageResources2.Resources.GetObject(StringTable.GetString2(33708), ImageResources2.resourceCulture);
		}
	}
}
