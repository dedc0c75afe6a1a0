namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// The background picture of ColoredListBox, drawn zoomed behind its rows. The entry is
        /// named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap RYBmRWFRes() {
            object obj = ResourceManager.GetObject(nameof(RYBmRWFRes), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
