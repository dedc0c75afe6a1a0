namespace TaldeMex.MainResource {
    
    /// <summary>
    /// Strings of the quick animation settings window, read from the resources of the same name.
    /// Each entry is named after its accessor.
    /// </summary>
    internal class MainAnimationResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal MainAnimationResource() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TaldeMex.MainResource.MainAnimationResource", typeof(MainAnimationResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string m_ {
            get {
                return ResourceManager.GetString(nameof(m_), resourceCulture);
            }
        }
        
        internal static string m__2 {
            get {
                return ResourceManager.GetString(nameof(m__2), resourceCulture);
            }
        }
        
        internal static string m__3 {
            get {
                return ResourceManager.GetString(nameof(m__3), resourceCulture);
            }
        }
        
        internal static string m_MSYaHei_UI_Regular() {
            return ResourceManager.GetString(nameof(m_MSYaHei_UI_Regular), resourceCulture);
        }
        
        internal static string m_Microsoft_YaHei_UI {
            get {
                return ResourceManager.GetString(nameof(m_Microsoft_YaHei_UI), resourceCulture);
            }
        }
        
        internal static string m_Radio_1Click {
            get {
                return ResourceManager.GetString(nameof(m_Radio_1Click), resourceCulture);
            }
        }
        
        internal static string m_Radio_LastClick {
            get {
                return ResourceManager.GetString(nameof(m_Radio_LastClick), resourceCulture);
            }
        }
        
        internal static string m_Radio_WithPrev {
            get {
                return ResourceManager.GetString(nameof(m_Radio_WithPrev), resourceCulture);
            }
        }
        
        internal static string mWhenClicked {
            get {
                return ResourceManager.GetString(nameof(mWhenClicked), resourceCulture);
            }
        }
        
        internal static string mWithPrevAnim {
            get {
                return ResourceManager.GetString(nameof(mWithPrevAnim), resourceCulture);
            }
        }
        
        internal static string mBg_Time_ValueChanged {
            get {
                return ResourceManager.GetString(nameof(mBg_Time_ValueChanged), resourceCulture);
            }
        }
        
        internal static string mBg_DelayTime {
            get {
                return ResourceManager.GetString(nameof(mBg_DelayTime), resourceCulture);
            }
        }
        
        internal static string mH255 {
            get {
                return ResourceManager.GetString(nameof(mH255), resourceCulture);
            }
        }
        
        internal static string mGroupBoxLengthAndDelayTimeCombo {
            get {
                return ResourceManager.GetString(nameof(mGroupBoxLengthAndDelayTimeCombo), resourceCulture);
            }
        }
        
        internal static string mQuickWindowsGenerate {
            get {
                return ResourceManager.GetString(nameof(mQuickWindowsGenerate), resourceCulture);
            }
        }
        
        internal static string mWindows {
            get {
                return ResourceManager.GetString(nameof(mWindows), resourceCulture);
            }
        }
    }
}
