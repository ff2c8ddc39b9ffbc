namespace VallaFen.Dialogs.Properties {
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
                    resourceMan = new ResourceManager("VallaFen.Dialogs.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap arrow_refresh_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_refresh_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap disk_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("disk_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Language_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Language_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap information_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("information_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_SipkaVpravo_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_SipkaVpravo_16", resourceCulture)));
            }
        }
    }
}
