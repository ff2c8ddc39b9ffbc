using SelriVex.GS.Database;
using VallaFen.Core;

namespace SelriVex.GS.Controls
{
    /// <summary>
    /// What a layer control works with: its layer, the database and the guard logged in.
    /// </summary>
    public class GSLayerStrip
    {
        public GSLayerStrip(GSLayer layer, GSDatabase database, GTGuard loggedInGuard)
        {
            Layer = layer;
            Database = database;
            LoggedInGuard = loggedInGuard;
        }

        public GSLayer Layer { get; }

        public GSDatabase Database { get; }

        public GTGuard LoggedInGuard { get; set; }

        /// <summary>
        /// Whether the layer is shown.
        /// </summary>
        public bool Active { get; set; }
    }
}
