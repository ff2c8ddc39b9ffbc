/*
 * Writes a TfFwFile in stages and reports when it is done. If the file has firmware data, the
 * constructor wraps it in a WriteFirmwareAsyncEventArgs and subscribes to its completion. When the
 * firmware finishes, its result is recorded and the plus card, minus card and configuration
 * commands are written to Device in that order. AsyncCompleted is then raised. Device must be set
 * before that stage runs, because nothing here assigns it.
 */
using System;
using System.Diagnostics;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class WriteTfFwFileAsyncEventArgs
    {
        public delegate void WriteTfFwFileAsyncEventHandler(object sender, WriteTfFwFileAsyncEventArgs e);
        public event WriteTfFwFileAsyncEventHandler AsyncCompleted;
        public TfFwFile TfFwFile { get; } = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool? firmwareCompletedSuccessfully;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool? configurationCompletedSuccessfully;
        public bool? FirmwareCompletedSuccessfully { get => firmwareCompletedSuccessfully; internal set => firmwareCompletedSuccessfully = value; }
        public bool? ConfigurationCompletedSucessfully { get => configurationCompletedSuccessfully; internal set => configurationCompletedSuccessfully = value; }
        public WriteFirmwareAsyncEventArgs WriteFirmwareAsyncEventArgs { get; } = null;

        internal ApsDeviceMiniPlus Device { get; set; } = null;

        public Guid Id { get; set; } = Guid.Empty;

        public WriteTfFwFileAsyncEventArgs(TfFwFile tfFwFile)
        {
            TfFwFile = tfFwFile;

            // With empty firmware data no handler is attached, so the card and configuration stage
            // runs only when WriteProgrammingCardsAndConfiguration is called.
            if (TfFwFile.FirmwareData.Length > 0)
            {
                WriteFirmwareAsyncEventArgs = new WriteFirmwareAsyncEventArgs(TfFwFile.FirmwareData);
                WriteFirmwareAsyncEventArgs.AsyncCompleted += WriteFirmwareAsyncEventArgs_AsyncCompleted;
            }
        }

        private void WriteFirmwareAsyncEventArgs_AsyncCompleted(object sender, WriteFirmwareAsyncEventArgs e)
        {
            // The card and configuration stage runs even when the firmware write reports failure.
            FirmwareCompletedSuccessfully = e.Success;

            WriteProgrammingCardsAndConfiguration();
        }

        public void WriteProgrammingCardsAndConfiguration()
        {
            try
            {
                // Zero or negative card values are skipped.
                if (TfFwFile.PlusCard > 0)
                {
                    Device.WritePlusCard(TfFwFile.PlusCard);
                    ConfigurationCompletedSucessfully = true;
                }

                if (TfFwFile.MinusCard > 0)
                {
                    Device.WriteMinusCard(TfFwFile.MinusCard);
                    ConfigurationCompletedSucessfully = true;
                }

                foreach (ConfigurationCommand xcc in TfFwFile.ConfigurationCommands)
                {
                    Device.WriteFactoryConfigurationCommand(xcc);
                    ConfigurationCompletedSucessfully = true;
                }

                Completed(Device);
            }
            catch
            {
                // If any write throws, the exception propagates and AsyncCompleted is not raised.
                throw;
            }
        }

        private void Completed(object sender)
        {
            // The device is passed as the sender, not this object.
            AsyncCompleted?.Invoke(sender, this);
        }
    }
}
