/*
 * Returns bitmap images stored in the assembly's resources through sixty-two parameterless static
 * accessors. Each accessor turns its own fixed integer into a resource key with
 * StringTable.GetString2, looks that key up through ResourceManager for the culture held in
 * resourceCulture, and casts the object it gets back to Bitmap. The accessors share only
 * ResourceManager and resourceCulture, which they read on every call without caching, so a change
 * to resourceCulture affects every later call. No accessor depends on another, and they can be
 * called in any order.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;

using Resources3;

using System.Drawing;

namespace App.Images {
  internal partial class ImageResources2 {

        /// <summary>
        /// Every accessor in this class follows the same pattern. It asks ResourceManager for one object
        /// under a key produced by StringTable.GetString2, passes resourceCulture, and casts the
        /// result to Bitmap. The methods differ only in the integer passed to GetString2, so that
        /// number alone decides which image a method returns. The method name plays no part in the
        /// lookup. Renaming a method is harmless, but moving an index from one method to another
        /// swaps the images its callers get. NoInlining stops the JIT from folding the accessor
        /// into its caller, so each call stays a separate frame in stack traces and profilers.
        /// SpecialName sets the specialname metadata flag on the method, which tools read as
        /// marking a member with a meaning beyond its plain name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap01() {
            // The key is rebuilt on each call from index 16626, and nothing here caches either the
            // key or the image, so repeated calls repeat both lookups.
            object obj = ResourceManager.GetObject(StringTable.GetString2(16626), resourceCulture);
            // A null obj casts to a null Bitmap without error, while an object of any other type
            // makes this cast throw InvalidCastException.
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap02 differs from GetBitmap01 only in its index, 16658 instead of 16626, and that
        /// is why the two return different images.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap02() {
            // Under System.Resources.ResourceManager's rules, a key with no entry for
            // resourceCulture or its fallback cultures yields null here rather than an exception.
            object obj = ResourceManager.GetObject(StringTable.GetString2(16658), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap03 passes 16692. Each index in this class appears in exactly one accessor, so
        /// no two accessors read the same key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap03() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16692), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap04 uses 16712. An exception thrown by GetString2 or GetObject is not caught
        /// here and reaches the caller unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap04() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16712), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap05 (16744) holds no lock, so any thread safety comes from ResourceManager and
        /// GetString2 themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap05() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16744), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap06 reads index 16778. The indices rise with the method numbers through the
        /// file, from 16626 in GetBitmap01 up to 18662 in GetBitmap62.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap06() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16778), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap07 (16814): because of culture fallback, a missing localized entry can still
        /// return the neutral or invariant image rather than null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap07() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16814), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap08 uses 16850. Callers that show the image often should keep the returned
        /// Bitmap instead of calling again, since each call repeats the full lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap08() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16850), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap09 passes 16888. Changing this number to another accessor's index, such as
        /// 16850, would make it return GetBitmap08's image.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap09() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16888), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap10 uses 16928. Gaps between consecutive indices vary: 16928 to 16946 is 18,
        /// while 16946 to 16986 is 40. A new index therefore cannot be found by adding a fixed
        /// step.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap10() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16928), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap11 (16946): the cast comes after the lookup, so a missing key and a wrong-typed
        /// entry fail differently, one with null and the other with InvalidCastException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap11() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16946), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap12 passes 16986. Being internal static, it needs no instance and can be called
        /// from any code in the assembly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap12() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(16986), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap13 uses 17020. Nothing here checks the returned Bitmap, so code that reads its
        /// Width or Height must guard against null first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap13() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17020), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap14 (17056): resourceCulture is read at call time, not captured earlier, so
        /// setting it before the call picks the culture for this lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap14() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17056), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap15 uses 17094. By ResourceManager's default, key matching is case-sensitive
        /// unless IgnoreCase is set, so GetString2 must produce the key exactly as it is stored.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap15() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17094), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap16 uses 17116. The obj local only holds GetObject's result for the cast on the
        /// next line.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap16() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17116), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap17 (17136): the Bitmap comes straight from GetObject, and this method applies
        /// no scaling or conversion of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap17() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17136), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap18 passes 17174. If no usable resource set exists for resourceCulture or its
        /// fallbacks, ResourceManager throws MissingManifestResourceException instead of returning
        /// null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap18() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17174), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap19 uses 17206. Adding an accessor means choosing an index that GetString2 maps
        /// to the stored key, because a wrong index gives null or a different image.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap19() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17206), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap20 (17240): changing resourceCulture between two calls can return different
        /// localized images for the same index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap20() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17240), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap21 passes 17278. Bitmap derives from Image, so a caller typed as Image can
        /// accept the result directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap21() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17278), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap22 uses 17322. Its only inputs are this constant and the shared
        /// resourceCulture, and it has no parameters to validate.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap22() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17322), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap23 (17360): the cast cannot turn an entry of another type into a Bitmap, so
        /// such an entry throws here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap23() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17360), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap24 uses 17400. The key string exists only for the duration of the call and is
        /// not stored.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap24() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17400), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap25 passes 17444. The image it returns depends only on the string GetString2
        /// yields for 17444 and on the current resourceCulture.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap25() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17444), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap26 uses 17480. GetString2 runs first because its result is GetObject's first
        /// argument, so a failure there stops the lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap26() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17480), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap27 (17518): swapping this index with GetBitmap28's 17554 would swap their
        /// images with no compile error, since both are plain integers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap27() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17518), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap28 uses 17554. The method is static and reads no per-instance state, so its
        /// result cannot differ between instances of the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap28() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17554), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap29 passes 17580. For example, if resourceCulture is set to a specific culture
        /// that lacks this key, the lookup falls back to the neutral resources before it returns
        /// null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap29() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17580), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap30 uses 17608. A null return means no entry matched anywhere in the fallback
        /// chain, not that the image was empty.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap30() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17608), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap31 (17654): the step from 17608 is 46, the largest between neighbours up to
        /// this point, which again shows that indices follow no fixed stride.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap31() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17654), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap32 passes 17688. A caller on a UI thread pays for the string and resource
        /// lookup on that thread each time it calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap32() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17688), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap33 uses 17724. The return is already typed Bitmap, so callers need no cast of
        /// their own, and a type mismatch surfaces inside this method rather than at the call site.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap33() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17724), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap34 (17748): callers that need this picture should call this accessor rather
        /// than repeat index 17748 in their own GetObject calls, so the index stays in one place.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap34() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17748), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap35 passes 17772. The index is a compile-time constant, so nothing varies
        /// between calls except resourceCulture and the resources themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap35() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17772), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap36 uses 17794. To the caller, a fallback hit looks the same as an exact culture
        /// hit, and nothing here reports which culture supplied the image.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap36() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17794), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap37 uses 17820. Deleting this method removes only this entry point, and the
        /// resource entry itself stays in the resources.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap37() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17820), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap38 passes 17864. With NoInlining, a failure inside it names GetBitmap38 in the
        /// stack trace, which shows which index failed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap38() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17864), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap39 uses 17886. When resourceCulture is null, ResourceManager uses the calling
        /// thread's current UI culture, so two threads with different UI cultures can get different
        /// images.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap39() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17886), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap40 (17926): the result is not checked for size or pixel format, so callers that
        /// need particular dimensions must check them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap40() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17926), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap41 passes 17948. The cast line can fail in two ways, by returning null or by
        /// throwing InvalidCastException, and both reach the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap41() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17948), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap42 uses 17988. A test that checks each accessor returns a non-null Bitmap
        /// catches a wrong index or a missing resource entry early.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap42() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(17988), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap43 (18008): GetObject throws ArgumentNullException for a null name, so this
        /// lookup relies on GetString2 returning a string for 18008.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap43() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18008), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap44 passes 18040. With the same resourceCulture and unchanged resources,
        /// repeated calls find the same entry, since nothing else feeds the lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap44() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18040), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap45 uses 18086. The step from 18040 is 46 and the step to 18136 is 50, so
        /// neighbouring indices are not evenly spaced.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap45() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18086), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap46 (18136): apart from its static type, the object is returned exactly as
        /// GetObject produced it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap46() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18136), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap47 uses 18176. The cast is a reference conversion, so no pixel data is read or
        /// changed on that line.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap47() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18176), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap48 (18210): a caller can tell a missing entry from a present one only by
        /// testing for null, because this method throws nothing in that case.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap48() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18210), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap49 passes 18246. If resourceCulture is the invariant culture, the specific and
        /// neutral resource sets are skipped and the invariant entry is read directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap49() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18246), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap50 uses 18286. The body is two statements, the lookup and then the cast, with
        /// no branch, so every call follows the same path.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap50() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18286), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap51 (18308): the index is a literal, so a parameter could not choose another
        /// image here, and each new image needs its own accessor and index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap51() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18308), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap52 passes 18344. ResourceManager caches resource sets per culture, so the first
        /// lookup for a culture can cost more than later ones.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap52() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18344), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap53 uses 18376. Code that compares cultures should set resourceCulture before
        /// the call, because the method reads it once on entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap53() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18376), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap54 (18412): the key is passed as a temporary argument and kept nowhere, so a
        /// change in GetString2's result affects the very next call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap54() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18412), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap55 uses 18446. The cast throws inside this method, so a caller that must
        /// survive a wrong-typed entry has to wrap the call in try/catch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap55() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18446), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap56 (18468): callers that bind this image to many controls can share one result,
        /// because a request per control repeats GetString2 and GetObject each time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap56() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18468), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap57 passes 18496. For example, if resourceCulture names a specific culture whose
        /// resources hold a Bitmap under this key, that entry is returned ahead of the neutral one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap57() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18496), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap58 uses 18522. The parenthesised cast performs a checked type test, unlike the
        /// as operator, which would turn a wrong type into null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap58() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18522), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap59 (18546) writes to no field and has no side effects beyond those of
        /// GetString2 and GetObject.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap59() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18546), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap60 uses 18588. The gap back to 18546 is 42, so stepping from an existing index
        /// does not give a valid neighbouring one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap60() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18588), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap61 (18624): an image added to the resources can be reached through this class
        /// only once an accessor with the matching index exists.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap61() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18624), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// GetBitmap62 passes 18662, the highest index in the class. A new accessor can use any
        /// unused index that GetString2 maps to its resource key, whether it is above or below this
        /// one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Drawing.Bitmap GetBitmap62() {
            object obj = ResourceManager.GetObject(StringTable.GetString2(18662), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
