namespace ImageResources {
    internal partial class ImageResources2 {
        
        // The up and down buttons of the animation form. Their entries are named after the
        // accessors themselves.
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap133() {
            object obj = Resources.GetObject(nameof(LoadBitmap133), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap103() {
            object obj = Resources.GetObject(nameof(LoadBitmap103), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
