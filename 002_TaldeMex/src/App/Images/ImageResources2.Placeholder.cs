namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// The picture a row or preview shows until a real one is chosen. The entry is named after
        /// the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetPlaceholderImage() {
            object obj = ResourceManager.GetObject(nameof(GetPlaceholderImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
