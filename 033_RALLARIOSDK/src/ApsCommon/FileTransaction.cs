/*
 * Drives a file transfer to a device as a state machine over Begin, Data, End and Cancel,
 * producing one request at a time. Only writes are implemented; read, delete and list throw
 * NotImplementedException from GetRequest, SetResponse and GetCommandsCount. The caller alternates
 * GetRequest and SetResponse. The Begin request announces the block count, destination and name,
 * and an ACK of type FileWriteResponse moves to Data. Each Data request then sends the next block,
 * and the ACK after the last block moves to End. A listed error status, a wrong response type or a
 * malformed response moves to Cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RALLARIO.SDK.ApsCommon
{
    public class FileTransaction
    {
        /// <summary>
        /// Maximum payload per block: APS400 uses 32 bytes, while ApsMiniPlus and APS400_Gateway
        /// use 64. For example, 100 bytes make blocks of 32, 32, 32 and 4 on APS400, and blocks of
        /// 64 and 36 otherwise.
        /// </summary>
        private const byte FILE_TRANSACTION_MAX_BLOCK_SIZE_APS_MINI_PLUS = 64;
        private const byte FILE_TRANSACTION_MAX_BLOCK_SIZE_APS_400 = 32;

        internal FileTransactionStatus Status
        {
            get { return _status; }
        }

        public List<FileTransactionDataBlock> DataBlocks
        {
            get { return _dataBlocks; }
        }

        /// <summary>
        /// Index of the next block GetRequest will send; it already points past a block once that
        /// block's request has been built.
        /// </summary>
        internal ushort CurrentBlock
        {
            get { return _currentBlock; }
            set { _currentBlock = value; }
        }

        public FileTransactionDestination Destination
        {
            get { return _destination; }
        }

        /// <summary>
        /// _stopTime stays DateTime.MaxValue until SetResponse ends or cancels the transfer, so
        /// before then this is the span from construction up to MaxValue rather than the elapsed
        /// time; Cancel() does not set it.
        /// </summary>
        public TimeSpan Duration
        {
            get { return _stopTime - _startTime; }
        }

        /// <summary>
        /// Starts as ACK and then holds the status byte of the latest response.
        /// </summary>
        public FileTransactionResponseStatus LastResponseStatus
        {
            get { return _lastResponseStatus; }
        }

        /// <summary>
        /// The target that Completed forwards to; if it is left null, Completed does nothing.
        /// </summary>
        public WriteFirmwareAsyncEventArgs WriteFirmwareAsyncEventArgs { get; set; } = null;
        
        private FileTransactionStatus _status = FileTransactionStatus.Begin;
        private SystemType _systemType = SystemType.Unknown;
        private FileTransactionType _transactionType = FileTransactionType.None;

        private List<FileTransactionDataBlock> _dataBlocks = new List<FileTransactionDataBlock>();

        private ushort _currentBlock = 0;
        private FileTransactionDestination _destination = FileTransactionDestination.None;
        private string _fileName = string.Empty;

        private FileTransactionResponseStatus _lastResponseStatus = FileTransactionResponseStatus.ACK;

        private DateTime _startTime = DateTime.UtcNow;
        private DateTime _stopTime = DateTime.MaxValue;

        /// <summary>
        /// Rejects any system type other than the three listed with ArgumentException. Only a Write
        /// splits data into blocks, and it reads data.Length, so a null array throws there. Empty
        /// data gives zero blocks, and the Begin request then announces a count of 0.
        /// </summary>
        public FileTransaction(SystemType systemType, FileTransactionType transactionType, byte[] data, string fileName, FileTransactionDestination destination)
        {
            switch (systemType)
            {
                case SystemType.ApsMiniPlus:
                case SystemType.APS400:
                case SystemType.APS400_Gateway:
                    _systemType = systemType;
                    break;
                default:
                    throw new ArgumentException(string.Format("System type cannot be {0}.", systemType));
            }

            _transactionType = transactionType;

            _fileName = fileName;
            _destination = destination;

            if (_transactionType == FileTransactionType.Write)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    int maxBlockSize;
                    if (_systemType == SystemType.APS400) maxBlockSize = FILE_TRANSACTION_MAX_BLOCK_SIZE_APS_400;
                    else maxBlockSize = FILE_TRANSACTION_MAX_BLOCK_SIZE_APS_MINI_PLUS;

                    // A new block starts at every multiple of the block size: with 64, bytes 0, 64
                    // and 128 each open a block.
                    if (i % maxBlockSize == 0)
                        _dataBlocks.Add(new FileTransactionDataBlock());
                    _dataBlocks[_dataBlocks.Count - 1].Data.Add(data[i]);
                }
            }
        }

        /// <summary>
        /// Builds the request for the current state and changes state only in Data. Repeated calls
        /// in Begin return the same header, and End and Cancel return an empty array.
        /// </summary>
        internal byte[] GetRequest()
        {
            byte[] output = new byte[0];

            switch (_transactionType)
            {
                case FileTransactionType.Write:
                    {
                        switch (_status)
                        {
                            case FileTransactionStatus.Begin:
                                {
                                    byte[] fileNameBytes = Encoding.UTF8.GetBytes(_fileName);
                                    // Header layout: sub-type, request type, 16-bit block count
                                    // low byte first, destination, then the UTF-8 name with no
                                    // length or terminator; a 5-byte name gives 10 bytes. Block
                                    // counts above 65535 lose their high bits.
                                    output = new byte[fileNameBytes.Length + 5];

                                    output[0] = (byte)FileWriteRequestSubType.Request;

                                    output[1] = (byte)FileTransactionRequestType.FileWrite;

                                    output[2] = (byte)(_dataBlocks.Count & 0xff);
                                    output[3] = (byte)((_dataBlocks.Count >> 8) & 0xff);

                                    output[4] = (byte)_destination;

                                    fileNameBytes.CopyTo(output, 5);
                                }
                                break;
                            case FileTransactionStatus.Data:
                                {
                                    System.Diagnostics.Debug.WriteLine("GetRequest() / Data / " + _currentBlock.ToString());

                                    // Block layout: sub-type, request type, 16-bit block index low
                                    // byte first, then the block's bytes. With 3 blocks, calls
                                    // return blocks 0, 1 and 2, and a fourth call in Data returns
                                    // an empty array and sets End.
                                    if (_currentBlock < _dataBlocks.Count)
                                    {
                                        output = new byte[_dataBlocks[_currentBlock].Data.Count + 4];

                                        output[0] = (byte)FileWriteRequestSubType.BlockWrite;

                                        output[1] = (byte)FileTransactionRequestType.FileWrite;

                                        output[2] = (byte)(_currentBlock & 0xff);
                                        output[3] = (byte)((_currentBlock >> 8) & 0xff);

                                        _dataBlocks[_currentBlock].Data.ToArray().CopyTo(output, 4);

                                        // Advancing here, before the response arrives, is what
                                        // lets SetResponse detect the last ACK by CurrentBlock
                                        // reaching the block count.
                                        _currentBlock++;
                                    }
                                    else
                                    {
                                        _status = FileTransactionStatus.End;
                                    }
                                }
                                break;
                        }
                    }
                    break;
                case FileTransactionType.Read:
                    throw new NotImplementedException();
                case FileTransactionType.Delete:
                    throw new NotImplementedException();
                case FileTransactionType.List:
                    throw new NotImplementedException();
            }

            return output;
        }

        /// <summary>
        /// Reads the response type from byte 0 and the status from byte 1. A shorter array throws,
        /// which the catch turns into Cancel before rethrowing.
        /// </summary>
        internal void SetResponse(byte[] data)
        {
            try
            {
                FileTransactionResponseType fileTransactionResponseType = (FileTransactionResponseType)data[0];

                _lastResponseStatus = (FileTransactionResponseStatus)data[1];

                // A non-ACK status records the stop time. The five listed statuses cancel the
                // transfer, while any other non-ACK value leaves the state as it was.
                if (_lastResponseStatus != FileTransactionResponseStatus.ACK)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("*** {0}, TRANSACTION STATUS = {1}, CURRENT BLOCK = {2}", _lastResponseStatus, _status, _currentBlock));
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
                            {
                                switch (_status)
                                {
                                    case FileTransactionStatus.Data:
                                        {
                                            // In Data, any response type other than FileWriteBlock
                                            // cancels the transfer. Because GetRequest has already
                                            // advanced CurrentBlock, the ACK for the last block
                                            // sees it equal to the block count and ends the
                                            // transfer; for 3 blocks, that happens when
                                            // CurrentBlock is 3.
                                            if (fileTransactionResponseType != FileTransactionResponseType.FileWriteBlock)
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
                                        }
                                        break;
                                    case FileTransactionStatus.Begin:
                                        {
                                            // Only a FileWriteResponse acknowledgement of the
                                            // header starts the data phase. With zero blocks, the
                                            // next GetRequest finds nothing to send and sets End.
                                            if (fileTransactionResponseType != FileTransactionResponseType.FileWriteResponse)
                                            {
                                                _stopTime = DateTime.UtcNow;
                                                _status = FileTransactionStatus.Cancel;
                                            }
                                            else
                                            {
                                                _status = FileTransactionStatus.Data;
                                            }
                                        }
                                        break;
                                }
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
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                _status = FileTransactionStatus.Cancel;
                throw;
            }
        }

        /// <summary>
        /// Requests still to send: the blocks not yet sent, plus one for the header while in Begin.
        /// Four blocks give 5 in Begin and 2 after two blocks are sent. Cancel gives 0, and read,
        /// delete and list throw unless the transfer is cancelled.
        /// </summary>
        internal int GetCommandsCount()
        {
            int result = 0;

            if (_status != FileTransactionStatus.Cancel)
            {
                switch (_transactionType)
                {
                    case FileTransactionType.Write:
                        result = _dataBlocks.Count - _currentBlock;
                        if (_status == FileTransactionStatus.Begin) result++;
                        break;
                    case FileTransactionType.Read:
                        throw new NotImplementedException();
                    case FileTransactionType.Delete:
                        throw new NotImplementedException();
                    case FileTransactionType.List:
                        throw new NotImplementedException();
                }
            }

            return result;
        }

        /// <summary>
        /// Only marks the state; it neither sets the stop time nor notifies anyone.
        /// </summary>
        public void Cancel()
        {
            _status = FileTransactionStatus.Cancel;
        }

        /// <summary>
        /// Forwards the outcome to WriteFirmwareAsyncEventArgs when one is set.
        /// </summary>
        public void Completed(Device sender, bool success)
        {
            if (WriteFirmwareAsyncEventArgs != null) WriteFirmwareAsyncEventArgs.Completed(sender, success);
        }
    }

    /// <summary>
    /// One chunk of the payload, filled by the FileTransaction constructor up to the block size for
    /// the system type.
    /// </summary>
    public class FileTransactionDataBlock
    {
        public List<byte> Data { get; } = new List<byte>();
        public int Attempt { get; set; } = 0;

        public FileTransactionDataBlock()
        {
        }
    }
}
