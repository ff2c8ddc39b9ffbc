/*
 * Wraps a firmware image in a write FileTransaction aimed at the firmware destination under the
 * name fw.bin, and links the transaction back to these args. Completed stores the outcome and
 * raises AsyncCompleted with the device as sender.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public class WriteFirmwareAsyncEventArgs
    {
		public FileTransaction FileTransaction { get; } = null;

		public bool Success { get; private set; } = false;

		public WriteFirmwareAsyncEventArgs(SystemType systemType, byte [] firmwareData)
        {
            FileTransaction = new FileTransaction(systemType, FileTransactionType.Write, firmwareData, "fw.bin", FileTransactionDestination.Firmware);
            FileTransaction.WriteFirmwareAsyncEventArgs = this;
		}

        public event WriteFirmwareAsyncEventHandler AsyncCompleted;

        public delegate void WriteFirmwareAsyncEventHandler(object sender, WriteFirmwareAsyncEventArgs e);

		public void Completed(Device sender, bool success)
        {
            Success = success;
            AsyncCompleted?.Invoke(sender, this);
        }

    }
}
