// Stand-in for the APS 400 TCP connector library: see TCPConnector.cs.
using System;

namespace APS400.Net.TCPConnector
{
    public class SystemController
    {
        private readonly SystemConnector _connector;

        public byte[] Registers { get; private set; } = new byte[250];

        public event EventHandler RegistersChanged;

        internal SystemController(SystemConnector connector)
        {
            _connector = connector;
        }

        /// <summary>
        /// Runs the controller's user event.
        /// </summary>
        public void Execute(int eventCode)
        {
            _connector.Request("EXEC " + eventCode);
        }

        internal void Update(byte[] registers)
        {
            // A read that was asked for is answered, changed or not: a control attached later shows the values too.
            Registers = registers;
            RegistersChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
