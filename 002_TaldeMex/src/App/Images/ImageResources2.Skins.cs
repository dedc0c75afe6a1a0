namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Default toolbar image of a skin package. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap03() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap03), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Default active toolbar image of a skin package. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap04() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap04), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Default tab image of a skin package. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap06() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap06), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Default active tab image of a skin package. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap07() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap07), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Default navigation image of a skin package. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap08() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap08), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Default active navigation image of a skin package. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap09() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap09), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
