namespace TaldeMex.Properties {
    /// <summary>
    ///   The add-in's own resource table; each entry is named after its accessor.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TaldeMex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Checked-state image of the translator's copy button.
        /// </summary>
        internal static global::System.Drawing.Bitmap CopyCheckedIcon() {
            object obj = ResourceManager.GetObject(nameof(CopyCheckedIcon), null);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Icon of a set behaviour in the animation editor's behaviour list.
        /// </summary>
        internal static global::System.Drawing.Bitmap SetBehavior() {
            object obj = ResourceManager.GetObject(nameof(SetBehavior), null);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
