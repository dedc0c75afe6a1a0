namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Images the animation recorder window asks for: the pause/resume button in its two
        /// states and the two items of its multi-record menu. The entry is named after the
        /// accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap xfFowekIuv() {
            object obj = ResourceManager.GetObject(nameof(xfFowekIuv), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap jNLoacm1X1() {
            object obj = ResourceManager.GetObject(nameof(jNLoacm1X1), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap aKyPKZVnIX() {
            object obj = ResourceManager.GetObject(nameof(aKyPKZVnIX), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap BtnPBn52aE() {
            object obj = ResourceManager.GetObject(nameof(BtnPBn52aE), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
