/*
 * Exposes embedded images as static Bitmap members of the ImageResources2 partial class, some as
 * read-only properties and some as parameterless methods. Every member follows the same two steps:
 * it turns its own fixed integer into a name through Resources3.StringTable.GetString2, then
 * passes that name and the class-wide resourceCulture to Resources.GetObject and casts the result
 * to Bitmap. No member stores its result, so each access repeats the whole lookup. The members
 * share only Resources, resourceCulture and the string table, and none calls another, so they can
 * be used in any order.
 */
namespace ImageResources
{
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;

    internal partial class ImageResources2
    {
        /// <summary>
        /// A read-only property with no setter and no backing field: every read runs the getter
        /// below, so reading it twice performs two separate lookups and returns whatever each
        /// lookup yields.
        /// </summary>
        internal static Bitmap animMoreAnimTool
        {
            // NoInlining tells the JIT never to inline this getter, so it keeps its own frame in
            // stack traces and profilers; it does not change the value the getter returns.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The integer 27606 is only an index into the string table; the string GetString2
                // returns becomes the name handed to GetObject, together with resourceCulture so
                // the class-wide culture setting applies rather than one chosen here.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27606), resourceCulture);
                // The cast is the only type check. A null from GetObject passes through as a null
                // Bitmap, while an entry of any other type throws InvalidCastException here,
                // before the caller ever sees it.
                return (Bitmap)objectValue;
            }
        }

        /// <summary>
        /// Same form as animMoreAnimTool; the integer passed to GetString2 is the only thing tying
        /// this property to its image, so editing that number quietly switches which entry is
        /// returned.
        /// </summary>
        internal static Bitmap animNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Traced: 27642 goes to GetString2, the resulting name and resourceCulture go to
                // GetObject, and the untyped object waits in objectValue until the next line casts
                // it.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27642), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animOnline
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each member uses a distinct integer; two members given the same integer would
                // return the same entry, and nothing in this class checks for such a clash.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27660), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        /// <summary>
        /// This image is reached by calling a parameterless method instead of reading a property,
        /// but the body has the same form, so the choice affects only call syntax at the callers.
        /// SpecialName sets a metadata flag on the method and does not change what it returns.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap012()
        {
            // Like the property getters, this performs a fresh lookup on every call, here with 28
            // less than a shared table index would suggest nothing; 27684 alone selects the entry
            // and nothing is remembered between calls.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27684), resourceCulture);
            return (Bitmap)objectValue;
        }

        /// <summary>
        /// The two attributes are listed in the other order than on LoadBitmap012; attribute order
        /// has no effect, so both methods are marked identically.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap024()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27704), resourceCulture);
            return (Bitmap)objectValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap035()
        {
            // Any exception raised inside GetString2 or GetObject reaches the caller unchanged,
            // because no member in this class catches anything.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27738), resourceCulture);
            return (Bitmap)objectValue;
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap044()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27772), resourceCulture);
            return (Bitmap)objectValue;
        }

        /// <summary>
        /// Properties and LoadBitmap methods are interleaved in the class, but their position has
        /// no effect on lookups, since each body names its own integer.
        /// </summary>
        internal static Bitmap animPathAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27802), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap054()
        {
            // This method neither keeps nor disposes the Bitmap it returns; what the caller
            // receives is exactly the object the lookup gave back, cast to Bitmap.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27832), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animPathAutoPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Here 27870 selects the entry; the property's name plays no part in the lookup,
                // so renaming it leaves the returned image unchanged.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27870), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animPathBreak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27906), resourceCulture);
                // If Resources itself were null at this point, calling GetObject would throw
                // NullReferenceException before any cast; the getter adds no guard of its own.
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animPathJoin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27936), resourceCulture);
                // objectValue is a plain local used once; returning the cast expression directly
                // would behave the same, since nothing inspects the object before the cast.
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animPathLook
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27964), resourceCulture);
                // The lookup runs lazily, on first and every later read, so the string table and
                // Resources must be usable whenever this property is touched, not only at startup.
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animPathMirror
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(27992), resourceCulture);
                // Reading this property has no side effect on the class: no field is written, so
                // concurrent reads share only whatever state Resources and the string table keep.
                return (Bitmap)objectValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap06()
        {
            // The method's name plays no part in the lookup; 28024 is what selects the entry
            // returned here.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28024), resourceCulture);
            return (Bitmap)objectValue;
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap072()
        {
            // Because the return type is Bitmap, callers get Bitmap members such as Width and
            // Height directly, without casting; a wrong entry type shows up as an exception here
            // instead.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28066), resourceCulture);
            return (Bitmap)objectValue;
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap085()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28106), resourceCulture);
            return (Bitmap)objectValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap093()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28138), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animPathOperOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Like every getter here, this one has no parameters and reads only static state,
                // so its result can differ between reads only if resourceCulture or the underlying
                // entries change.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28166), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap10()
        {
            // Another method-form accessor; 28206 is its table index, and callers must invoke it
            // with parentheses rather than read it like the neighbouring properties.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28206), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animPointLink
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28238), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animPointOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28268), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animQuickRecord
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28302), resourceCulture);
                // A null result from the lookup is not replaced with a default image; a caller
                // that draws it without checking would fail at that point.
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animRandDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28336), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animRecord
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28366), resourceCulture);
                // animRecord and animRecordNew below are independent: each passes its own integer,
                // 28366 and 28390, and neither falls back on the other.
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animRecordNew
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28390), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap115()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28420), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animRoundPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28450), resourceCulture);
                // The three round-prefixed properties starting here use 28450, 28482 and 28516;
                // they share nothing beyond the common lookup path.
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animRoundSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28482), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animRoundStick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28516), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap125()
        {
            // The index 28548 sits only 14 below the next member's 28562; indices differ by
            // varying amounts through the class, and only their exact values matter, not the
            // spacing.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28548), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animScaleHalf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28562), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animScene
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28592), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animSelectClear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28614), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap134()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28648), resourceCulture);
            // Unlike a cached field, calling this method twice gives two lookups; a caller that
            // draws the image in a loop pays the lookup cost each time.
            return (Bitmap)objectValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap144()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28686), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animShapePos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28716), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap152()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28744), resourceCulture);
            return (Bitmap)objectValue;
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap162()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28776), resourceCulture);
            return (Bitmap)objectValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap184()
        {
            // Indices rise through the class, from 27606 at the first member to 29630 at the last;
            // the order is not used by the code, so adding a member anywhere only needs an integer
            // of its own.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28838), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animSlideResource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28870), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap194()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28908), resourceCulture);
            return (Bitmap)objectValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap202()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28940), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animSolution
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(28972), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animStartReverse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // animStartReverse, animStartToBottom and animStartToTop read 29000, 29036 and
                // 29074; changing one of these numbers affects only that property.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29000), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animStartToBottom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29036), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animStartToTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29074), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animSuperGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29106), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29138), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTextImportImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29158), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTextLook
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29196), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap213()
        {
            // The SpecialName flag, like on the other LoadBitmap methods, leaves the call site
            // unchanged: callers still write LoadBitmap213() as an ordinary method call.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29224), resourceCulture);
            return (Bitmap)objectValue;
        }

        internal static Bitmap animTextOper
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29252), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTextOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29280), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTextQuickBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29312), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTextStreth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29350), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTextStreth1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // animTextStreth1 is a separate property with its own index 29382, not an alias of
                // animTextStreth above, which reads 29350; each returns whatever its own entry
                // holds.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29382), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animThunderstorm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29416), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTimeLoop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29452), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTimeOper
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29480), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap animTweens
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // animTweens reads index 29508 and is the last property in the class; the methods
                // after it follow the same lookup-and-cast steps.
                object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29508), resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap225()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29532), resourceCulture);
            return (Bitmap)objectValue;
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap23()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29564), resourceCulture);
            // The same flow with 29564: the GetString2 result and resourceCulture go to GetObject,
            // and the object is cast to Bitmap with no caching or fallback.
            return (Bitmap)objectValue;
        }

        [SpecialName, MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmap243()
        {
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29600), resourceCulture);
            return (Bitmap)objectValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static Bitmap LoadBitmap252()
        {
            // The last accessor uses 29630, the highest index in the class; like the rest, it
            // returns null on a null lookup and throws InvalidCastException when the entry is not
            // a Bitmap.
            object objectValue = Resources.GetObject(Resources3.StringTable.GetString2(29630), resourceCulture);
            return (Bitmap)objectValue;
        }
    }
}
