/*
 * Fetches bitmap images by key. Each static getter asks Localization.Strings.D72t4iZ4Ada for a
 * string built from its own fixed integer, passes that string and the resourceCulture value to
 * ResourceLookup.GetObject, and casts the result to Bitmap. The only field the getters read is
 * resourceCulture, and each reads it when it runs, so the getters need no calling order among
 * themselves. Nothing is kept between calls, so every call repeats the whole lookup.
 */
namespace ImageResources
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal partial class ImageResources3
    {
        /// <summary>
        /// NoInlining makes the JIT keep each getter as its own call rather than copying its body
        /// into callers, so it shows up as a separate frame in stack traces and profiles.
        /// SpecialName flags the member to tools and compilers as having a special name. A new
        /// getter added in this shape should carry both attributes so it matches its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap014()
        {
            // The key string is produced anew on every call, and resourceCulture is read at this
            // moment, so changing that field changes what the following calls look up. Any
            // exception thrown by D72t4iZ4Ada or GetObject passes straight to the caller, because
            // nothing here catches it.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8546), resourceCulture);
            // A C# reference cast turns null into null, so a lookup that yields null makes this
            // getter return null. A non-null result of any type other than Bitmap throws
            // InvalidCastException here instead.
            return (Bitmap)obj;
        }

        /// <summary>
        /// To match a getter to its resource, go by the integer passed to D72t4iZ4Ada, not by the
        /// method name. For example, GetBitmap023 passes 8586, and nothing in this class links that
        /// number to the name's suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap023()
        {
            // The integer arguments rise in file order, from 8546 in the first getter to 11198 in
            // the last, so no two getters in this class pass the same integer.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8586), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap032()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8628), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap043()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8682), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap05()
        {
            // GetBitmap05 has the same body as its neighbours. Only the integer 8730 and the
            // method name differ, so an edit to the shared pattern has to be repeated in every
            // getter to keep them consistent.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8730), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap063()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8780), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap073()
        {
            // Each call returns whatever reference GetObject hands back, cast to Bitmap. Callers
            // that draw this image often can hold on to the returned reference rather than calling
            // again, which would repeat both the key build and the lookup.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8834), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap082()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8870), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap094()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8908), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap103()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8944), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap112()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(8984), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap123()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9020), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap132()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9066), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap14()
        {
            // GetBitmap14 and GetBitmap15 sit next to each other and pass 9106 and 9148. Adjacent
            // integers in this class differ by amounts that vary from getter to getter, so a new
            // key cannot be worked out from a neighbour's by adding a fixed step.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9106), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap15()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9148), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap16()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9188), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap174()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9230), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap183()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9274), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap193()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9322), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap204()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9360), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap21()
        {
            // Because the getter is static and takes no parameters, its result depends only on its
            // fixed integer, on resourceCulture at call time, and on what D72t4iZ4Ada and
            // GetObject return for those inputs.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9400), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap223()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9446), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap233()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9494), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap24()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9540), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap252()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9586), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap262()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9634), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap27()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9686), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap283()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9730), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap29()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9776), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap30()
        {
            // GetBitmap30 follows the same steps as every other getter in the class: build the
            // key, look it up with resourceCulture, then cast. Only the integer 9826 sets which
            // entry it requests.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9826), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap312()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9880), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap32()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9928), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap333()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(9978), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap342()
        {
            // From GetBitmap342 onward the arguments have five digits. This makes no difference to
            // the call, since D72t4iZ4Ada receives the value as a plain int literal either way.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10026), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap352()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10066), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap36()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10100), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap373()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10158), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap383()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10218), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap393()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10282), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap403()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10322), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap413()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10364), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap42()
        {
            // The getter casts directly rather than testing with "as", so a stored entry of the
            // wrong type fails here with an exception instead of quietly becoming null.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10410), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap43()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10456), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap44()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10500), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap453()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10530), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap462()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10570), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap473()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10612), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap482()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10656), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap492()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10696), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap502()
        {
            // Two lookups with the same integer and the same resourceCulture send identical
            // arguments to GetObject. Whether they get back one shared Bitmap or separate ones
            // depends on GetObject, not on this class.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10738), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap513()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10784), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap533()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10866), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap543()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10912), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap552()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10948), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap563()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(10986), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap57()
        {
            // Changing the integer in a getter changes which entry it fetches. Callers that rely
            // on GetBitmap57 then receive a different image without any compile-time error,
            // because the key is only resolved when the method runs.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(11034), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap582()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(11084), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap592()
        {
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(11140), resourceCulture);
            return (Bitmap)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal static Bitmap GetBitmap602()
        {
            // GetBitmap602 passes 11198, the largest argument in this class. Any getter placed
            // after it keeps the same three parts: the two attributes, the key lookup with
            // resourceCulture, and the Bitmap cast.
            var obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(11198), resourceCulture);
            return (Bitmap)obj;
        }
    }
}
