/*
 * Plays a media file through the Windows MCI command-string interface in winmm.dll. Each instance
 * builds one alias at construction and reuses it for every open, play, status and close command,
 * so one instance holds at most one open file. Open must come before Play, and IsPlaying reads
 * back the device's mode string.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;

namespace RALLARIO.Winform.Sound
{
    public class Player
    {
        private string _pCommand = String.Empty;
        /// <summary>
        /// Shared by all instances; its eight-digit hex form ends each alias, so 26 becomes
        /// 0000001A.
        /// </summary>
        private static UInt32 _counter = 0;
        private string _alias = String.Empty;
        private string _mediaFileName = String.Empty;
        public  string MediaFileName
        {
            get { return _mediaFileName; }
        }
        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        static extern Int32 mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);
        private StringBuilder _returnData = default(StringBuilder);

        private Int64 error = 0;
        private Boolean _isOpen = false;

        public Player()
        {
            _alias = "TFSND_" + new Guid().ToString() + "_" + _counter.ToString("X8");
            _counter++;
            // Wraps to zero, so MaxValue itself never ends an alias.
            if (_counter == UInt32.MaxValue) _counter = 0;
        }


        public Int64 Open(String fileName)
        {
            try
            {
                // Closes any file already held under this alias so the alias is free before it is
                // reused.
                Close();
                _mediaFileName = fileName;
                _returnData = new StringBuilder();
                _pCommand = String.Format("open \"{0}\" type mpegvideo alias {1}", _mediaFileName, _alias);
                // Returns the MCI error code, where zero means success.
                Int64 m_ReturnCode = mciSendString(_pCommand, default(StringBuilder), 0, IntPtr.Zero);
                _isOpen = true;
                return m_ReturnCode;
            }
            catch
            {
                throw;
            }
        }


        public long Play(bool repeat)
        {
            if (_isOpen)
            {
                try
                {
                    // REPEAT makes the device restart from the beginning each time it reaches the
                    // end.
                    _pCommand = String.Format("play {0}", _alias) + (repeat ? " REPEAT" : String.Empty);
                    Int64 m_ReturnCode = mciSendString(_pCommand, default(StringBuilder), 0, IntPtr.Zero);
                    return m_ReturnCode;
                }
                catch
                {
                    throw;
                }
            }
            else
                throw new Exception("Player is closed.");
        }

        public void Close()
        {
            if (_isOpen)
            {
                try
                {
                    _pCommand = String.Format("close {0}", _alias);
                    Int64 m_ReturnCode = mciSendString(_pCommand, default(StringBuilder), 0, IntPtr.Zero);
                    // Cleared only after the close command is sent, so if the call throws, the
                    // flag stays set.
                    _isOpen = false;
                }
                catch
                {
                    throw;
                }
            }
        }

        public bool IsPlaying()
        {
            if (_isOpen)
            {
                _pCommand = String.Format("status {0} mode", _alias);
                error = mciSendString(_pCommand, _returnData, 128, IntPtr.Zero);
                // Open creates _returnData and is the only place that sets _isOpen. A reply counts
                // as playing only if it has exactly seven characters and matches "playing", so
                // "paused" or "stopped" return false.
                if ((_returnData.Length == 7) && ((_returnData.ToString()).Substring(0, 7).ToLower() == "playing"))
                    return true;
                return false;
            }
            return false;
        }
    }
}
