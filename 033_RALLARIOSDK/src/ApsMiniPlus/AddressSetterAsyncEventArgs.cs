/*
 * Carries the input and the result of one address-setting run: the target address, the chosen
 * method with its serial number or confirmation id, a free Tag, and a Success flag that only the
 * SDK assembly can set. Completed raises AsyncCompleted with the AddressSetter as sender.
 */
namespace RALLARIO.SDK.ApsMiniPlus
{
    public class AddressSetterAsyncEventArgs : System.EventArgs
    {
        public bool Success { get; internal set; } = false;
        public byte Address { get; set; } = 0;
        /// <summary>
        /// Defaults to KnownSerialNumber, so SerialNumber must be filled unless the method is
        /// changed.
        /// </summary>
        public SetAddressMethod SetAddressMethod { get; set; } = RALLARIO.SDK.ApsMiniPlus.SetAddressMethod.KnownSerialNumber;
        public uint SerialNumber { get; set; } = 0;
        public ulong ConfirmationId { get; set; } = 0;
        public byte OldAddress { get; set; } = 0;
        public object Tag { get; set; } = null;

        public event AddressSetterAsyncEventHandler AsyncCompleted;
        public delegate void AddressSetterAsyncEventHandler(object sender, AddressSetterAsyncEventArgs e);

        public AddressSetterAsyncEventArgs() { }

        public void Completed(AddressSetter sender)
        {
            if (AsyncCompleted != null) AsyncCompleted(sender, this);
        }

        public override string ToString()
        {
            // Both supported methods give the same text; any other value is marked as not
            // implemented.
            switch (SetAddressMethod)
            {
                case SetAddressMethod.ConfirmById:
                    return $"Status = {Success}, Method = {SetAddressMethod}.";
                case SetAddressMethod.KnownSerialNumber:
                    return $"Status = {Success}, Method = {SetAddressMethod}.";
                default:
                    return $"Status = {Success}, Method = {SetAddressMethod} (not implemented).";
            }
        }
    }
}
