namespace App.Images {
    internal partial class ImageResources2 {
        
        /// <summary>
        /// Images of the main window: the job button's background and normal state, the take-out
        /// button's hover and pressed states, and the application name banner. The entry is named
        /// after the accessor itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetJobImage() {
            object obj = ResourceManager.GetObject(nameof(GetJobImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetTakeOutHoverImage() {
            object obj = ResourceManager.GetObject(nameof(GetTakeOutHoverImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetTakeOutPressedImage() {
            object obj = ResourceManager.GetObject(nameof(GetTakeOutPressedImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetAppNameImage() {
            object obj = ResourceManager.GetObject(nameof(GetAppNameImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
