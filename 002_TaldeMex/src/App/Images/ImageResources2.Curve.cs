namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// The 10 x 10 marker the curve preview box draws on the start or end point of a
        /// segment whose marker type asks for it. The entry is named after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap saqdDpyqc0() {
            object obj = ResourceManager.GetObject(nameof(saqdDpyqc0), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
