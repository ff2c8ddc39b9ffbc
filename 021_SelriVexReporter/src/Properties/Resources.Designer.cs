namespace SelriVex.Reporter.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the images of the main window's toolbar.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SelriVex.Reporter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap folder_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap disk_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("disk_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap disk_16_save_as {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("disk_16_save_as", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Play_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Play_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap printer_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("printer_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap disk_16_color {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("disk_16_color", resourceCulture)));
            }
        }
    }
}
