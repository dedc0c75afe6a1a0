namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Normal-state image of the share button on the batch upload page. The entry is named
        /// after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetShareButtonImage() {
            object obj = ResourceManager.GetObject(nameof(GetShareButtonImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
