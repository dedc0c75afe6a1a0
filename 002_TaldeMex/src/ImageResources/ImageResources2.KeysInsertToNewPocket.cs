/*
 * Exposes stored images as typed static members. Each property getter or method asks the shared
 * Resources member's GetObject for one entry. It names that entry with the string
 * StringTable.GetString2 returns for a fixed numeric argument, and passes the shared
 * resourceCulture. The returned object is cast straight to Bitmap, or to Icon in the one icon
 * loader, and handed back with nothing cached here, so every access does a new lookup. No member
 * calls another or keeps state of its own, so they can be called in any order once Resources,
 * resourceCulture and StringTable are usable.
 */
using Resources3;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ImageResources
{
    internal partial class ImageResources2
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this loader into its caller, so it keeps its own
        /// call frame. Every member in this file carries the same attribute; on properties it sits
        /// on the get accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource17()
        {
            // The entry name comes from GetString2 on every call rather than being held in a field
            // here. resourceCulture is also read at each call, so changing it affects only lookups
            // made after the change.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8DF2), resourceCulture);
            // This is a plain reference cast. A null from GetObject passes through as a null
            // Bitmap. An object of any other type raises InvalidCastException here, not later at
            // the caller's first use.
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Same steps as the loader above. Only the argument to GetString2 differs, and the number
        /// in the method name is not used by the code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource19()
        {
            // Any exception from GetString2 or GetObject is not caught in this method and reaches
            // the caller unchanged. The same holds for every member in the file.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8E2A), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource10()
        {
            // Trace: calling LoadBitmapResource10 runs GetString2(0x8B2E), passes that name and
            // resourceCulture to Resources.GetObject, then casts the result. Nothing in this
            // method is remembered between two calls.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8B2E), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource16()
        {
            // Two calls in a row perform two full lookups. Whether they return the same Bitmap
            // instance depends on GetObject, not on this method.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8DD4), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource20()
        {
            // The culture argument is the shared resourceCulture, not a parameter. Callers cannot
            // pick a culture per call here; they get whatever that member holds at the moment.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8E4A), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource25()
        {
            // The lookup and the cast happen in two steps through the local obj2. A type mismatch
            // is therefore reported as a cast failure in this method, not inside GetObject.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8EFE), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource18()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8E10), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource04()
        {
            // Member order has no effect on behaviour. Loaders sit in no particular sequence, and
            // none depends on another having run first.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8A64), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource15()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8C2A), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource30()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x9022), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Properties such as insertFlash run exactly the same lookup and cast as the
        /// LoadBitmapResource methods. The two forms differ only in call syntax, property access
        /// versus a method call.
        /// </summary>
        internal static Bitmap insertFlash
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read of insertFlash runs GetString2 and GetObject again. Reading it twice
                // in one expression therefore costs two lookups.
                object obj2 = Resources.GetObject(StringTable.GetString2(0x89D2), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// Behaves like insertFlash but asks for a different entry. Despite the name, the result is
        /// still cast to Bitmap, so an entry stored as any other type fails the cast.
        /// </summary>
        internal static Bitmap insertsvg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x89EC), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource27()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8F4C), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// The getter takes no arguments and keeps no backing field, so item always reflects the
        /// current resourceCulture.
        /// </summary>
        internal static Bitmap item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // If the name from GetString2 matches no entry, the outcome depends on how
                // GetObject handles that. A null result would reach the caller as a null Bitmap
                // through the cast below.
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8A02), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource24()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8EC2), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Another single-entry getter. Like its neighbours it reads shared static members only,
        /// with no instance involved.
        /// </summary>
        internal static Bitmap key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8A8A), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource08()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8AF4), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Same two-step read: obtain the name, look it up with the shared culture, cast the result
        /// to Bitmap.
        /// </summary>
        internal static Bitmap leaveGroupShapes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8A94), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap linkpaweb
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8B8A), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource09()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8B12), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Nothing here validates the returned image's size or format. Callers receive the object
        /// exactly as GetObject produced it.
        /// </summary>
        internal static Bitmap loadToCurFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8BD4), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap login
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8BF2), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap logout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8C00), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// Reading this property inside a loop repeats the lookup on every pass. A caller that
        /// needs the image many times can read it once and reuse the local.
        /// </summary>
        internal static Bitmap lowpolyTool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8C10), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap magic_muban
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8C42), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap magic_png
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8C5C), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap magic_shape
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8C72), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap magicLib
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8C8C), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// mode_pro and the mode_simple getter below are independent lookups with different
        /// arguments. Neither shares a value or a call with the other.
        /// </summary>
        internal static Bitmap mode_pro
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8ED0), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap mode_simple
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8EE4), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// The measure getters from here on each fetch their own entry. Only the argument to
        /// GetString2 tells them apart in the code.
        /// </summary>
        internal static Bitmap measureConnectorObjectByRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8CA0), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap measureFreeObjectByRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8CDC), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// The property name is used exactly as written and plays no part in the lookup, which is
        /// driven only by the numeric argument below.
        /// </summary>
        internal static Bitmap measureObjeGroupcyShpeByRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8D0E), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap measurePicrObjectByRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8D4A), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap measureShpeByRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8D7C), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap measureShpeObjectByRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8DA2), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// Works the same as the other getters. A mismatched stored type surfaces as
        /// InvalidCastException at the cast below.
        /// </summary>
        internal static Bitmap moreaboutpocketer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8F0C), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap moreDesign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8F72), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap moreExportImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8F9E), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// moreExportImage1 asks for a different entry from moreExportImage above, so the two can
        /// return different images.
        /// </summary>
        internal static Bitmap moreExportImage1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x8FC0), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap mulshapesFill
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x9004), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// The myTimer getters from here down are three separate lookups with no ordering between
        /// them.
        /// </summary>
        internal static Bitmap myTimerStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x903E), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap myTimerStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x905A), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap myTimerTiming
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x9074), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// The three newpocketanim getters that start here each cast their own entry to Bitmap in
        /// the same way.
        /// </summary>
        internal static Bitmap newpocketanim_2007_anim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x90C2), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap newpocketanim_2010_anim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x90F4), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap newpocketanim_anim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = Resources.GetObject(StringTable.GetString2(0x9126), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        /// <summary>
        /// The method-style loaders resume here with the same body as the earlier ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource12()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8B6E), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource05()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8A74), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// This is the only member in the file that returns an Icon rather than a Bitmap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Icon LoadIconResource()
        {
            // It uses the same shared Resources member and resourceCulture as the Bitmap loaders,
            // so a culture change affects this lookup as well.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x90AC), resourceCulture);
            // The cast to Icon means an entry stored as a Bitmap would throw InvalidCastException
            // here. Each Bitmap member throws the same way for an entry stored as an Icon.
            return (Icon)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource21()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8E66), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Same lookup-and-cast sequence. The numeric argument alone decides which entry is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource07()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8AD6), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource06()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8AB8), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource03()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8A46), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource28()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8F8A), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource14()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8BBE), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource26()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8F32), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource22()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8E86), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource29()
        {
            // A null returned by GetObject is not replaced or checked. The caller must allow for
            // it before using the Bitmap.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8FE4), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource13()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8BA0), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource31()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x9092), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource23()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8EA6), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// Same pattern again, with no extra logic around the lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource01()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8A0E), resourceCulture);
            return (Bitmap)obj2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource02()
        {
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8A2E), resourceCulture);
            return (Bitmap)obj2;
        }

        /// <summary>
        /// The last loader in the file. Like all the others it holds no state, so it can be called
        /// at any point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadBitmapResource11()
        {
            // After this lookup the result is cast the same way as in every other Bitmap member.
            object obj2 = Resources.GetObject(StringTable.GetString2(0x8B4C), resourceCulture);
            return (Bitmap)obj2;
        }
    }
}
