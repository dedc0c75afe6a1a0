namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// The thin line drawn between the groups of a dialog. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetDividerLine() {
            object obj = ResourceManager.GetObject(nameof(GetDividerLine), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// The icon a motion-path segment row shows while it is selected. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSelectedBitmap() {
            object obj = ResourceManager.GetObject(nameof(GetSelectedBitmap), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// The pressed picture of a move-down button. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetDownPressedImage() {
            object obj = ResourceManager.GetObject(nameof(GetDownPressedImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
