using RALLARIO.Winform.Utils;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Controls;
using System.Windows.Forms;
using APS400.Net.TCPConnector;

namespace VallaFen.Core
{
    /// <summary>
    /// Server connection settings; the defaults point to the local machine on port 10700.
    /// </summary>
    public class GSSetting
    {
        private string _serverIPAddress = "127.0.0.1";
        private int _serverIPPort = 10700;

        public string ServerIPAddress
        {
            get { return _serverIPAddress; }
            set { _serverIPAddress = value; }
        }

        public int ServerIPPort
        {
            get { return _serverIPPort; }
            set { _serverIPPort = value; }
        }
    }
}
