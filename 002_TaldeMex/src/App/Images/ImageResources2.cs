/*
 * Exposes embedded images as Bitmap values through static accessors on a partial class. Each
 * accessor does two lookups. It passes a fixed integer to Resources3.StringTable.GetString2 to get
 * a resource name, then hands that name and the shared static resourceCulture to the class's
 * ResourceManager.GetObject. The object that comes back is cast straight to Bitmap. Nothing is
 * cached here, so every call or property read repeats both lookups. The integer keys rise in
 * declaration order, and no two accessors pass the same key.
 */
namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// NoInlining stops the JIT from folding this accessor into its callers, so it stays its
        /// own frame in stack traces and profiles. Every accessor in this file carries the same
        /// attribute, including the getters of flash and Head.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage012() {
            // Worked trace: 12076 goes to GetString2, and the string it returns is the resource
            // name. GetObject then looks that name up for resourceCulture, so changing the integer
            // changes which resource is fetched.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12076), global::App.Images.ImageResources2.resourceCulture);
            // A direct cast, unlike the as operator, throws InvalidCastException when the stored
            // object is not a Bitmap. When GetObject returns null, the cast yields null instead of
            // throwing.
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// The global:: prefixes make System and App resolve from the root namespace, so a type
        /// named System or App declared inside App.Images cannot shadow them here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage02() {
            // Key 12126 is hard-coded rather than computed from the method name, so renaming
            // GetImage02 leaves the fetched resource unchanged, while editing the number does
            // change it.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12126), global::App.Images.ImageResources2.resourceCulture);
            // Callers should be ready for null here, since this return passes on whatever the cast
            // produced without any check.
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage03() {
            // C# evaluates arguments left to right, so GetString2(12168) runs before
            // resourceCulture is read and before GetObject is called. If GetString2 throws, no
            // resource lookup happens.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12168), global::App.Images.ImageResources2.resourceCulture);
            // The untyped local holds the lookup result until this cast, which makes this line the
            // single point where a type mismatch surfaces.
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage042() {
            // resourceCulture is read at call time, not captured once, so a change to that static
            // field affects the next call of this accessor with key 12212.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12212), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage05() {
            // No result is stored between calls, so calling GetImage05 twice performs two string
            // lookups with key 12226 and two resource lookups.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12226), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage06() {
            // Key 12252 follows 12226 from the accessor above, keeping the rising order of keys
            // down the class.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12252), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage07() {
            // The method is static and the class is internal, so any code in the same assembly can
            // call it without an instance, using key 12288.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12288), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage082() {
            // Key 12326 is passed as an int literal, so GetString2 receives exactly that value,
            // with no arithmetic between the literal and the call.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12326), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage09() {
            // As with every accessor here, the culture argument is the shared static field, so
            // this lookup with key 12366 and all others see the same culture at any moment.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12366), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage10() {
            // Key 12382 differs from its neighbour 12366 by 16, but only the exact value matters
            // to GetString2, and this code derives nothing from the gap.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12382), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage11() {
            // With key 12398 the steps match GetImage10: string lookup, then resource lookup, then
            // cast. Only the integer differs between the two methods.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12398), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage12() {
            // An object of a type other than Bitmap stored under the name from key 12434 would
            // make this accessor throw at the cast, not at GetObject.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12434), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage132() {
            // Key 12474 belongs to GetImage132. The name suffix and the key are independent, so
            // the numbering of method names gives no guide to the keys.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12474), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage14() {
            // Each call to GetImage14 passes 12496 and re-reads ResourceManager through the
            // class's static member, so whatever that member returns at call time is used.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12496), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage152() {
            // Key 12524 keeps the rising sequence: it is larger than 12496 from GetImage14 and
            // smaller than 12558 from GetImage16.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12524), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage16() {
            // For key 12558 the result of GetObject is typed as object, which is why the explicit
            // cast on the next line is needed to return a Bitmap.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12558), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage172() {
            // A new accessor can copy this shape, but it needs a key for which GetString2 returns
            // an existing resource name; key 12594 only works because such a name is returned.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12594), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage18() {
            // Key 12634 is the only argument that differs from the other accessors' lookups here;
            // the ResourceManager member and the culture field are the same for all of them.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12634), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage19() {
            // Because GetImage19 passes key 12658 and returns at once, a caller that needs the
            // image more than once can keep the returned Bitmap rather than repeat both lookups.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12658), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage20() {
            // The lookup with key 12686 runs in full on every call, so calling this in a paint or
            // loop path repeats the string and resource lookups each time.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12686), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage21() {
            // Key 12712 sits 16 above 12686 from GetImage20; the steps between keys vary across
            // the file, and none of the code relies on them.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12712), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage222() {
            // GetImage222 uses key 12728 through the same two-step path; a failure inside
            // GetString2 or GetObject propagates to the caller, since no exception is caught here.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12728), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage23() {
            // Key 12746 is followed by 12756 in GetImage242, the smallest step between
            // neighbouring keys in this file, and the code treats it no differently.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12746), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage242() {
            // With key 12756 the result is cast to Bitmap, a System.Drawing type, so callers
            // receive a GDI+ image object rather than raw bytes.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12756), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage25() {
            // Key 12778 goes through GetString2 first, then the culture field is read as the
            // second argument, following C#'s left-to-right rule.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12778), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage262() {
            // Only the literal 12802 distinguishes GetImage262 from GetImage25 and GetImage272; a
            // copy-paste slip in the number would quietly fetch another resource.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12802), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage272() {
            // Key 12826 gives the resource name used by GetImage272; the key after it, 12872, is
            // the largest step so far and is still just a literal.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12826), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage282() {
            // GetImage282 passes key 12872 and, like the rest, holds no lock, so concurrent
            // callers each run their own lookup without coordination in this class.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12872), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage29() {
            // Key 12900 is read only here, so changing it affects GetImage29 alone and leaves
            // every other accessor untouched.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12900), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage30() {
            // Key 12932 yields the name, and resourceCulture selects which localized variant
            // GetObject is asked for.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12932), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage31() {
            // GetImage31 repeats the single-expression lookup with key 12960; the local variable
            // exists only to separate the lookup from the cast.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12960), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage322() {
            // Key 12990 feeds GetImage322, whose number suffix again does not match its position
            // in the key sequence.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(12990), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage33() {
            // Key 13022 is the first key above 13000, and nothing in the code treats the values in
            // that range differently from those before it.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13022), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage34() {
            // Key 13036 is passed to GetString2 and used within the same call, so it is not reused
            // elsewhere in the class.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13036), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage35() {
            // For key 13062 the null-versus-exception rule of the cast below applies: a missing
            // object gives null, and a wrong type throws.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13062), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage36() {
            // GetImage36 uses key 13086; the method takes no parameters, so its output depends
            // only on the key, the culture field and the resource data.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13086), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage372() {
            // Key 13118 produces the name for GetImage372. Callers cannot choose another culture
            // for this call, because resourceCulture is fixed inside the body.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13118), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage38() {
            // Key 13146 precedes a step of 60 to 13206 in GetImage39. Such gaps are just literal
            // differences, so no key here is derived from its neighbour.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13146), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage39() {
            // The lookup with key 13206 is repeated in full per call; storing the Bitmap is the
            // caller's choice, as this method keeps no copy.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13206), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage402() {
            // Key 13260 gives the name for GetImage402, and the cast result is returned with no
            // conversion or resizing of the image.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13260), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage41() {
            // Key 13316 flows into GetString2 exactly as in the other accessors, so any change to
            // how GetString2 maps keys affects this one too.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13316), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage42() {
            // GetImage42 with key 13370 and GetImage042 with key 12212 are separate methods with
            // separate keys, despite the similar names.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13370), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage432() {
            // Key 13434 is one of the larger steps in the later part of the list; the lookup
            // itself is unchanged.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13434), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage442() {
            // For key 13492 the attribute on this method keeps the call out of its callers, so
            // this frame names GetImage442 when a cast error is traced.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13492), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage45() {
            // Key 13552 is looked up for the current resourceCulture value, so two calls on either
            // side of a change to that field can return different variants.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13552), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage46() {
            // GetImage46 passes key 13610; all work happens on the calling thread, since nothing
            // here defers or schedules the load.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13610), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage47() {
            // Key 13668 is resolved and cast in the same call, so an InvalidCastException here
            // points at the resource stored under the name for this key.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13668), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage482() {
            // GetImage482 follows GetImage47 in the rising order, with key 13710.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13710), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage492() {
            // Key 13766 is handed to GetString2 as the first argument, so any exception from it
            // surfaces before resourceCulture or GetObject is touched.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13766), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage502() {
            // GetImage502 reads key 13816; the returned Bitmap comes straight from GetObject, so
            // this code adds no copy of its own.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13816), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage51() {
            // Key 13866 is the last key before the flash property, and the method form and
            // property form share one lookup pattern.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13866), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// flash is a property, so a read looks like a field access but runs the full lookup with
        /// key 13896 on every read.
        /// </summary>
        internal static global::System.Drawing.Bitmap flash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The getter has NoInlining on the accessor itself, since a property's attribute
                // target for inlining is the get method, not the property declaration.
                object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13896), global::App.Images.ImageResources2.resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage522() {
            // GetImage522 resumes the method form with key 13910, just above the 13896 used by
            // flash, so the key order runs across methods and properties alike.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13910), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage532() {
            // Key 13924 follows 13910 by 14; the order of members in the file matches the order of
            // keys.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13924), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage54() {
            // For key 13948, a null from GetObject reaches the caller as null, so a caller that
            // draws the result directly must handle that case.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13948), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage552() {
            // GetImage552 passes key 13986 and repeats the two lookups each call, with no memo
            // between calls.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(13986), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage562() {
            // Key 14018 feeds GetImage562; changing resourceCulture between calls can change which
            // data this method returns.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(14018), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage572() {
            // Key 14052 is resolved through GetString2 at call time, not when the class loads, so
            // a failure in that lookup appears only when this method is called.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(14052), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage58() {
            // GetImage58 uses key 14086, and its cast is the only check that the fetched resource
            // is an image.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(14086), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage592() {
            // Key 14116 comes just before the Head property's 14144, continuing the shared
            // ascending order.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(14116), global::App.Images.ImageResources2.resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Head, like flash, is a property, so a read runs the lookup with key 14144 on every
        /// access rather than returning a stored image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Head {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(14144), global::App.Images.ImageResources2.resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetImage60() {
            // GetImage60 passes key 14156, the largest key in the file, and follows the same
            // string lookup, resource lookup and cast as every other accessor here.
            object obj = global::App.Images.ImageResources2.ResourceManager.GetObject(Resources3.StringTable.GetString2(14156), global::App.Images.ImageResources2.resourceCulture);
            // The last cast follows the same rule as the rest: it returns null when GetObject
            // returns null and throws when the object is not a Bitmap.
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
