/*
 * Supplies bitmaps to the rest of the program through 60 parameterless static GetImage accessors
 * and one flash property on the partial class ImageResources3. Each member passes its own fixed
 * numeric key, none repeated, to Localization.Strings.GetString to get a resource name. It then
 * asks ResourceLookup.GetObject for the object stored under that name in resourceCulture and casts
 * it to Bitmap. The members keep no state or cache of their own, so every call repeats both
 * lookups and reads the class's shared resourceCulture field at that moment. No member depends on
 * another, so they can be called in any order.
 */
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ImageResources
{
    internal partial class ImageResources3
    {
        /// <summary>
        /// GetImage01 resolves key 0x2bf2 to a name and returns the Bitmap found under it.
        /// NoInlining stops the JIT from folding this body into callers, so each accessor stays a
        /// separate call with its own frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage01()
        {
            // Two steps happen in this order because ResourceLookup is queried by name, not by
            // number. The number is first turned into a string, and that string plus the culture
            // selects the stored object.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2bf2), resourceCulture);
            // The explicit cast lets a null result through as a null Bitmap. Any stored object
            // that is not a Bitmap throws InvalidCastException on this line rather than later at
            // the caller's first use.
            return (Bitmap) obj2;
        }
        /// <summary>
        /// GetImage02 has the same shape as GetImage01; only its key (0x2c28) differs. Across
        /// GetImage01 to GetImage60 the keys rise with the number in the name: 0x2bf2, 0x2c28,
        /// 0x2c5c and so on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage02()
        {
            // obj2 only holds the untyped result before the cast. Writing the lookup and cast as
            // one expression would behave the same.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2c28), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage03()
        {
            // Trace for GetImage03: 0x2c5c is 11356 in decimal. GetString(11356) yields the name,
            // GetObject(name, resourceCulture) yields an object, and the next line casts that
            // object to Bitmap.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2c5c), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage04()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2c92), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage05()
        {
            // The gap between consecutive keys is not constant. From GetImage04's 0x2c92 to this
            // 0x2cc2 it is 0x30, while other neighbours differ by other amounts. A key therefore
            // cannot be computed from the accessor's number and must stay exactly as written.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2cc2), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage06()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2cf4), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage07()
        {
            // GetObject's result is typed object, so the compiler cannot check that this entry
            // really holds a bitmap. A mismatch shows up only when this line runs.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2d1e), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage08()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2d4a), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage09()
        {
            // There is no try/catch and no check of the result. Anything thrown by GetString or
            // GetObject reaches the caller of GetImage09 unchanged.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2d58), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage10()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2d72), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage11()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2d96), resourceCulture);
            return (Bitmap) obj2;
        }
        /// <summary>
        /// From here on some accessors list SpecialName before MethodImpl. Attribute order has no
        /// effect in C#, so these methods behave exactly like those above.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage12()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2dbc), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage13()
        {
            // Being static, GetImage13 needs no instance of ImageResources3. Being internal, it is
            // visible only inside this assembly.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2de4), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage14()
        {
            // If GetObject finds nothing and returns null, GetImage14 returns null, and callers
            // should test for that before drawing.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2df4), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage15()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2e04), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage16()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2e28), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage17()
        {
            // resourceCulture is read on every call. If another part of the class changes it
            // between two calls to GetImage17, the same key can yield a different localized
            // object.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2e50), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage18()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2e66), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage19()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2e82), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage20()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2ea4), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage21()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2ec8), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage22()
        {
            // A caller that needs this image many times, for example during repeated painting,
            // repeats both lookups on every call unless it keeps the returned reference itself.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2ef0), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage23()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f08), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage24()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f24), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage25()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f3e), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage26()
        {
            // Renaming an accessor does not change which image it returns; only its key does. To
            // swap the image, change the key or the entry it resolves to.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f4e), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage27()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f60), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage28()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f6a), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage29()
        {
            // GetImage29 follows the same rule as every accessor: the number selects the name, and
            // resourceCulture decides which variant under that name is returned.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f80), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage30()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2f98), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage31()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2fb0), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage32()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2fde), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage33()
        {
            // The key 0x2ffa of GetImage33 is followed by GetImage34's 0x301a, keeping the rising
            // order intact across this stretch.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x2ffa), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage34()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x301a), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage35()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3036), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage36()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3054), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage37()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3074), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage38()
        {
            // GetImage38 adds no culture fallback or default image of its own. Whatever GetObject
            // does for a missing culture-specific entry is what the caller gets.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3082), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage39()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x309c), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage40()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x30b4), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage41()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x30d4), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage42()
        {
            // The step from GetImage42's 0x30f0 to GetImage43's 0x312c is 0x3c, one of the wider
            // gaps. This is another reason not to derive keys arithmetically.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x30f0), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage43()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x312c), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage44()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3162), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage45()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x319a), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage46()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x31d0), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage47()
        {
            // GetImage47 returns the cast object directly, with no copy or resize. The caller
            // receives exactly what ResourceLookup handed back.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3210), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage48()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x324a), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage49()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3286), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage50()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x32c0), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage51()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x32fa), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage52()
        {
            // SpecialName only sets a flag in the method's metadata. It does not change what the
            // body computes or returns.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3324), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage53()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x335c), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage54()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x338e), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage55()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x33c0), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage56()
        {
            // GetImage56 uses 0x33ec, which is above the flash property's key 0x33de. Keys are
            // therefore not ordered by the order the members appear in the file.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x33ec), resourceCulture);
            return (Bitmap) obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage57()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x33fa), resourceCulture);
            return (Bitmap) obj2;
        }
        /// <summary>
        /// flash is the one member exposed as a property rather than a GetImage method, so callers
        /// read it without parentheses. Its work is otherwise the same lookup-and-cast.
        /// </summary>
        internal static Bitmap flash
        {
            // NoInlining sits on the getter itself, since that is the method the JIT would inline.
            // Unlike the accessors, the getter carries no SpecialName attribute here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Key 0x33de falls between GetImage55's 0x33c0 and GetImage56's 0x33ec. This is
                // the only place where the rising key order does not follow the file order.
                object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x33de), resourceCulture);
                return (Bitmap) obj2;
            }
        }
        /// <summary>
        /// GetImage58 resumes the rising sequence after GetImage57's 0x33fa with 0x3412.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap GetImage58()
        {
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3412), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage59()
        {
            // As with every accessor, a wrong-typed entry under key 0x3438 fails at the cast on
            // the next line.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3438), resourceCulture);
            return (Bitmap) obj2;
        }
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetImage60()
        {
            // GetImage60 uses 0x3458, the highest key in the file. A member added after it that
            // follows the existing pattern would take a key above this one.
            object obj2 = ResourceLookup.GetObject(Localization.Strings.GetString(0x3458), resourceCulture);
            return (Bitmap) obj2;
        }
    }
}
