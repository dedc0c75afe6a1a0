namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Images of the export settings dialog: the preview box's initial picture and the sample
        /// picture the size preview is drawn from. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadPreviewImage() {
            object obj = ResourceManager.GetObject(nameof(LoadPreviewImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSampleImage() {
            object obj = ResourceManager.GetObject(nameof(GetSampleImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
