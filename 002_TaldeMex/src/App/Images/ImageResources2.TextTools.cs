namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Picture of the status panel. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap28() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap28), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Normal-state image of the order button on the text import page. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap29() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap29), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Hover image of the order button on the text import page. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap30() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap30), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Image of the from-shapes button on the text import page. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap zRbAbrpdeA() {
            object obj = ResourceManager.GetObject(nameof(zRbAbrpdeA), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Back arrow of the translator's pages. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetBackIcon() {
            object obj = ResourceManager.GetObject(nameof(GetBackIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Picture shown while the text editor is processing. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadProcessingImage() {
            object obj = ResourceManager.GetObject(nameof(LoadProcessingImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Image of the add-shape button of the text editor. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap ShapeButtonImage() {
            object obj = ResourceManager.GetObject(nameof(ShapeButtonImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
