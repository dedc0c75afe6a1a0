/*
 * Exposes a fixed set of images, stored as resources, as static Bitmap accessors on a shared
 * partial class. Every accessor follows one path: it turns an integer id into a resource name
 * through Localization.Strings.Get, passes that name with the class-level resourceCulture field to
 * ResourceLookup.GetObject, and casts the returned object to Bitmap. Nothing is cached here, so
 * each call repeats the whole lookup and reads resourceCulture at that moment. All accessors but
 * Head are methods; Head is a read-only property with the same body. No call order between them is
 * required.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ImageResources
{
	internal partial class ImageResources3
	{
		/// <summary>
		/// NoInlining keeps the JIT from inlining this accessor, so it stays a separate call with
		/// its own stack frame; every accessor in this file carries the same attribute, placed on
		/// the getter in Head's case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image01()
		{
			// The two steps run in a fixed order: the id is first turned into a name string by
			// Localization.Strings.Get, because GetObject takes that name, not the number. For
			// example, a call to Image01 passes 13434 to Strings.Get, and the string that comes
			// back, together with the current resourceCulture, selects the object. Changing the
			// integer here changes which image this accessor returns.
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13434), resourceCulture);
			// This is an explicit reference cast. A null result passes through as null, so callers
			// must allow for it. A stored object of any other type throws InvalidCastException
			// here, rather than later where the caller uses the image.
			return (Bitmap)@object;
		}

		/// <summary>
		/// Same shape as Image01, with id 13468. The accessors differ only in the integer they hand
		/// to Strings.Get, and no two accessors here share an id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image02()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13468), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image03()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13498), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// Head is the only member exposed as a property, so callers read it without parentheses.
		/// Its getter does exactly what the ImageNN methods do, with id 13526, which falls between
		/// the ids of Image03 and Image04.
		/// </summary>
		internal static Bitmap Head
		{
			// The attribute sits on the get accessor because the getter is the part with a body
			// that could be inlined.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// resourceCulture is read on every access, so a change to that field takes effect
				// on the next read of Head without any reset here.
				object @object = ResourceLookup.GetObject(Localization.Strings.Get(13526), resourceCulture);
				return (Bitmap)@object;
			}
		}

		/// <summary>
		/// Ids rise from accessor to accessor in this file, from 13434 for Image01 to 15744 for
		/// Image60. A new accessor needs its own id that Strings.Get can resolve.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image04()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13538), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image05()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13550), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image06()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13574), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image07()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13600), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image08()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13630), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image09()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13654), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image10()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13680), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image11()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13708), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image12()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13732), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image13()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13756), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image14()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13778), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image15()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13810), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image16()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13846), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image17()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13884), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image18()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13918), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image19()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13958), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image20()
		{
			// The return type is Bitmap, so callers can use System.Drawing image members directly
			// without casting; the cast inside has already done that check.
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(13992), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image21()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14028), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image22()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14066), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image23()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14106), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image24()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14140), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image25()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14176), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image26()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14214), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image27()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14252), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image28()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14292), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image29()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14334), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// Each accessor repeats the same two statements instead of calling a shared helper. A
		/// change to how images are looked up, such as a different culture source, has to be made
		/// in every one of them, Head included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image30()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14376), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image31()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14420), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image32()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14466), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image33()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14514), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image34()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14556), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image35()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14600), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image36()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14646), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image37()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14696), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image38()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14740), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image39()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14786), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// Every call returns whatever GetObject yields at that moment, and this file keeps no
		/// reference to earlier results. Repeated calls in a loop therefore repeat both the lookup
		/// and the cast each time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image40()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14834), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image41()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14882), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image42()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14924), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image43()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(14968), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image44()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15014), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image45()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15064), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image46()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15108), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image47()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15154), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image48()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15202), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image49()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15250), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image50()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15292), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// Because resourceCulture is passed in rather than a fixed culture, that field decides
		/// which version of the image comes back; the id alone fixes only the name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image51()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15336), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image52()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15382), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image53()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15428), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image54()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15474), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image55()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15514), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image56()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15556), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image57()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15606), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image58()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15650), resourceCulture);
			return (Bitmap)@object;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image59()
		{
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15696), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// Image60 is the last accessor and carries the highest id, 15744. An accessor added after
		/// it would follow the same pattern with a higher id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap Image60()
		{
			// As in the others, a bad result under id 15744 shows up only when this method runs: a
			// null result is returned as null, a non-Bitmap object makes the cast throw, and
			// nothing in this file checks for either case.
			object @object = ResourceLookup.GetObject(Localization.Strings.Get(15744), resourceCulture);
			return (Bitmap)@object;
		}
	}
}
