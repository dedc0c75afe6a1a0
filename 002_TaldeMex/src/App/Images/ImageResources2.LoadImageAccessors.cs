/*
 * Exposes a set of images stored in the application's resources as static Bitmap members of
 * ImageResources2, each found by a numeric key rather than a literal resource name. A call turns
 * its key into a name through Resources3.StringTable.GetString2, hands that name and
 * resourceCulture to the class's ResourceManager, and casts the object it gets back to Bitmap. The
 * members share only ResourceManager and resourceCulture and keep no state of their own, so they
 * can be called in any order and from any caller that can reach the class. All members follow the
 * LoadImageNN method form except roundShape, a property whose getter does the same work.
 */
namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Every accessor in this class follows one pattern: resolve a key number through
        /// Resources3.StringTable.GetString2, fetch that entry from ResourceManager with
        /// resourceCulture, and cast it to Bitmap. No result is kept in a field, so each call
        /// performs a new lookup. The key numbers rise through the file with uneven gaps, so a new
        /// accessor's number cannot be worked out from its method name and has to be taken from the
        /// entry it reads.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage01() {
            // GetString2(22870) runs first and its result becomes the resource name; if that name
            // came back null, GetObject would throw ArgumentNullException before any lookup. When
            // resourceCulture is null, GetObject uses the current thread's UI culture, and in
            // either case it falls back through parent cultures to the neutral resources.
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(22870), ImageResources2.resourceCulture);
            // The explicit cast lets a missing entry through as null, because GetObject returns
            // null for an unknown name and casting null to Bitmap succeeds; an entry that exists
            // but holds another type, such as a string, throws InvalidCastException here instead.
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage02 reads key 22894, which is 24 above LoadImage01's 22870. The keys in this
        /// file strictly ascend, so no two accessors share one; giving a new accessor an existing
        /// number would make it return that other accessor's image.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage02() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(22894), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage03 uses 22916, only 22 past LoadImage02, so the spacing is not a fixed step:
        /// 22894 + 24 would have given 22918, not 22916.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage03() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(22916), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage04 reads 22944. Like every accessor here it returns whatever GetObject yields
        /// after the cast, so a caller must be ready for null when the resource set has no entry
        /// under the resolved name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage04() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(22944), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage05 reads 22968. NoInlining keeps the JIT from folding this body into its
        /// callers, so each call appears as its own LoadImage05 frame in stack traces, including
        /// one raised by a failed cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage05() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(22968), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage06 uses 22992, 24 past LoadImage05. resourceCulture is read afresh on every
        /// call rather than captured, so changing it between two calls can change which localized
        /// entry comes back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage06() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(22992), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage07 reads 23020, a gap of 28 from 22992. The culture passed along is whatever
        /// resourceCulture holds at the moment this line runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage07() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23020), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage08 reads 23042, 22 above LoadImage07. The name lookup always precedes the
        /// resource lookup, so an exception thrown inside GetString2 ends the method before
        /// ResourceManager is touched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage08() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23042), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage09 reads 23072, 30 past 23042. If no neutral resources can be found at all,
        /// GetObject throws MissingManifestResourceException instead of returning null, and this
        /// method lets that exception reach its caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage09() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23072), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage10 reads 23110, a gap of 38 and the widest among the first ten accessors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage10() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23110), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage11 reads 23126, just 16 past 23110, so a step of 16 sits right beside a step of
        /// 38.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage11() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23126), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage12 reads 23142, again 16 above its neighbour, the same step as LoadImage11.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage12() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23142), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage13 reads 23178, 36 past 23142. The object is handed straight to the caller
        /// after the cast; this method neither clones nor disposes it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage13() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23178), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage14 reads 23202 (23178 + 24).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage14() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23202), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage15 reads 23228, 26 above LoadImage14. A caller that only needs to know whether
        /// the image exists can test the result against null, since an unknown resource name gives
        /// null rather than an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage15() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23228), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage16 reads 23262, a step of 34 from 23228.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage16() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23262), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage17 reads 23290, 28 past LoadImage16.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage17() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23290), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage18 reads 23306, 16 above 23290; roundShape below takes the next key, 23322, a
        /// further 16 on, so the property sits inside the key sequence rather than after it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage18() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23306), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// roundShape is the only accessor exposed as a property, so callers write
        /// ImageResources2.roundShape without parentheses; its key, 23322, lies between
        /// LoadImage18's 23306 and LoadImage19's 23346.
        /// </summary>
        internal static System.Drawing.Bitmap roundShape {
            // The attribute sits on the get accessor rather than the property because
            // MethodImplAttribute applies to methods, and the getter is the method the JIT would
            // otherwise inline.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Reading roundShape repeatedly, for example inside a loop, repeats both
                // GetString2 and GetObject on every read.
                object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23322), ImageResources2.resourceCulture);
                // Same cast rule as the methods: a missing entry makes the property yield null,
                // while an entry of another type throws InvalidCastException from the getter.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// LoadImage19 resumes the numbered methods at 23346, 24 past roundShape's 23322; the
        /// method numbers skip none even though a property sits between 18 and 19.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage19() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23346), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage20 reads 23376, 30 above 23346.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage20() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23376), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage21 reads 23394, a gap of 18.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage21() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23394), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage22 reads 23414, 20 past LoadImage21.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage22() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23414), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage23 reads 23438 (23414 + 24).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage23() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23438), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage24 reads 23464, 26 above LoadImage23.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage24() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23464), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage25 reads 23494, 30 further on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage25() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23494), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage26 reads 23506, only 12 past 23494, one of the two smallest steps in the file;
        /// the other belongs to LoadImage33.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage26() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23506), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage27 reads 23534, 28 past LoadImage26.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage27() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23534), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage28 reads 23564, 30 above 23534.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage28() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23564), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage29 reads 23596, a step of 32.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage29() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23596), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage30 reads 23624, 28 past LoadImage29.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage30() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23624), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage31 reads 23654, 30 above 23624.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage31() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23654), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage32 reads 23686, 32 further on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage32() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23686), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage33 reads 23698, a step of just 12, matching LoadImage26.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage33() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23698), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage34 reads 23736, 38 past 23698.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage34() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23736), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage35 reads 23768 (23736 + 32).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage35() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23768), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage36 reads 23800, again 32 above its neighbour.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage36() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23800), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage37 reads 23830, 30 past LoadImage36.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage37() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23830), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage38 reads 23860, another step of 30.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage38() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23860), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage39 reads 23884, 24 above 23860.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage39() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23884), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage40 reads 23910, 26 past LoadImage39.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage40() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23910), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage41 reads 23942, 32 further on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage41() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23942), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage42 reads 23966, 24 above 23942.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage42() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23966), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage43 reads 23994, 28 past LoadImage42.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage43() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(23994), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage44 reads 24022, also 28 above its neighbour.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage44() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24022), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage45 reads 24042, 20 past 24022.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage45() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24042), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage46 reads 24060, 18 past LoadImage45.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage46() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24060), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage47 reads 24078, another step of 18.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage47() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24078), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage48 reads 24106, 28 above 24078.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage48() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24106), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage49 reads 24144, 38 past LoadImage48. As with every accessor, a failure in
        /// either lookup or in the cast propagates out of this method unhandled, so callers see the
        /// original exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage49() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24144), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage50 reads 24170, 26 further on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage50() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24170), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage51 reads 24206, 36 above 24170.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage51() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24206), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage52 reads 24252, a step of 46.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage52() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24252), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage53 reads 24280, 28 past LoadImage52.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage53() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24280), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage54 reads 24310, 30 above 24280.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage54() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24310), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage55 reads 24340, another step of 30.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage55() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24340), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage56 reads 24368, 28 past LoadImage55.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage56() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24368), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage57 reads 24400, 32 further on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage57() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24400), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage58 reads 24446, 46 above 24400, the same step as LoadImage52.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage58() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24446), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage59 reads 24508, 62 past 24446, the widest step anywhere in the file, so the
        /// steps seen so far give no bound on the next one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage59() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24508), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage60 reads 24558, 50 above LoadImage59.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage60() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24558), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// LoadImage61 reads 24602, 44 past 24558, the highest key here; an accessor added after it
        /// needs the exact number of its own entry, which need not equal 24602 plus any step seen
        /// above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap LoadImage61() {
            object obj = ResourceManager.GetObject(Resources3.StringTable.GetString2(24602), ImageResources2.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
