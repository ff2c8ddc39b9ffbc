namespace SelriVex.PM.Controls.Properties {
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the part's images (Resources.resx).
    /// </summary>
    internal class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("SelriVex.PM.Controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap GT_Warning_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Warning_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_Minus_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_Minus_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_Minus_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_Minus_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_Plus_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_Plus_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_Plus_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_Plus_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_PlusMinus_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_PlusMinus_36", resourceCulture)));
            }
        }
    }
}
