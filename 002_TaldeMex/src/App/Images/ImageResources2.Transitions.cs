namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// The thin line the transition settings dialog puts between its sections. The entry is
        /// named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSeparatorImage() {
            object obj = ResourceManager.GetObject(nameof(GetSeparatorImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
