namespace App.Images {
    /// <summary>
    /// Pictures asked for by the item strip, page selector, page list, guide, GIF preview, library
    /// insert and phrase picker dialogs. Each entry is named after its accessor.
    /// </summary>
    internal partial class ImageResources2 {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetDownNormalImage() {
            object obj = ResourceManager.GetObject(nameof(GetDownNormalImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon1() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon1), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon2() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon2), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon3() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon3), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon4() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon4), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon5() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon5), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon6() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon6), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon7() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon7), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon8() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon8), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetSmallIcon9() {
            object obj = ResourceManager.GetObject(nameof(GetSmallIcon9), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetCheckIcon() {
            object obj = ResourceManager.GetObject(nameof(GetCheckIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetLineImage() {
            object obj = ResourceManager.GetObject(nameof(GetLineImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage62() {
            object obj = ResourceManager.GetObject(nameof(LoadImage62), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage63() {
            object obj = ResourceManager.GetObject(nameof(LoadImage63), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage64() {
            object obj = ResourceManager.GetObject(nameof(LoadImage64), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage66() {
            object obj = ResourceManager.GetObject(nameof(LoadImage66), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage89() {
            object obj = ResourceManager.GetObject(nameof(LoadImage89), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage90() {
            object obj = ResourceManager.GetObject(nameof(LoadImage90), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap dCDoWPXcZ3() {
            object obj = ResourceManager.GetObject(nameof(dCDoWPXcZ3), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap ExpandArrowImage() {
            object obj = ResourceManager.GetObject(nameof(ExpandArrowImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap CollapseArrowImage() {
            object obj = ResourceManager.GetObject(nameof(CollapseArrowImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap AddButtonImage() {
            object obj = ResourceManager.GetObject(nameof(AddButtonImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap AddButtonHoverImage() {
            object obj = ResourceManager.GetObject(nameof(AddButtonHoverImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap AddButtonPressedImage() {
            object obj = ResourceManager.GetObject(nameof(AddButtonPressedImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
