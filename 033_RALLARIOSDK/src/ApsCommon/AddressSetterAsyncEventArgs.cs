/*
 * Carries the inputs for one address-setting run and returns its result to the caller. The setter
 * reads the address, method, serial number, confirmation id and emergency flag, writes Success,
 * and calls Completed to raise AsyncCompleted when its manager stops.
 */
using System;

namespace RALLARIO.SDK.ApsCommon
{
	public class AddressSetterAsyncEventArgs : EventArgs
	{
		/// <summary>
		/// Only code in the setter's assembly can write this; it stays false unless a response from
		/// the new address arrives.
		/// </summary>
		public bool Success { get; internal set; } = false;
		public byte Address { get; set; } = 0x00;
		public SetAddressMethod SetAddressMethod { get; set; } = SetAddressMethod.KnownSerialNumber;
        public UInt32 SerialNumber { get; set; } = 0x00000000;
        public UInt64 ConfirmationId { get; set; } = 0x00000000_00000000;
        public byte OldAddress { get; set; } = 0x00;
		public bool EnableEmergencyFunction { get; set; } = true;
		public Object Tag { get; set; } = null;

		#region Delegates

		public delegate void AddressSetterAsyncEventHandler(Object sender, AddressSetterAsyncEventArgs e);

		#endregion

		#region Events

		public event AddressSetterAsyncEventHandler AsyncCompleted;

		#endregion

		#region Construction/destruction

		public AddressSetterAsyncEventArgs()
		{

		}

		#endregion

		#region Business methods

		public void Completed(AddressSetter sender)
		{
			try
			{
				// Runs synchronously on the thread that raised Stopped in the setter; an exception
				// from a subscriber propagates back to that thread.
				AsyncCompleted?.Invoke(sender, this);
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region Public operator methods

		public override string ToString()
		{
			switch (SetAddressMethod)
			{
				case SetAddressMethod.ConfirmById:
					return $"Status = {Success}, Method = {SetAddressMethod}.";
				case SetAddressMethod.KnownSerialNumber:
					return $"Status = {Success}, Method = {SetAddressMethod}.";
				default:
					// Methods other than the two handled by the setter are marked as not
					// implemented.
					return $"Status = {Success}, Method = {SetAddressMethod} (not implemented).";
			}
		}

		#endregion
	}
}
