/*
 * Provides static loaders that each turn a fixed integer id into a key through Strings.GetString,
 * fetch the object stored under that key from ResourceLookup.GetObject along with the class-level
 * resourceCulture, and return it cast to Bitmap. Each method touches only those two class-level
 * members and keeps no state of its own, so the loaders can be called in any order. Nothing is
 * cached. Every call repeats both the string lookup and the resource lookup, so a caller that
 * needs the same image many times pays that cost each time unless it holds on to the result.
 */
using Localization;
using System.Drawing;
using System.Resources;

namespace ImageResources
{
	internal partial class ImageResources3
	{
		/// <summary>
		/// Two-step lookup: the id 15786 goes to Strings.GetString to obtain the key text, and that
		/// key plus resourceCulture goes to ResourceLookup.GetObject. The method neither disposes
		/// nor keeps the Bitmap it returns, so any disposal is left to the caller.
		/// </summary>
		internal static Bitmap LoadBitmap01()
		{
			// The literal is not the resource name itself but an id for the key string. Changing
			// the number changes which string is read, and so which stored object comes back.
			object @object = ResourceLookup.GetObject(Strings.GetString(15786), resourceCulture);
			// This is a plain reference cast, so a null from the lookup passes straight through as
			// null. A stored object of any other type throws InvalidCastException here, at run
			// time rather than compile time.
			return (Bitmap)@object;
		}

		/// <summary>
		/// Same shape as LoadBitmap01, with only the id changed. A wrong image from this loader
		/// points to the id rather than the body.
		/// </summary>
		internal static Bitmap LoadBitmap022()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(15830), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap03()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(15876), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap04()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(15908), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap05()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(15942), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap06()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(15978), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap072()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16008), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap082()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16040), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap09()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16074), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap102()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16094), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap112()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16126), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap122()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16160), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap132()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16196), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap14()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16232), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap15()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16270), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap16()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16310), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap172()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16328), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// The ids grow from method to method down the file, from 15786 at the top to 17780 at the
		/// end. The gaps between them vary: 15786 to 15830 is 44, and 15830 to 15876 is 46. A
		/// neighbouring id therefore cannot be worked out by adding a fixed step.
		/// </summary>
		internal static Bitmap LoadBitmap18()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16368), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap19()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16402), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap202()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16438), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap21()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16476), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap222()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16498), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap232()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16518), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap242()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16556), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap25()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16588), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap262()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16622), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap27()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16660), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap282()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16704), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap29()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16742), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// resourceCulture is read each time the method runs, not captured once. If it changes
		/// between two calls to this or any sibling loader, the same key can resolve to objects for
		/// different resourceCulture values.
		/// </summary>
		internal static Bitmap LoadBitmap302()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16782), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap31()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16826), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap32()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16862), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap33()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16900), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap342()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16936), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap35()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16962), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap362()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(16990), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap37()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17036), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap382()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17060), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap39()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17084), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// Adding a loader means copying this shape with a new id. That id must lead to a key whose
		/// stored object is a Bitmap, because nothing checks the type before the cast.
		/// </summary>
		internal static Bitmap LoadBitmap402()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17106), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap412()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17132), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap422()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17176), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap43()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17198), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap442()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17238), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap452()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17260), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap46()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17300), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap472()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17320), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap482()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17352), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap492()
		{
			// The result of GetObject is held as object only long enough to be cast. No null check
			// or fallback image is applied, so callers that draw the result directly must handle a
			// null themselves.
			object @object = ResourceLookup.GetObject(Strings.GetString(17398), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap502()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17448), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap51()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17488), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap52()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17522), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap53()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17558), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap54()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17598), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap55()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17620), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap56()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17656), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap572()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17688), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap58()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17724), resourceCulture);
			return (Bitmap)@object;
		}

		internal static Bitmap LoadBitmap59()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17758), resourceCulture);
			return (Bitmap)@object;
		}

		/// <summary>
		/// This is the last loader in the file and uses the highest id, 17780. Like the others, it
		/// returns whatever the lookup yields cast to Bitmap, including null when the lookup
		/// produces nothing.
		/// </summary>
		internal static Bitmap LoadBitmap60()
		{
			object @object = ResourceLookup.GetObject(Strings.GetString(17780), resourceCulture);
			return (Bitmap)@object;
		}
	}
}
