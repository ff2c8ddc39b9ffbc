namespace SelriVex.Controls.Properties {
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
                    resourceMan = new ResourceManager("SelriVex.Controls.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap CONNECTING_9 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CONNECTING_9", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_BinFull {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_BinFull", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_BinNotConnected {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_BinNotConnected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_BinOK {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_BinOK", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_BinUnknown {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_BinUnknown", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_CardGate {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_CardGate", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_CardNotConnected {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_CardNotConnected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_CardReader {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_CardReader", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_CardUnknown {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_CardUnknown", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_NoCard {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_NoCard", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_StackerEmpty {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_StackerEmpty", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_StackerLow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_StackerLow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_StackerNotConnected {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_StackerNotConnected", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_StackerNotImportant {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_StackerNotImportant", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_StackerOk {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_StackerOk", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CRT_571_StackerUnknown {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CRT_571_StackerUnknown", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CR_next_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CR_next_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CR_previous_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CR_previous_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Close_40x16_bw {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Close_40x16_bw", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Close_40x16_color {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Close_40x16_color", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap DISABLED_9 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DISABLED_9", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EO_Grid_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EO_Grid_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_AddCondition_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_AddCondition_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Details_Hide_19 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Details_Hide_19", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Details_Hide_19_Hover {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Details_Hide_19_Hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Details_Show_19 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Details_Show_19", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Details_Show_19_Hover {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Details_Show_19_Hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Hide_Images_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Hide_Images_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Prev_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Prev_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EV_Show_Images_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EV_Show_Images_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Enrolment_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Enrolment_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Cross_Gray_19 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Cross_Gray_19", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Cross_Red_19 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Cross_Red_19", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Play_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Play_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap KO_9 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("KO_9", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap OK_9 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OK_9", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_Upravit_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_Upravit_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_Upravit_16_BW {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_Upravit_16_BW", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap cancel_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cancel_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap credit_1_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("credit_1_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap lock_icon_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lock_icon_36", resourceCulture)));
            }
        }
    }
}
