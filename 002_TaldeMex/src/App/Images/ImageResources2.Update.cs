namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// The update icon that UpdateManager turns into the update shortcut's .ico file. The
        /// entry is named after the accessor itself.
        /// </summary>
        internal static global::System.Drawing.Bitmap update {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                object obj = ResourceManager.GetObject(nameof(update), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
