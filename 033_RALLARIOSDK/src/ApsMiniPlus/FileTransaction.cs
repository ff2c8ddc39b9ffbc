/*
 * Drives a block-wise file write to a device as a small state machine. The constructor cuts the
 * data into 64-byte blocks. GetRequest builds the next outgoing frame for the current state, and
 * SetResponse advances or cancels that state from the device's reply, so the two are called
 * alternately, request first. Status moves from Begin to Data, one block per request, then to End,
 * or to Cancel on a negative or unexpected reply. GetCommandsCount tells how many frames remain,
 * and Completed forwards the final result to the linked WriteFirmwareAsyncEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class FileTransaction
    {

        #region Private Properties

        /// <summary>
        /// The Begin frame carries the block count in two bytes, so counts above 65535 do not fit.
        /// </summary>
        private const byte FILE_TRANSACTION_MAX_BLOCK_SIZE = 64;
        private FileTransactionStatus _status = FileTransactionStatus.Begin;
        private FileTransactionType _transactionType = FileTransactionType.None;
        private List<List<byte>> _dataBlocks = new List<List<byte>>();
        /// <summary>
        /// Index of the next block GetRequest will send; it advances when a block is sent, not when
        /// it is acknowledged.
        /// </summary>
        private ushort _currentBlock = 0;
        private FileTransactionDestination _destination = FileTransactionDestination.None;
        private string _fileName = string.Empty;
        private FileTransactionResponseStatus _lastResponseStatus = FileTransactionResponseStatus.ACK;
        /// <summary>
        /// The start is the construction time, so Duration includes any wait before the first
        /// request.
        /// </summary>
        private DateTime _startTime = DateTime.UtcNow;
        /// <summary>
        /// Stays MaxValue until the transfer ends or fails, so Duration of an unfinished transfer
        /// is huge rather than the elapsed time.
        /// </summary>
        private DateTime _stopTime = DateTime.MaxValue;
        #endregion


        #region Internal Properties

        internal FileTransactionStatus Status { get { return _status; } }
        /// <summary>
        /// Being settable internally, it changes both the next block sent and the result of
        /// GetCommandsCount.
        /// </summary>
        internal ushort CurrentBlock
        {
            get { return _currentBlock; }
            set { _currentBlock = value; }
        }

        #endregion


        #region Public Properties

        public FileTransactionDestination Destination { get { return _destination; } }
        public TimeSpan Duration { get { return _stopTime - _startTime; } }
        public FileTransactionResponseStatus LastResponseStatus { get { return _lastResponseStatus; } }
        public WriteFirmwareAsyncEventArgs WriteFirmwareAsyncEventArgs { get; set; } = null;
        #endregion


        #region Constructors

        public FileTransaction(FileTransactionType transactionType, byte[] data, string fileName, FileTransactionDestination destination)
        {
            _transactionType = transactionType;
            _fileName = fileName;
            _destination = destination;
            if (_transactionType == FileTransactionType.Write)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    // A new block starts at every multiple of 64. Example: 130 bytes give blocks
                    // of 64, 64 and 2 bytes; empty data gives no blocks at all.
                    if (i % FILE_TRANSACTION_MAX_BLOCK_SIZE == 0) _dataBlocks.Add(new List<byte>());
                    _dataBlocks[_dataBlocks.Count - 1].Add(data[i]);
                }
            }
        }
        #endregion


        #region Internal Methods

        internal byte[] GetRequest()
        {
            byte[] dataToSend = new byte[0];
            switch (_transactionType)
            {
                case FileTransactionType.Write:
                    switch (_status)
                    {
                        case FileTransactionStatus.Begin:
                            // Begin frame layout: command byte, a zero byte, block count low then
                            // high byte, destination byte, then the UTF-8 file name. Example:
                            // three blocks and the name fw.bin give an 11-byte frame whose bytes 2
                            // and 3 are 3 and 0.
                            byte[] fileName = Encoding.UTF8.GetBytes(_fileName);
                            dataToSend = new byte[5 + fileName.Length];
                            dataToSend[0] = (byte)FileTransactionCommandType.FileBegin;
                            dataToSend[1] = 0;
                            dataToSend[2] = (byte)(_dataBlocks.Count & 0xff);
                            dataToSend[3] = (byte)((_dataBlocks.Count >> 8) & 0xff);
                            dataToSend[4] = (byte)_destination;
                            fileName.CopyTo(dataToSend, 5);
                            break;
                        case FileTransactionStatus.Data:
                            if (_currentBlock < _dataBlocks.Count)
                            {
                                // Data frame layout: command byte, a zero byte, block index low
                                // then high byte, then up to 64 data bytes.
                                dataToSend = new byte[_dataBlocks[_currentBlock].Count + 4];
                                dataToSend[0] = (byte)FileTransactionCommandType.FileWriteBlock;
                                dataToSend[1] = 0;
                                dataToSend[2] = (byte)(_currentBlock & 0xff);
                                dataToSend[3] = (byte)((_currentBlock >> 8) & 0xff);
                                _dataBlocks[_currentBlock].ToArray().CopyTo(dataToSend, 4);
                                _currentBlock++;
                            }
                            else
                            {
                                // With no block left, this returns the empty array created above
                                // and marks End.
                                _status = FileTransactionStatus.End;
                            }
                            break;
                    }
                    break;
                case FileTransactionType.Read:
                    throw new NotImplementedException();
                case FileTransactionType.Delete:
                    throw new NotImplementedException();
                case FileTransactionType.List:
                    throw new NotImplementedException();
            }
            return dataToSend;
        }

        internal void SetResponse(byte[] data)
        {
            try
            {
                // Byte 0 is the response type and byte 1 the status. Shorter data throws, and the
                // catch turns that into Cancel before rethrowing.
                FileTransactionResponseType responseType = (FileTransactionResponseType)data[0];
                _lastResponseStatus = (FileTransactionResponseStatus)data[1];
                // Any non-ACK status ends the timing. The listed statuses cancel, while an
                // unlisted non-ACK value leaves Status as it was.
                if (_lastResponseStatus != FileTransactionResponseStatus.ACK)
                {
                    _stopTime = DateTime.UtcNow;
                    switch (_lastResponseStatus)
                    {
                        case FileTransactionResponseStatus.FileNotFound:
                            _status = FileTransactionStatus.Cancel;
                            break;
                        case FileTransactionResponseStatus.InsufficientSpace:
                            _status = FileTransactionStatus.Cancel;
                            break;
                        case FileTransactionResponseStatus.InvalidFirmwareLenth:
                            _status = FileTransactionStatus.Cancel;
                            break;
                        case FileTransactionResponseStatus.NAK:
                            _status = FileTransactionStatus.Cancel;
                            break;
                        case FileTransactionResponseStatus.TargetNotSupported:
                            _status = FileTransactionStatus.Cancel;
                            break;

                    }
                }
                else
                {
                    switch (_transactionType)
                    {
                        case FileTransactionType.Write:
                            switch (_status)
                            {
                                case FileTransactionStatus.Data:
                                    // During Data only a FileWriteBlock reply is accepted. End is
                                    // reached on the ACK that follows the last block, because
                                    // GetRequest has already advanced _currentBlock past it.
                                    if (responseType != FileTransactionResponseType.FileWriteBlock)
                                    {
                                        _stopTime = DateTime.UtcNow;
                                        _status = FileTransactionStatus.Cancel;
                                    }
                                    else
                                    {
                                        if (_currentBlock >= _dataBlocks.Count)
                                        {
                                            _stopTime = DateTime.UtcNow;
                                            _status = FileTransactionStatus.End;
                                        }
                                    }
                                    break;
                                case FileTransactionStatus.Begin:
                                    // The Begin frame must be answered by FileWriteResponse before
                                    // any block is sent.
                                    if (responseType != FileTransactionResponseType.FileWriteResponse)
                                    {
                                        _stopTime = DateTime.UtcNow;
                                        _status = FileTransactionStatus.Cancel;
                                    }
                                    else
                                    {
                                        _status = FileTransactionStatus.Data;
                                    }
                                    break;
                            }
                            break;
                        case FileTransactionType.Read:
                            throw new NotImplementedException();
                        case FileTransactionType.Delete:
                            throw new NotImplementedException();
                        case FileTransactionType.List:
                            throw new NotImplementedException();
                    }
                }
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                _status = FileTransactionStatus.Cancel;
                throw;
            }
        }

        internal int GetCommandsCount()
        {
            int commandsCount = 0;
            // A cancelled transaction reports 0 remaining commands.
            if (_status != FileTransactionStatus.Cancel)
            {
                switch (_transactionType)
                {
                    case FileTransactionType.Write:
                        // Remaining blocks, plus one for the Begin frame while it is still
                        // pending. Example: 3 blocks give 4 while in Begin, and 2 after the first
                        // block has been sent.
                        commandsCount = _dataBlocks.Count - _currentBlock;
                        if (_status == FileTransactionStatus.Begin) commandsCount++;
                        break;
                    case FileTransactionType.Read:
                        throw new NotImplementedException();
                    case FileTransactionType.Delete:
                        throw new NotImplementedException();
                    case FileTransactionType.List:
                        throw new NotImplementedException();
                }
            }
            return commandsCount;
        }

        #endregion

        #region Public Methods
        public void Completed(ApsDeviceMiniPlus sender, bool success)
        {
            // Does nothing when no WriteFirmwareAsyncEventArgs is linked.
            WriteFirmwareAsyncEventArgs?.Completed(sender, success);
        }
        #endregion
    }
}
