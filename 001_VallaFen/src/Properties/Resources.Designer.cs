namespace VallaFen.Properties {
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
                    resourceMan = new ResourceManager("VallaFen.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap _16New {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16New", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16Edit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16Edit", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16Delelete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16Delelete", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16Copy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16Copy", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16Paste {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16Paste", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16Printer {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16Printer", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16Open {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16Open", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap _16iPanelSave {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_16iPanelSave", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EthernetPlug_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EthernetPlug_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Warning_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Warning_24", resourceCulture)));
            }
        }
    }
}
