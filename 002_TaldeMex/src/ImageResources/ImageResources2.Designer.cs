namespace ImageResources {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ImageResources2 {
        
        private static global::System.Resources.ResourceManager resourceManager;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResources2() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            get {
                if (object.ReferenceEquals(resourceManager, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ImageResources.ImageResources2", typeof(ImageResources2).Assembly);
                    resourceManager = temp;
                }
                return resourceManager;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap ImageEntry01() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(25682), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry02() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(25722), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry03() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(25742), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap addShapeSpaceFrameCenter {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(25792), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry04() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(25844), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry05() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(25890), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry06() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(25932), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap addSlidePageExtend {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(25974), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry07() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26014), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ai_colorget {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26034), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ai_customized {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26060), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ai_home {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26090), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry08() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26108), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry09() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26140), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ai_split_ppts {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26168), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ai_tools {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26198), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animAbout {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26218), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry10() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26240), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry11() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26270), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry12() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26298), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry13() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26324), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry14() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26354), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap animaPath {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26390), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animaShape {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26412), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry15() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(26436), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap animaTimeOper {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26474), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animaTimeOper1 {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26504), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AnimationAdd_More {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26536), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AnimationAdd_Shape {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26574), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AnimationAdd_Text {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26614), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animAutoSeries {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26652), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBehaviorJoin {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26684), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBehaviorMerge {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26720), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBehaviorMergeSelf {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26758), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26804), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox_grain {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26822), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox_Head {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26852), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox_Page {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26880), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox_process {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26908), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox_subject {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26942), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBox_Tail {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(26976), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBoxEdit {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(27004), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap animBoxLib {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(27030), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry16() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27054), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry17() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27084), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry18() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27110), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry19() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27136), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry20() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27160), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry21() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27194), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry22() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27228), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry23() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27260), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry24() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27290), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry25() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27320), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap animCreateShapeByPath {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(27366), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry26() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27412), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap animFuomula {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(27440), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry27() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27466), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry28() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27502), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry29() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27530), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap animLib {
            get {
                object obj = Resources.GetObject(Resources3.StringTable.GetString2(27558), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageEntry30() {
            object obj = Resources.GetObject(Resources3.StringTable.GetString2(27576), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap143() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap014() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadCollapseBitmap() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap185() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap192() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap205() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap212() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap222() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap232() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap244() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
        
        /// <summary>
        ///   The resource piece that held this image is not in the tree, so its key is unknown;
        ///   a blank 16x16 placeholder stands in for the hidden image.
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadBitmap253() {
            return new global::System.Drawing.Bitmap(16, 16);
        }
    }
}
