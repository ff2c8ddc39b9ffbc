/*
 * Reads a SQL script from a plain or zipped file, splits it into batches at go separators, and
 * runs the batches one at a time over a single SqlConnection. The calls are meant to come in this
 * order: LoadScript fills Script, OpenConnection creates the connection that ExecSubscript uses,
 * ExecSubscript runs once for each index of Script, and CloseConnection comes last. All state
 * lives in instance fields, so one loader handles one file and one connection at a time.
 */
using System;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using VallaFen.Core;
using System.Collections.Specialized;
using System.Data;

using ICSharpCode.SharpZipLib.Zip;


namespace VallaFen.Database
{
    public class ScriptLoader
    {
        /// <summary>
        /// Install has the same value as ZippedText, so switches and comparisons can't tell the two
        /// apart, and an Install file is read as a zip archive.
        /// </summary>
        public enum ScriptFileTypes
        {
            RawText,
            ZippedText,
            Install = ZippedText
        }


    
        private string _connectionString = string.Empty;

        private string _fileName = null;
        private ScriptFileTypes _scriptFileType = ScriptFileTypes.RawText;
        /// <summary>
        /// Set only by OpenConnection. ExecSubscript runs its commands on this connection, so
        /// calling ExecSubscript before OpenConnection gives them no open connection.
        /// </summary>
        private SqlConnection _sqlConnection = null;
        /// <summary>
        /// Null until LoadScript runs. After that it holds one entry per batch, indexed from 0, as
        /// ExecSubscript expects.
        /// </summary>
        private StringCollection _script = null;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public ScriptFileTypes ScriptFileType
        {
            get { return _scriptFileType; }
            set { _scriptFileType = value; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public StringCollection Script { get { return _script; } }

        public ScriptLoader() { }

        public ScriptLoader(string fileName, ScriptFileTypes scriptFileType, string connectionString)
        {
            _fileName = fileName;
            _scriptFileType = scriptFileType;
            _connectionString = connectionString;
        }


        /// <summary>
        /// Splits only on a go that has a space, tab or line break on each side, so go inside words
        /// like goal stays intact. Example: "a\r\ngo\r\nb" plus the added break gives "a" and
        /// "b\r\n". A matched separator uses up its trailing space, so "a go go b" gives "a" and
        /// "go b".
        /// </summary>
        public static StringCollection SplitToSubscripts(string script)
        {
            try
            {
                StringCollection c = new StringCollection();
                string[] delimiter = new string[9] {" go ", " go\r\n", "\r\ngo ", "\r\ngo\r\n", "\tgo ", " go\t", "\tgo\t", "\r\ngo\t", "\tgo\r\n"};
          
                foreach(string d in delimiter)
                {
                    script = script.ReplaceEx(d, d);
                }

     

                // Drops the empty pieces left by a separator at either end or by two adjacent
                // separators. The added line break lets a last go with none after it still match.
                string[] s = (script + "\r\n").Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < s.Length; i++)
                {
                        c.Add(s[i]);
                }

                return c;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the whole text and stores the split batches in Script. A missing file raises
        /// FileNotFoundException without the file name in it. A type value outside the enum leaves
        /// the text empty, and the split then still yields one batch of only "\r\n".
        /// </summary>
        public string LoadScript()
        {
            string script = string.Empty;

            if (!File.Exists(_fileName))
            {
                throw new FileNotFoundException();
            }

            switch (_scriptFileType)
            {
                case ScriptFileTypes.RawText:
                    {
                        // File.ReadAllText detects a byte order mark and otherwise reads the file
                        // as UTF-8.
                        script = File.ReadAllText(_fileName) + "\r\n";
                        break;
                    }

                case ScriptFileTypes.ZippedText:
                    {
                        script = LoadZippedScript();
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            _script = SplitToSubscripts(script);

            return script;
        }
        

        /// <summary>
        /// Appends the data of every archive entry, in archive order, to one memory stream. It
        /// reads 2048 bytes at a time until Read returns 0 for that entry. Nothing is put between
        /// entries, so their texts are joined directly.
        /// </summary>
        private string LoadZippedScript()
        {
            try
            {
                string s = string.Empty;

                ZipInputStream zipFile = new ZipInputStream(File.OpenRead(_fileName));
                MemoryStream scriptStream = new MemoryStream();

                ZipEntry theEntry = null;

                while ((theEntry = zipFile.GetNextEntry()) != null)
                {
                    int size = 2048;
                    byte[] data = new byte[2048];

                    while (true)
                    {
                        size = zipFile.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            scriptStream.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                zipFile.Close();

                // hmota streamu informuje, jakym encodingem byl soubor ulozen.
                // standardni streamy na to nemaji taktiku
                byte[] preambleData = System.Text.Encoding.UTF8.GetPreamble();
                // GetBuffer returns the stream's whole internal array, whose length is its
                // capacity, not the count of bytes written. The unused tail is zeros; for instance
                // 5000 bytes in an 8192-byte array leave 3192 zeros, which the TrimEnd below
                // removes.
                byte[] buffer = scriptStream.GetBuffer();

                bool bUnicode = true;
                // The UTF-8 byte order mark is skipped only when the buffer starts with it.
                // Otherwise all bytes are still decoded as UTF-8.
                if (buffer.Length > preambleData.Length)
                {
                    for (int i = 0; i < preambleData.Length; i++)
                    {
                        if (preambleData[i] != buffer[i])
                        {
                            bUnicode = false;
                            break;
                        }
                    }
                }
                else
                    bUnicode = false;

                if (bUnicode)
                {
                    s = System.Text.Encoding.UTF8.GetString(buffer, preambleData.Length, buffer.Length - preambleData.Length);
                }
                else
                    s = System.Text.Encoding.UTF8.GetString(buffer);

                // Besides the zero padding, this also removes any NUL characters at the end of the
                // archive data itself.
                s = s.TrimEnd(new char[] { (char)0 });
                s += "\r\n";

                return s;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Creates and opens a new connection on every call. If opening fails, SqlConnection.Open
        /// throws to the caller.
        /// </summary>
        public void OpenConnection()
        {
            _sqlConnection = new SqlConnection(_connectionString);
            _sqlConnection.Open();
        }

        /// <summary>
        /// Does nothing if OpenConnection was never called.
        /// </summary>
        public void CloseConnection()
        {
            if (_sqlConnection != null)
            {
                _sqlConnection.Close();
            }
        }
       

        /// <summary>
        /// Runs one batch with CommandTimeout 0, which waits without limit. Any failure is thrown
        /// again as a plain Exception whose message lists the file name, batch index, original
        /// message and batch text. The original exception is not attached as the inner exception.
        /// </summary>
        public void ExecSubscript(int index)
        {
            try
            {
                string subscript = _script[index];

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = _sqlConnection;
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = subscript;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                string description = string.Format("File name: {0}\r\nSubscript number: {1}\r\nErrorMessage: {2}\r\nSubscript text:\r\n{3}\r\n", _fileName, index.ToString(), ex.Message, _script[index]);
                throw new Exception(description);
            }
        }
    }
}
