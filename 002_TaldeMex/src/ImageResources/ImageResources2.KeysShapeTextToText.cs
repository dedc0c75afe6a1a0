/*
 * Exposes a set of static System.Drawing.Bitmap accessors that all work the same way. Each one
 * turns a fixed integer into a key through Resources3.StringTable.GetString2, passes that key with
 * resourceCulture to Resources.GetObject, and casts the result to Bitmap. Some members are
 * read-only properties and others are parameterless LoadBitmap methods, but both forms run the
 * same three steps and differ only in how callers reach them. Nothing is cached: every access
 * repeats the key lookup and the fetch, so the value of resourceCulture at the moment of the call
 * is the one passed along.
 */
namespace ImageResources {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    internal partial class ImageResources2 {
        
        /// <summary>
        /// This is the method form of an accessor. The NoInlining attribute stops the JIT from
        /// folding this body into its callers, so the lookup runs as a separate call each time.
        /// Callers write LoadBitmap015() instead of reading a property, but the result is obtained
        /// exactly as in the property getters below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap015() {
            // Arguments are evaluated left to right. GetString2(43816) produces the key first,
            // then resourceCulture is read, and only then does GetObject run. The integer is the
            // only thing that sets this member apart from its neighbours, so two members given the
            // same integer would request the same key.
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(43816), resourceCulture);
            // This is a direct cast, not 'as'. If GetObject returns null, the cast passes null
            // through to the caller. A non-null object that is not a Bitmap throws
            // InvalidCastException here, inside the accessor, rather than where the image is later
            // used.
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// This is a read-only static property with no setter and no backing field. Each read of
        /// shapeTextAutoSplit performs a fresh lookup rather than returning a stored Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap shapeTextAutoSplit {
            // On a property, the attribute has to sit on the get accessor because that is the
            // compiled method. MethodImplAttribute only targets methods and constructors, so it
            // cannot be placed on the property declaration itself.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Every lookup in this class passes resourceCulture as the second argument. An accessor
                // given a different value would no longer be looked up the same way as its
                // neighbours.
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(43848), resourceCulture);
                // The same cast rule as in LoadBitmap015 applies: null passes through and a wrong
                // type throws.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// As a worked path, a read of shapeTextSplit calls GetString2(43888), hands the returned
        /// key together with resourceCulture to GetObject, and casts whatever comes back to Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap shapeTextSplit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The key is rebuilt from 43888 on every read, because no result of GetString2 is
                // kept between calls.
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(43888), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The getter stores nothing, so two consecutive reads of shapeToAnimPath make two separate
        /// GetObject calls with the key obtained from 43920.
        /// </summary>
        internal static global::System.Drawing.Bitmap shapeToAnimPath {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(43920), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// shapeToFill, shapeToFillBack and shapeToFillShape use 43954, 43980 and 44014, one
        /// integer each. Their names share a prefix, but nothing in the code links them, and
        /// reading one has no effect on the others.
        /// </summary>
        internal static global::System.Drawing.Bitmap shapeToFill {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(43954), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shapeToFillBack {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(43980), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shapeToFillShape {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44014), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// resourceCulture is read at the moment of each call. If it changes between two reads of
        /// shapeUnlock, the second read passes the new value to GetObject.
        /// </summary>
        internal static global::System.Drawing.Bitmap shapeUnlock {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44050), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Methods and properties are interleaved in this class. A method such as LoadBitmap022
        /// cannot be used where property syntax is expected, so callers must include the
        /// parentheses.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap022() {
            // The key integer here is 44076. It follows the same order as every other member:
            // build the key, read the culture, then fetch.
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44076), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap032() {
            // Any exception raised inside GetString2 or GetObject propagates straight out of
            // LoadBitmap032. Nothing here catches it or substitutes a default image.
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44104), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// shapeUnLockAll and shapeUnlock are distinct members with distinct integers, 44132 and
        /// 44050. A reference to one never reaches the other, and names are case-sensitive, so
        /// callers must match the spelling exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap shapeUnLockAll {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44132), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The method is static and parameterless, so it is called without an instance of
        /// ImageResources2. The same holds for every member in this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap04() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44164), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap showBugList {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The key integers rise in declaration order through this class, for example
                // 44164, then 44178, then 44204. Giving each member its own integer is what keeps
                // the members apart.
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44178), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap052() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44204), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// The name is used exactly as declared, so callers must write showTaskpane_Ainim_Path.
        /// Renaming the property changes every call site but not the key, which still comes from
        /// 44256.
        /// </summary>
        internal static global::System.Drawing.Bitmap showTaskpane_Ainim_Path {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44256), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap showTaskpane_Anim {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44306), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// showTaskpane_Anim_Group, showTaskpane_Anim_Set, showTaskpane_Anim_Text and
        /// showTaskpane_Anim_Trans use 44344, 44394, 44440 and 44488. Each getter is independent
        /// and shares no state with the others beyond resourceCulture.
        /// </summary>
        internal static global::System.Drawing.Bitmap showTaskpane_Anim_Group {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44344), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap showTaskpane_Anim_Set {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44394), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap showTaskpane_Anim_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44440), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap showTaskpane_Anim_Trans {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44488), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The methods LoadBitmap065, LoadBitmap073, LoadBitmap084 and LoadBitmap092 use 44538,
        /// 44578, 44624 and 44668. As with the properties, each call fetches again rather than
        /// returning an earlier result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap065() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44538), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap073() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44578), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap084() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44624), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap092() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44668), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap showTaskpane_Document {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Resources3.StringTable is also reached from the root namespace through global::.
                // The call therefore cannot resolve to a Resources3 nested inside ImageResources.
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44716), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap showTaskpane_Link {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44762), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The returned object goes straight to the caller. This class keeps no reference to it and
        /// never disposes it.
        /// </summary>
        internal static global::System.Drawing.Bitmap showTaskpane_Media {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44800), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap105() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44840), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Like every method here, it takes no arguments. The only inputs to the lookup are the
        /// constant 44892 and the current resourceCulture.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap113() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44892), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap122() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44944), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// showTaskpane_Shape takes its key from 44996 and, like its neighbours, returns null to
        /// the caller whenever GetObject does.
        /// </summary>
        internal static global::System.Drawing.Bitmap showTaskpane_Shape {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(44996), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap135() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45036), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap14() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45092), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// showTaskpane_Style, whose key comes from 45148, is the last of the showTaskpane_ members
        /// in this class.
        /// </summary>
        internal static global::System.Drawing.Bitmap showTaskpane_Style {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45148), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// slidePageExtend and slidePageSize differ only in their integers, 45188 and 45222. Their
        /// bodies are otherwise identical.
        /// </summary>
        internal static global::System.Drawing.Bitmap slidePageExtend {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45188), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap slidePageSize {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45222), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// slideToBack passes 45252 to GetString2, so its key is produced the same way as for every
        /// other member.
        /// </summary>
        internal static global::System.Drawing.Bitmap slideToBack {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45252), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap154() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45278), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// smartDesign, smartLayoutLib, smartLayoutTool and smartScale use 45312, 45338, 45370 and
        /// 45404, one each.
        /// </summary>
        internal static global::System.Drawing.Bitmap smartDesign {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45312), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap smartLayoutLib {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45338), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap smartLayoutTool {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45370), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap smartScale {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45404), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// smartSizeHeight and smartSizeWidth fetch separate resources, from 45428 and 45462.
        /// Nothing ties the two images together or checks their dimensions.
        /// </summary>
        internal static global::System.Drawing.Bitmap smartSizeHeight {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45428), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap smartSizeWidth {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45462), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// softModel uses 45494. If its resource is missing and GetObject returns null, callers
        /// receive null rather than an exception from this getter.
        /// </summary>
        internal static global::System.Drawing.Bitmap softModel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45494), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This starts a run of five methods, LoadBitmap163 through LoadBitmap203, with integers
        /// 45516, 45530, 45584, 45638 and 45686. Each body is identical apart from its integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap163() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45516), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap174() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45530), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap182() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45584), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap19() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45638), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap203() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45686), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// superDivided, superlayout, superResolution and superstyles keep their mixed casing. C#
        /// names are case-sensitive, so callers must match each one exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap superDivided {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45716), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap superlayout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45744), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap superResolution {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45770), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap superstyles {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45804), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// supperflash is used exactly as spelled. Its key comes from 45830.
        /// </summary>
        internal static global::System.Drawing.Bitmap supperflash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45830), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A caller that reads switchSkin after changing resourceCulture gets the result for the
        /// new value, because no earlier result is held here.
        /// </summary>
        internal static global::System.Drawing.Bitmap switchSkin {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45856), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tabControl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45880), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// LoadBitmap214 uses 45904 and, like the other methods, can be called repeatedly. Each
        /// call performs a full lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap214() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45904), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap texteditSpaceWord {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45944), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap223() {
            object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(45982), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// textString_char, textString_get, textString_par and textString_word use 46004, 46038,
        /// 46070 and 46102. No two of them share a key.
        /// </summary>
        internal static global::System.Drawing.Bitmap textString_char {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(46004), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap textString_get {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(46038), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap textString_par {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(46070), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap textString_word {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(46102), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// textToCutVector and textToVector are the last accessors, with keys from 46136 and 46170.
        /// A new accessor follows the same pattern: NoInlining on the getter or method, its own
        /// integer for GetString2, resourceCulture as the second argument, and a cast to Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap textToCutVector {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(46136), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap textToVector {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // If the object fetched for 46170 is not a Bitmap, this cast throws
                // InvalidCastException inside the getter. The caller then sees the exception when
                // reading textToVector.
                object obj = Resources.GetObject(global::Resources3.StringTable.GetString2(46170), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
