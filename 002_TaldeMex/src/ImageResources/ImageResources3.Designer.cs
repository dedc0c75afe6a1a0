using System.Drawing;

namespace ImageResources {
    internal partial class ImageResources3 {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceLookup {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ImageResources.ImageResources3", typeof(ImageResources3).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap01() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(19988), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap024() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20018), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap034() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20054), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap052() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20122), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap062() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20146), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap083() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20234), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap093() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20302), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap104() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20370), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap11() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20436), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap122() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20498), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap133() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20564), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap144() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20608), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap154() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20650), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap164() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20696), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap172() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20712), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap18() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20732), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap19() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20754), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap202() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20780), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap214() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20796), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap224() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20822), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap23() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20844), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap244() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20862), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap25() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20890), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap263() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20912), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap272() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20932), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap28() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20962), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap292() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(20984), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap31() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21038), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap323() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21062), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap33() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21088), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap34() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21118), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap353() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21150), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap362() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21186), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap372() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21210), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap38() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21240), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap39() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21274), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap402() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21298), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap412() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21324), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap422() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21352), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap433() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21376), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap442() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21400), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap45() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21426), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap46() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21454), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap47() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21472), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap483() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21502), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap493() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21528), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap503() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21550), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap512() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21570), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap52() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21588), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap53() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21608), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap542() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21634), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap553() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21662), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap562() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21690), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap573() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21718), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap58() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21742), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Bitmap GetBitmap603() {
            object obj = ResourceLookup.GetObject(Localization.Strings.D72t4iZ4Ada(21792), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
