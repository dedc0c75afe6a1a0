/*
 * Each accessor fetches one stored image in two steps. Localization.Strings.GetString turns a
 * fixed integer ID into a name string. ResourceLookup.GetObject then receives that name together
 * with resourceCulture, and the object it returns is cast to System.Drawing.Bitmap. All accessors
 * but roundShape are parameterless methods; roundShape does the same work as a read-only property
 * getter. None of them stores its result, so every call repeats both lookups. The only inputs they
 * share are resourceCulture and the two lookup calls, and no order of calls between accessors is
 * required.
 */
namespace ImageResources
{
    internal partial class ImageResources3 {
        /// <summary>
        /// The SuppressMessage attribute only silences the CA1811 code-analysis rule on uncalled
        /// private code for this member. It has no effect at run time, and the same attribute sits
        /// on every accessor below.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap012() {
            // The ID 21816 is first resolved to a string, and that string, not the number, is the
            // key given to GetObject along with resourceCulture. Changing either the ID here or
            // the string it resolves to changes which image comes back.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21816), resourceCulture);
            // This is a direct cast rather than 'as'. A stored object of another type throws
            // InvalidCastException here, while a null result from GetObject passes through the
            // cast and reaches the caller as null.
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap02() {
            // This is the same pattern as LoadBitmap012, with ID 21840. The ID is the only thing
            // that differs between these accessors, and the IDs rise strictly down the list, from
            // 21816 to 23476, with none repeated.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21840), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap032() {
            // resourceCulture is read on every call rather than captured once, so a change to it
            // affects only lookups made after the change.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21868), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap042() {
            // Trace of one call: GetString(21890) yields a name string, GetObject(name,
            // resourceCulture) yields an object, and the cast hands that object back typed as
            // Bitmap. An exception thrown by either lookup propagates out unchanged, because
            // nothing here catches it.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21890), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap052() {
            // Removing the SuppressMessage attribute would only bring back the analyzer warning if
            // nothing calls this method. It would not change what the method returns.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21920), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap062() {
            // GetString must finish before GetObject can start, because its string result is
            // GetObject's first argument.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21958), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap07() {
            // Nothing in this method checks the ID against a range; any int compiles. What happens
            // for an ID that has no string is decided inside GetString, not here.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21974), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap08() {
            // The local obj only holds the untyped result between the lookup and the cast. Writing
            // both steps as one expression would behave the same.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(21990), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap10() {
            // Being internal static, this accessor can be called from anywhere in the same
            // assembly without an ImageResources3 instance, and it reads no instance state.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22050), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap11() {
            // With ID 22076 the call amounts to GetObject(GetString(22076), resourceCulture).
            // Swapping in another accessor's ID would make this method return that accessor's
            // image instead.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22076), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap12() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22110), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap13() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22138), resourceCulture);
            // Because the return type is Bitmap rather than object, callers get Bitmap members
            // directly, and the type check happens in this cast instead of at each caller.
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap142() {
            // ID 22154 follows the same two-step resolution. Here too the culture argument is
            // whatever resourceCulture holds when the call is made.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22154), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// roundShape is the one accessor exposed as a property, so callers read it without
        /// parentheses. It has no setter, and like the methods it performs a fresh lookup on every
        /// read instead of returning a stored value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap roundShape {
            // Every read of roundShape runs this getter body, so reading it twice performs both
            // GetString and GetObject twice.
            get {
                // This uses the same key resolution as the methods, with ID 22170, which sits in
                // ascending order between those of LoadBitmap142 and LoadBitmap152.
                object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22170), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap152() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22194), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap162() {
            // No argument is taken, so the image chosen depends only on the fixed ID 22224 and the
            // current value of resourceCulture.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22224), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap17() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22242), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap182() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22262), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap192() {
            // These accessors write to no field and call nothing but the two lookups, so calling
            // one has no effect on what any other accessor returns.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22286), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap20() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22312), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap212() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22342), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap22() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22354), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap23() {
            // If GetString or GetObject throws, the exception leaves this method before the cast
            // runs, and no fallback image is substituted.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22382), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap24() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22412), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap252() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22444), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap26() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22472), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap272() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22502), resourceCulture);
            // A caller that may receive null has to test the result before use, because the cast
            // lets null through and this method adds no check of its own.
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap28() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22534), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap292() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22546), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap30() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22584), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap312() {
            // Adding an image means copying one of these blocks with a new, unused ID. The lookup
            // chain, cast and attribute need no other change, since nothing here lists or
            // enumerates the accessors.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22616), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap322() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22648), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap332() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22678), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap34() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22708), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap352() {
            // As everywhere in this class, the number 22732 selects a string, and only that
            // string's value decides which stored object GetObject returns.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22732), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap36() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22758), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap37a() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22790), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap38() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22814), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap392() {
            // resourceCulture is part of every lookup. Calls made under different values of it
            // pass different arguments to GetObject for the same ID 22842, and so may return
            // different objects.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22842), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap40() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22870), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap41() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22890), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap42() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22908), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap432() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22926), resourceCulture);
            // When the stored object is not a Bitmap, the InvalidCastException is raised inside
            // this accessor. The stack trace therefore names the method, which points to the ID
            // 22926 involved.
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap44() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22954), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap45() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(22992), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap46a() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23018), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap47() {
            // The accessors appear in ascending ID order. Placing new entries in that order keeps
            // a repeated ID easy to spot.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23054), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap48() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23100), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap49() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23128), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap50() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23158), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap512() {
            // Callers that use this image repeatedly can keep the returned reference, since this
            // method runs both lookups again each time it is called.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23188), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap522() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23216), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap53a() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23248), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap54a() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23278), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap552() {
            // ID 23312 follows the same path, so a failure here in GetString, in GetObject or in
            // the cast surfaces exactly as it would in any other accessor.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23312), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap562() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23344), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap57() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23374), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap582() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23408), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap592() {
            // LoadBitmap592 and LoadBitmap602 end the list; their IDs, 23448 and 23476, are the
            // two highest used here.
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23448), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static System.Drawing.Bitmap LoadBitmap602() {
            object obj = ResourceLookup.GetObject(Localization.Strings.GetString(23476), resourceCulture);
            // As in every accessor, the cast is the final step. A resource of the wrong type is
            // therefore detected only when this line runs, after both lookups have already
            // succeeded.
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
