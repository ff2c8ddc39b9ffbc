namespace SelriVex.Dialogs.Properties {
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
                    resourceMan = new ResourceManager("SelriVex.Dialogs.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap anchor_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("anchor_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_blue_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_blue_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_green_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_green_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_grey_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_grey_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_red_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_red_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap button_yellow_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("button_yellow_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap card_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("card_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Cogwheel_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Cogwheel_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Down_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Down_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap enter24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("enter24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Folder_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Folder_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Folder_new_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Folder_new_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap function_Add_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("function_Add_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap function_delete_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("function_delete_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Alarm_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Alarm_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Down_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Down_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Up_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Up_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap GT_Warning_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Warning_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Help_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Help_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Information_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Information_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Information_32_white {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Information_32_white", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap input {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("input", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap item_edit_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("item_edit_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap link_break {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("link_break", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Magnifier_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Magnifier_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap minus_16_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("minus_16_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap output {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("output", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap page_white_copy_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_white_copy_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap plus_16_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("plus_16_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PM_UserEvent_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PM_UserEvent_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap refresh {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap register14 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("register14", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Setting_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Setting_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Setting_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Setting_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap status_add_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("status_add_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap status_remove_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("status_remove_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap timer_14 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("timer_14", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Transalte_36 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Transalte_36", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Up_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Up_24", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap user_32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_32", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap user_delete_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_delete_16", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap warning_14 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("warning_14", resourceCulture)));
            }
        }
    }
}
