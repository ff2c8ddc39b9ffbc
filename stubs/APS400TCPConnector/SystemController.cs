// Stand-in for the APS 400 TCP connector library: see TCPConnector.cs.
using System;
using System.Linq;

namespace APS400.Net.TCPConnector
{
    public class SystemController
    {
        private readonly SystemConnector _connector;
        private bool _read;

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
            // The first read is a change from "not read yet", even when all registers are 0.
            if (!_read || !registers.SequenceEqual(Registers))
            {
                _read = true;
                Registers = registers;
                RegistersChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
