namespace SelriVex.EventsView.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SelriVex.EventsView.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Card_Known_16 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Card_Known_16"))); }
        }
        
        internal static System.Drawing.Bitmap GT_Alarm_16 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GT_Alarm_16"))); }
        }
    }
}
