/*
 * Fetches stored objects through one static accessor each and returns them as
 * System.Drawing.Bitmap instances, all on the partial ImageResources3 class. Every accessor takes
 * the same path: it passes its own fixed integer to Localization.Strings.D72t4iZ4Ada, hands that
 * result and the shared resourceCulture value to ResourceLookup.GetObject, and casts whatever
 * comes back to Bitmap. The only class state involved is resourceCulture, which each accessor
 * reads at call time, so any change to it shows up in every later call. Nothing here stores
 * results or requires one accessor to run before another.
 */
namespace ImageResources
{
    internal partial class ImageResources3
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this accessor into its caller, so each call keeps
        /// its own stack frame and shows up under its own method name in stack traces. SpecialName
        /// sets the specialname flag in the method's metadata. Every accessor in the file carries
        /// the same pair of attributes, so a new one should copy both to match the rest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap013()
        {
            // C# evaluates arguments left to right, so D72t4iZ4Ada runs with 17808 first.
            // resourceCulture is read only after that call returns, and both values then go to
            // GetObject. There is no try/catch, so an exception from either call reaches the
            // caller unchanged.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(17808), resourceCulture);
            // This is an explicit reference cast from object. A null result passes through as
            // null. Any non-null object that is not a Bitmap throws InvalidCastException at this
            // line, so an entry of the wrong type fails here rather than later in the caller's
            // drawing code.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap02()
        {
            // GetBitmap02 passes 17834, the next value after GetBitmap013's 17808. Down the file
            // the literals rise strictly in declaration order up to 19960, and no two accessors
            // share one, which makes a copied-but-unedited literal easy to spot.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(17834), resourceCulture);
            // No field keeps the result between calls. Each call repeats the whole lookup and
            // cast, so calling this twice yields whatever GetObject returns each time, and this
            // method itself does nothing to make the two results the same object.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap03()
        {
            // Only the integer literal differs from one accessor to the next; the rest of each
            // body is identical. A change to how lookups are done therefore has to be made the
            // same way in every accessor, or they will stop behaving alike.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(17858), resourceCulture);
            // The Bitmap returned is the exact reference GetObject produced: this method neither
            // clones nor disposes it. Whether the caller must dispose it is decided outside this
            // method, by what GetObject hands out.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap04()
        {
            // The accessor is static, so it needs no ImageResources3 instance. The only class
            // state it touches is resourceCulture, read fresh on this call with the literal 17900
            // as the other input.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(17900), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap053()
        {
            // resourceCulture is shared by every accessor, so one culture setting governs them all
            // at once. These methods offer no way to ask for a different culture on a single call;
            // a caller that needs one must change the shared value, which affects every other
            // caller too.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(17936), resourceCulture);
            // Because the cast throws instead of yielding null on a type mismatch, a null return
            // from this accessor can only mean GetObject itself returned null. Callers that test
            // for null are therefore testing the lookup result and not a type problem.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap064()
        {
            // The gaps between consecutive literals vary: 17936 to 17974 is 38 and 17974 to 18016
            // is 42. The next accessor's literal cannot be computed by adding a fixed step to the
            // previous one, so each must be read from its own call.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(17974), resourceCulture);
            // System.Drawing.Bitmap derives from System.Drawing.Image, so the returned value can
            // be passed straight to any parameter typed as Image without conversion.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap07()
        {
            // If two accessors were given the same literal, they would make identical D72t4iZ4Ada
            // calls and pass the same first argument to GetObject under the same culture. Keeping
            // the literals distinct is what keeps each accessor tied to its own entry.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18016), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap08()
        {
            // No locking is done here. Concurrent calls each run their own lookup and cast
            // independently. Whether running them in parallel is sound depends only on GetObject
            // and on how resourceCulture is written, not on anything in this method.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18036), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap09()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18078), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap102()
        {
            // The accessors are declared in ordinal order of their names: GetBitmap09 comes before
            // GetBitmap102, and GetBitmap124 before GetBitmap13. The literals rise in that same
            // order, so GetBitmap102's 18124 sits between 18078 and 18150.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18124), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap113()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18150), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap124()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18188), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap13()
        {
            // GetBitmap13 passes 18228, between GetBitmap124's 18188 and GetBitmap142's 18276.
            // This shows that ordinal name order, not numeric suffix order, is what lines up with
            // the literals.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18228), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap142()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18276), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap153()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18318), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap163()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18362), resourceCulture);
            // Like every accessor here, this one turns a single integer, 18362, into one typed
            // result. It adds no fallback value, so a missing or wrong entry surfaces as whatever
            // GetObject does or as the cast's exception.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap17()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18410), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap184()
        {
            // GetBitmap184 follows GetBitmap17 because "17" sorts before "184" ordinally. Its
            // literal, 18436, is correspondingly larger than GetBitmap17's 18410.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18436), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap194()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18474), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap203()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18530), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap212()
        {
            // The lookup key argument is computed on every call, never held in a field. Each call
            // to GetBitmap212 therefore invokes D72t4iZ4Ada(18576) again before the lookup.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18576), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap222()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18606), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap232()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18630), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap242()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18658), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap253()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18700), resourceCulture);
            // InvalidCastException from this line names no resource, so when tracing a failure the
            // accessor's own frame (kept by NoInlining) is what ties the error to the literal
            // 18700.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap264()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18736), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap273()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18774), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap282()
        {
            // GetBitmap282 passes 18816. That is only 24 above GetBitmap273's 18774 and 24 below
            // GetBitmap293's 18840, another case where the spacing of literals is uneven.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18816), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap293()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18840), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap302()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18876), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap313()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18916), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap322()
        {
            // Nothing in this body depends on which accessor ran before it. GetBitmap322 can be
            // the first accessor ever called and still performs the same two calls and cast with
            // 18958.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18958), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap332()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(18994), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap343()
        {
            // GetBitmap343 is declared before GetBitmap35 because "343" sorts before "35"
            // ordinally. Its literal 19032 is below GetBitmap35's 19074, keeping name order and
            // literal order aligned.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19032), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap35()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19074), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap363()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19108), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap37()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19148), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap382()
        {
            // The culture passed here is the same resourceCulture value every other accessor reads
            // at that moment. A caller wanting GetBitmap382's entry in a particular culture must
            // set that shared value before calling.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19190), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap392()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19230), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap40()
        {
            // GetBitmap40 follows GetBitmap392 in ordinal order, and its literal 19252 follows
            // 19230 accordingly. A new accessor whose name sorts between them would need a literal
            // between those two to keep the ordering intact.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19252), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap41()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19290), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap423()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19332), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap432()
        {
            // GetBitmap432 passes 19352, just 20 above GetBitmap423's 19332, the smallest gap
            // between neighbours in this stretch of the file.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19352), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap443()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19390), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap452()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19428), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap463()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19460), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap472()
        {
            // As with the rest, a failure inside D72t4iZ4Ada prevents GetObject from running at
            // all, because the argument must be fully evaluated before the lookup call begins.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19494), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap48()
        {
            // GetBitmap48 follows GetBitmap472 because "472" sorts before "48" ordinally. Its
            // literal 19532 continues the rising sequence after 19494.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19532), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap49()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19570), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap50()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19610), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap51()
        {
            // GetBitmap51 with 19648 is followed by GetBitmap522 with 19680, since "51" sorts
            // before "522". Name order and literal order stay in step here as well.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19648), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap522()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19680), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap532()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19728), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap54()
        {
            // GetBitmap54 comes after GetBitmap532 ordinally, and its literal 19774 comes after
            // 19728. It then passes that value plus resourceCulture to the same lookup as every
            // other accessor.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19774), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap55()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19812), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap56()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19834), resourceCulture);
            // The caller receives either a Bitmap or null from this line; any other outcome is an
            // exception thrown here or earlier in the lookup.
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap572()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19866), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap583()
        {
            // GetBitmap583 passes 19896, between GetBitmap572's 19866 and GetBitmap59's 19930,
            // following the same ordinal name ordering as the rest.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19896), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap59()
        {
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19930), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap60()
        {
            // GetBitmap60 is last both in name order and by literal: 19960 is the largest value
            // passed in this file. An accessor whose name sorts after it would go below, with a
            // literal above 19960, to keep both orders aligned.
            object value = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19960), resourceCulture);
            return (System.Drawing.Bitmap)value;
        }
    }
}
