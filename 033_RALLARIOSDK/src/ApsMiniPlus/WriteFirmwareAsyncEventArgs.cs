/*
 * Wraps firmware bytes in a write FileTransaction aimed at the firmware destination under the name
 * fw.bin. It links the transaction back so that FileTransaction.Completed reaches this object.
 * Completed stores the result and raises AsyncCompleted with the device as sender.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public class WriteFirmwareAsyncEventArgs
    {

        public WriteFirmwareAsyncEventArgs(byte[]  firmwareData)
        {
            FileTransaction = new FileTransaction(FileTransactionType.Write, firmwareData, "fw.bin", FileTransactionDestination.Firmware);
            FileTransaction.WriteFirmwareAsyncEventArgs = this;
        }

        public FileTransaction FileTransaction { get; } = null;
        public bool Success { get; private set; } = false;

        public event WriteFirmwareAsyncEventHandler AsyncCompleted;
        public delegate void WriteFirmwareAsyncEventHandler(object sender, WriteFirmwareAsyncEventArgs e);

        public void Completed(ApsDeviceMiniPlus sender, bool success)
        {
            Success = success;
            AsyncCompleted?.Invoke(sender, this);
        }
    }
}
