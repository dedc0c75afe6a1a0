namespace App.Images {
    /// <summary>
    /// Pictures asked for by the animation box, the about dialog and the animation editor. Each entry is
    /// named after its accessor.
    /// </summary>
    internal partial class ImageResources2 {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap BehaviorDefault() {
            object obj = ResourceManager.GetObject(nameof(BehaviorDefault), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap ColorBehavior() {
            object obj = ResourceManager.GetObject(nameof(ColorBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap CommandBehavior() {
            object obj = ResourceManager.GetObject(nameof(CommandBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap FilterBehavior() {
            object obj = ResourceManager.GetObject(nameof(FilterBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetCustomIcon() {
            object obj = ResourceManager.GetObject(nameof(GetCustomIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetDefaultImage() {
            object obj = ResourceManager.GetObject(nameof(GetDefaultImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetEmphasisIcon() {
            object obj = ResourceManager.GetObject(nameof(GetEmphasisIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetEmphasizeImage() {
            object obj = ResourceManager.GetObject(nameof(GetEmphasizeImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetEnterImage() {
            object obj = ResourceManager.GetObject(nameof(GetEnterImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetEntranceIcon() {
            object obj = ResourceManager.GetObject(nameof(GetEntranceIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetExitIcon() {
            object obj = ResourceManager.GetObject(nameof(GetExitIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetExitImage() {
            object obj = ResourceManager.GetObject(nameof(GetExitImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetMotionPathIcon() {
            object obj = ResourceManager.GetObject(nameof(GetMotionPathIcon), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap GetPathImage() {
            object obj = ResourceManager.GetObject(nameof(GetPathImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap35() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap35), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap36() {
            object obj = ResourceManager.GetObject(nameof(LoadBitmap36), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadHomeHoverImage() {
            object obj = ResourceManager.GetObject(nameof(LoadHomeHoverImage), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage67() {
            object obj = ResourceManager.GetObject(nameof(LoadImage67), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage70() {
            object obj = ResourceManager.GetObject(nameof(LoadImage70), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage72() {
            object obj = ResourceManager.GetObject(nameof(LoadImage72), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage73() {
            object obj = ResourceManager.GetObject(nameof(LoadImage73), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage74() {
            object obj = ResourceManager.GetObject(nameof(LoadImage74), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage76() {
            object obj = ResourceManager.GetObject(nameof(LoadImage76), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage77() {
            object obj = ResourceManager.GetObject(nameof(LoadImage77), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage78() {
            object obj = ResourceManager.GetObject(nameof(LoadImage78), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage80() {
            object obj = ResourceManager.GetObject(nameof(LoadImage80), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage81() {
            object obj = ResourceManager.GetObject(nameof(LoadImage81), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage82() {
            object obj = ResourceManager.GetObject(nameof(LoadImage82), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage83() {
            object obj = ResourceManager.GetObject(nameof(LoadImage83), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage84() {
            object obj = ResourceManager.GetObject(nameof(LoadImage84), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage85() {
            object obj = ResourceManager.GetObject(nameof(LoadImage85), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage86() {
            object obj = ResourceManager.GetObject(nameof(LoadImage86), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage87() {
            object obj = ResourceManager.GetObject(nameof(LoadImage87), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage88() {
            object obj = ResourceManager.GetObject(nameof(LoadImage88), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage91() {
            object obj = ResourceManager.GetObject(nameof(LoadImage91), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage92() {
            object obj = ResourceManager.GetObject(nameof(LoadImage92), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage93() {
            object obj = ResourceManager.GetObject(nameof(LoadImage93), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage95() {
            object obj = ResourceManager.GetObject(nameof(LoadImage95), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadImage97() {
            object obj = ResourceManager.GetObject(nameof(LoadImage97), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap MotionBehavior() {
            object obj = ResourceManager.GetObject(nameof(MotionBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap PropertyBehavior() {
            object obj = ResourceManager.GetObject(nameof(PropertyBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap RotationBehavior() {
            object obj = ResourceManager.GetObject(nameof(RotationBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap ScaleBehavior() {
            object obj = ResourceManager.GetObject(nameof(ScaleBehavior), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap EndIcon {
            get {
                object obj = ResourceManager.GetObject(nameof(EndIcon), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap editor {
            get {
                object obj = ResourceManager.GetObject(nameof(editor), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
