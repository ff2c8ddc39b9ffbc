/*
 * Tracks writing a TfFwFile to a device in two stages: firmware first when the file carries any,
 * then programming cards and configuration commands. When firmware exists, the constructor creates
 * WriteFirmwareAsyncEventArgs and chains its completion into
 * WriteProgrammingCardsAndConfiguration, which is also public for direct calls. Device must be set
 * before that method runs, and AsyncCompleted fires once the configuration stage finishes.
 */
using System;
using System.Diagnostics;
using RALLARIO.SDK.ApsMiniPlus;
using RALLARIO.SDK.Aps400Network;

namespace RALLARIO.SDK.ApsCommon
{
    public class WriteTfFwFileAsyncEventArgs
    {
        public TfFwFile TfFwFile { get; } = null;

        public event WriteTfFwFileAsyncEventHandler AsyncCompleted;

        public delegate void WriteTfFwFileAsyncEventHandler(object sender, WriteTfFwFileAsyncEventArgs e);

        internal Device Device { get;set; } = null;

        public Guid Id { get; set; } = Guid.Empty;

        public WriteFirmwareAsyncEventArgs WriteFirmwareAsyncEventArgs { get; } = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool? _firmwareCompletedSuccessfully = null;
        /// <summary>
        /// Stays null when the file has no firmware; otherwise it is set from the firmware write's
        /// Success.
        /// </summary>
        public bool? FirmwareCompletedSuccessfully
        { get => _firmwareCompletedSuccessfully; internal set => _firmwareCompletedSuccessfully = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool? _sonfigurationCompletedSucessfully = null;
        public bool? ConfigurationCompletedSucessfully
        { get => _sonfigurationCompletedSucessfully; internal set => _sonfigurationCompletedSucessfully = value; }


        public object Tag { get; set; } = null;

        public WriteTfFwFileAsyncEventArgs(TfFwFile tfFwFile)
        {
            TfFwFile = tfFwFile;
            if(TfFwFile.FirmwareData.Length != 0)
            {
                WriteFirmwareAsyncEventArgs = new WriteFirmwareAsyncEventArgs(tfFwFile.SytemType, TfFwFile.FirmwareData);
                WriteFirmwareAsyncEventArgs.AsyncCompleted += WriteFirmwareAsyncEventArgs_AsyncCompleted;
		    }
		}

		/// <summary>
		/// Runs the configuration stage whether or not the firmware write succeeded.
		/// </summary>
		private void WriteFirmwareAsyncEventArgs_AsyncCompleted(object sender, WriteFirmwareAsyncEventArgs e)
		{
            FirmwareCompletedSuccessfully = e.Success;
            WriteProgrammingCardsAndConfiguration();
		}

		public void WriteProgrammingCardsAndConfiguration()
        {
            try
            {
                // Plus and minus cards are written only for ApsDeviceMiniPlus, and only when
                // nonzero; ApsDevice400Network gets only the configuration commands.
                if(Device is ApsDeviceMiniPlus)
                {
                    if(TfFwFile.PlusCard != 0)
                    {
                        ((ApsDeviceMiniPlus)Device).WritePlusCard(TfFwFile.PlusCard);
                        ConfigurationCompletedSucessfully = true;
                    }
                        
                    if (TfFwFile.MinusCard != 0)
                    {
                        ((ApsDeviceMiniPlus)Device).WriteMinusCard(TfFwFile.MinusCard);
                        ConfigurationCompletedSucessfully = true;
					}
						
                    foreach(var item in TfFwFile.ConfigurationCommands)
                    {
                        ((ApsDeviceMiniPlus)Device).WriteFactoryConfigurationCommand(item);
                    }
                    // Set to true only after every write returns. If a write throws, the exception
                    // propagates, Completed is not called, and the flag may already be true from a
                    // card write.
                    ConfigurationCompletedSucessfully = true;
				}
                else if (Device is ApsDevice400Network)
                {
                    foreach (var item in TfFwFile.ConfigurationCommands)
                    {
                        ((ApsDevice400Network)Device).WriteFactoryConfigurationCommand(item);
                    }
                    ConfigurationCompletedSucessfully = true;
				}
                else
                {
                    // Any other device type throws here; a null Device also reaches this branch
                    // and fails on GetType with NullReferenceException.
                    throw new NotImplementedException("Device of type \"" + Device.GetType().Name + "\" is not supported.");
                }
                Completed(Device);
            }
            catch
            {
                throw;
            }
        }

        private void Completed(object sender)
		{
            AsyncCompleted?.Invoke(sender, this);
        }
    }
}
