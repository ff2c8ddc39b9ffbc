namespace SelriVex.GT.Controls.Properties {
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
                    resourceMan = new ResourceManager("SelriVex.GT.Controls.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap GT_printer_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_printer_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Refresh_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Refresh_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_ToolBarIcon_Checkpoint {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_ToolBarIcon_Checkpoint", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_ToolBarIcon_Distance {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_ToolBarIcon_Distance", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_ToolBarIcon_Log {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_ToolBarIcon_Log", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_ToolBarIcon_Path {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_ToolBarIcon_Path", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Menu_16_OpenFile_Transparent {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Menu_16_OpenFile_Transparent", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Menu_16_Transparent_Erase {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Menu_16_Transparent_Erase", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Menu_16_Transparent_Start {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Menu_16_Transparent_Start", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Save_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Save_32", resourceCulture)));
            }
        }
    }
}
