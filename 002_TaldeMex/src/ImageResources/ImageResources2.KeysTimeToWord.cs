/*
 * Exposes embedded images as static Bitmap accessors, some as GetBitmap methods and some as
 * read-only properties, all built the same way. Each one passes a fixed integer to
 * Resources3.StringTable.GetString2, uses the returned string as a resource key, hands that key
 * and the class's resourceCulture field to Resources.GetObject, and casts the result to Bitmap.
 * None of them caches anything or writes any state, so every access repeats both lookups. The
 * accessors are independent of one another and can be called in any order, and resourceCulture is
 * the only input they share.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ImageResources
{
	internal partial class ImageResources2
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers, so it always runs
		/// as its own call frame; every method and get accessor in this file carries the same
		/// attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap012()
		{
			// The integer 24698 goes to GetString2, and the string that comes back is the resource
			// name; resourceCulture is read at the moment of the call, so changing that field
			// changes what later calls return but not Bitmaps already handed out.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24698), ImageResources2.resourceCulture);
			// If GetObject yields null, the cast passes it through and the caller gets a null
			// Bitmap; if it yields an object of any other type, the cast throws
			// InvalidCastException here, before the caller ever sees the value.
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap022()
		{
			// Same steps as GetBitmap012 with key number 46198; the key numbers do not rise with
			// the order of the members, so members cannot be reordered or renamed on the
			// assumption that their keys follow them.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46198), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap032()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24728), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap04()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24762), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap05()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24802), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap06()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46234), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap07()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24830), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap08()
		{
			// Key number 46268 is used only here, so this method and GetBitmap07 (24830) load
			// distinct resources even though their names differ by one digit.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46268), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap09()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24862), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap10()
		{
			// No argument is taken and no validation is done: the lookup depends only on the fixed
			// key 46306 and on resourceCulture.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46306), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap112()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24896), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap12()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46346), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// A property read runs the full string lookup and resource lookup each time, exactly like
		/// a GetBitmap method call; a caller that reads timeCount in a loop repeats that work on
		/// every pass.
		/// </summary>
		internal static Bitmap timeCount
		{
			// The attribute sits on the get accessor rather than on the property, because the
			// getter is the method the JIT compiles and could otherwise inline.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Key 46388 selects the resource name; nothing checks the object before the cast,
				// so any failure shows up as whatever GetObject returns or throws, or as a cast
				// exception.
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46388), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap132()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46410), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap14()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46432), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap toBePocketVip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46460), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		/// <summary>
		/// toBePocketVip_free reads key 46490, separate from toBePocketVip's 46460, so the two
		/// properties load different resources despite their shared name stem.
		/// </summary>
		internal static Bitmap toBePocketVip_free
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46490), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap toBeVip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46530), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap toFredomShape
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like every property here, toFredomShape has no setter; the image can only be
				// changed through the resource data and the key string, not through this class.
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46548), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap toolHelper
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46578), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap toolRoundCorner
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46602), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		/// <summary>
		/// GetBitmap15 draws on key 24952, in the lower range used by a subset of the GetBitmap
		/// methods, while nearby properties use keys above 46000; the two ranges pass through the
		/// same GetString2 call with no other difference in handling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap15()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24952), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap162()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24974), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap172()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(24996), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap18()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(25020), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap19()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(25046), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap20()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(25072), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// transApplyAll, transApplyBackward and transApplyForward each use their own key (46636,
		/// 46666 and 46706) and share only resourceCulture, so reading one of them does not load
		/// the others.
		/// </summary>
		internal static Bitmap transApplyAll
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46636), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap transApplyBackward
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46666), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap transApplyForward
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46706), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap21()
		{
			// GetBitmap21 and GetBitmap22 use keys 46744 and 46788; swapping those numbers would
			// swap the images that callers receive without any compile-time error, because each
			// key is just an int argument.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46744), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap22()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46788), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap232()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46810), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// transitions, transitions07 and transitions10 are three separate lookups with keys 46832,
		/// 46858 and 46888; the numeric suffixes belong only to the names and take part in no
		/// computation.
		/// </summary>
		internal static Bitmap transitions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46832), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap transitions07
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46858), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap transitions10
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46888), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap242()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46918), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap252()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(46940), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// turnOffRandTool follows the same lookup-and-cast steps with key 46968; it takes no part
		/// in any other member's result.
		/// </summary>
		internal static Bitmap turnOffRandTool
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(46968), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap ungroupShapes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(47002), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap26()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47032), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap272()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47044), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap weblinkHlep
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// weblinkHlep is used as spelled; renaming the property would not affect the
				// resource it loads, which depends only on key 47058.
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(47058), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap282()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47084), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap weibo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// weibo and weixin just below are two independent accessors with keys 47118 and
				// 47132; neither reuses the other's result.
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(47118), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap weixin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(47132), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap withspaceAnim
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// withspaceAnim also returns a Bitmap through the same cast, so whatever GetObject
				// produces for key 47148 must be a Bitmap or null for this getter to succeed.
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(47148), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap292()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47178), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap wordCloud_ins
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// wordCloud_ins uses key 47200; as elsewhere, the result depends on
				// resourceCulture at the time of the read.
				object @object = Resources.GetObject(Resources3.StringTable.GetString2(47200), ImageResources2.resourceCulture);
				return (Bitmap)@object;
			}
		}

		/// <summary>
		/// GetBitmap30 through GetBitmap362 use keys 47230 up to 47436; a caller that needs one of
		/// these images many times saves a string lookup and a resource lookup on each use by
		/// keeping the returned Bitmap instead of calling again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap30()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47230), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap31()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47266), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap32()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47292), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap33()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47328), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap34()
		{
			// GetBitmap34 is key 47378; every accessor builds its key from a literal, so no
			// runtime value can select a different image through this method.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47378), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap35()
		{
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47408), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetBitmap362()
		{
			// As in every accessor, the Bitmap returned is whatever object GetObject produced for
			// key 47436; nothing in this class copies, stores or disposes it.
			object @object = Resources.GetObject(Resources3.StringTable.GetString2(47436), ImageResources2.resourceCulture);
			return (Bitmap)@object;
		}
	}
}
