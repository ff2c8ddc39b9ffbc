using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;
using CSScriptLib;


namespace RALLARIO.SDK
{
    /// <summary>
    /// One test step. TxData is sent to a device, and the bytes that come back are run through a
    /// compiled Expression and checked against Minimum..Maximum. A test can be stored as XML or as
    /// one CSV line (ToString/TryParse).
    /// </summary>
    public class Test : XmlLoadSave,
        ICommunicationCompleted
    {
        /// <summary>
        /// The status of the test.
        /// </summary>
        public enum Statuses
        {
            /// <summary>
            /// The test is not completed.
            /// </summary>
            Unknown,
            /// <summary>
            /// The test has completed without errors, and the result is within the minimum and maximum range.
            /// </summary>
            Passed,
            /// <summary>
            /// The test has completed without errors, and the result is outside the minimum and maximum range.
            /// </summary>
            Failed,
            /// <summary>
            /// An error has occurred, such as the expression is not valid.
            /// </summary>
            Error,
            /// <summary>
            /// A communication error has occurred, such as the timeout.
            /// </summary>
            CommunicationError
        }


        #region Fields

        /// <summary>
        /// Splitting on the quote-comma-quote sequence keeps commas inside a quoted field. The
        /// outer quotes of the first and last field are left behind and must be trimmed separately.
        /// </summary>
        private static string[] _delimiter = new string[] { "\",\"" };

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public Test()
        { }

        /// <summary>
        /// Creates an instance of this class using the specified parameters.
        /// </summary>
        /// <param name="description">
        /// A description of the test.
        /// </param>
        /// <param name="expression">
        /// The expression that is used to evaluate the received data.
        /// </param>
        /// <param name="minimum">
        /// The minimum value.
        /// </param>
        /// <param name="maximum">
        /// The maximum value.
        /// </param>
        /// <param name="txData">
        /// The data, as a byte array, that will be transmitted to the device.
        /// </param>
        public Test(string description, string expression, float minimum, float maximum, byte[] txData, int delayAfter)
            : this()
        {
            Description = description;
            Expression = expression;
            Minimum = minimum;
            Maximum = maximum;
            TxData = txData;
            DelayAfter = delayAfter;
        }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// Returns a CSV encoded string.
        /// </summary>
        public override string ToString()
        {
            // The column order here (description, tx hex, expression, min, max, delay) must match
            // the order TryParse reads.
            return string.Format("\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\""
                , _description.Replace("\"", "\"\"") // Escape " with ""
                , TxBytesString
                , Expression
                , Minimum.ToString(CultureInfo.InvariantCulture)
                , Maximum.ToString(CultureInfo.InvariantCulture)
                , DelayAfter.ToString());
        }

        /// <summary>
        /// Parses one line written by ToString. The out value is always a new Test, even when false
        /// is returned.
        /// </summary>
        public static bool TryParse(string value, out Test test)
        {
            test = new Test();

            try
            {
                string[] columns = value.Split(_delimiter, StringSplitOptions.None);

                // Five columns are required. DelayAfter in the sixth is optional, so older
                // five-column lines still parse with a delay of 0.
                if (columns.Length >= 5)
                {
                    // Only the split-off first and last fields still carry their outer quote.
                    columns[0] = columns[0].Substring(1, columns[0].Length - 1); // Remove first "
                    columns[columns.Length - 1] = columns[columns.Length - 1].Substring(0, columns[columns.Length - 1].Length - 1); // Remove last "

                    for (int i = 0; i < columns.Length; i++)
                        columns[i] = columns[i].Replace("\"\"", "\""); // Unescape "" to "

                    test.Description = columns[0];
                    // A bad hex column does not make parsing fail. The setter catches the error
                    // and leaves Status as Error, so true is still returned.
                    test.TxBytesString = columns[1];
                    // Setting Expression compiles it. A compile error throws here, is caught below
                    // and gives false.
                    test.Expression = columns[2];
                    test.Minimum = float.Parse(columns[3], CultureInfo.InvariantCulture);
                    test.Maximum = float.Parse(columns[4], CultureInfo.InvariantCulture);

                    if (columns.Length >= 6)
                        test.DelayAfter = int.Parse(columns[5]);

                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Methods (Private)

        /// <summary>
        /// Evaluates the compiled expression against the transmitted and received data.
        /// </summary>
        private void Evaluate()
        {
            try
            {
                // The expression becomes the whole method body, so it must be full statements that
                // return a float, for example "return Rx[0] * 0.1f;". Tx and Rx are the parameter
                // names it sees.
                Result = ((dynamic)Script).Evaluate(TxData, RxData);

                // Both bounds are inclusive, so with Minimum 2 and Maximum 5 a result of 5 passes.
                // A NaN result fails both comparisons and counts as Failed.
                if (Minimum <= Result && Result <= Maximum)
                    Status = Statuses.Passed;
                else
                    Status = Statuses.Failed;
            }
            catch (Exception ex)
            {
                Status = Statuses.Error;
                ErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
                Result = null;
            }
        }

        /// <summary>
        /// Returns a list of bytes from the specified text containing hexadecimal values.
        /// </summary>
        /// <param name="text">
        /// The text containing the hexadecimal values.
        /// </param>
        public static List<byte> GetBytes(string text)
        {
            try
            {
                // Empty entries are dropped, so "" gives an empty list and "0A--0B-" gives two
                // bytes. A value above FF or a non-hex entry throws.
                string[] hexvalues = text.Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                List<byte> bytes = new List<byte>();
                for (int i = 0; i < hexvalues.Length; i++)
                {
                    bytes.Add(Convert.ToByte(hexvalues[i], 16));
                }
                return bytes;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Properties (Public)
        /// <summary>
        /// The actual data bytes received from the device.
        /// </summary>
        public byte[] RxData
        {
            get
            {
                return _rxData;
            }
            set
            {
                try
                {
                    _rxData = value;

                    // Null means "no response yet": the status goes back to Unknown. Reset and an
                    // empty RxBytesString both rely on this.
                    if (value == null)
                    {
                        Status = Statuses.Unknown;
                        ErrorMessage = string.Empty;
                    }
                    else
                    {
                        // Without an expression there is no compiled script to call, so this
                        // becomes an error instead of calling Evaluate.
                        if (string.IsNullOrEmpty(Expression))
                        {
                            Status = Statuses.Error;
                            ErrorMessage = "Expression is empty.";
                        }
                        else
                        {
                            ErrorMessage = string.Empty;
                            Evaluate();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Status = Statuses.Error;
                    Result = null;
                    ErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
                }
            }
        }

        public string TxBytesString
        {
            get
            {
                // BitConverter writes the same "0A-00-F5" form that GetBytes reads, so the value
                // round-trips through the CSV line.
                return TxData == null ? string.Empty : BitConverter.ToString(TxData);
            }
            set
            {
                if (value != null)
                {
                    try
                    {
                        // Hex string format is 0A-00-F5-AF
                        TxData = GetBytes(value).ToArray();
                        // New transmit data invalidates any earlier pass or fail status.
                        Status = Statuses.Unknown;
                        ErrorMessage = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        Status = Statuses.Error;
                        ErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
                    }
                }
                else
                {
                    // Null is stored as an empty array rather than null, so the getter and
                    // ToString keep working.
                    TxData = new byte[0];
                    Status = Statuses.Error;
                    ErrorMessage = "TxData is null.";
                }
            }
        }

        public string RxBytesString
        {
            get
            {
                return _rxData == null ? string.Empty : BitConverter.ToString(_rxData);
            }
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                        RxData = null;
                    else
                        RxData = GetBytes(value).ToArray(); // Hex string format is 0A-00-F5-AF
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A description of the test.
        /// </summary>
        [XmlSerializable]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Gets or sets the expression that is used to evaluate the received data.
        /// </summary>
        /// <remarks>
        /// If there is an error compiling the expression, an exception will be thrown.
        /// </remarks>
        [XmlSerializable]
        public string Expression
        {
            get
            {
                return _expression;
            }
            set
            {
                // The expression is compiled on every assignment, including from the constructor
                // and TryParse. The time taken is written to the console.
                DateTime start = DateTime.UtcNow;
                try
                {
                    _expression = value;

                    if (string.IsNullOrEmpty(_expression))
                        Script = null;
                    else
                    {
                        Script = CSScript.Evaluator.LoadCode(
                            "using System;\r\n" +
                            "public class Script\r\n" +
                            "{\r\n" +
                            "    public float Evaluate(byte[] Tx, byte[] Rx)\r\n" +
                            "    {\r\n" +
                            "        " + _expression + "\r\n" +
                            "    }\r\n" +
                            "}");
                    }
                }
                catch
                {
                    throw;
                }
                DateTime end = DateTime.UtcNow;

                System.Console.WriteLine(string.Format("Compile time = {0}ms", (end - start).TotalMilliseconds));
            }
        }

        /// <summary>
        /// Gets the result of the expression.
        /// </summary>
        public float? Result
        {
            get;
            private set;
        } = null;
        #endregion

        #region Properties (Private)

        /// <summary>
        /// The data, as a byte array, that will be transmitted to the device.
        /// </summary>
        [XmlSerializable]
        public byte[] TxData { get; set; } = null;
        private byte[] _rxData = null;
        private string _description = string.Empty;
        private object Script { get; set; } = null;
        private string _expression = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;

        #endregion

        #region ICommunicationCompleted
        /// <summary>
        /// Occurs when the communication has finished.
        /// </summary>
        public event ICommunicationCompletedEventHandler CommunicationCompleted;
        /// <summary>
        /// Sets the response to a request.
        /// </summary>
        /// <param name="device">
        /// The SDK device that is calling this method.
        /// </param>
        /// <param name="data">
        /// The data parameter supplied in the ApsDevice.RequestCompleted method.
        /// </param>
        /// <param name="result">
        /// The result parameter supplied in the ApsDevice.RequestCompleted method.
        /// </param>
        public void SetResponse(ApsDevice device, CommandData data, RequestResult result)
        {
            // Set before the response is handled, so the milliseconds in the message measure only
            // the work done in this method.
            Finished = DateTime.UtcNow;
            try
            {
                RequestResult = result;
                // Only a successful Test command is evaluated. Any other command throws, which
                // lands in the catch below, and then the event is not raised.
                if (data != null && RequestResult == RequestResult.Success)
                {
                    switch (data.Command)
                    {
                        case Command.Test:
                            RxData = data.Data.ToArray();
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
                else
                {
                    Status = Statuses.CommunicationError;
                    ErrorMessage = result.ToString();
                }

                // Puts the description and finish time first. For example: "Probe - finished at
                // 14:05:09,032Z (0.4ms) ". An existing error message goes on its own line after
                // that.
                ErrorMessage = ErrorMessage == string.Empty ? string.Format("{0} - finished at {1}Z ({2}ms) {3}", Description, Finished.Value.ToString("HH:mm:ss,fff"), (DateTime.UtcNow - Finished.Value).TotalMilliseconds, ErrorMessage) : string.Format("{0} - finished at {1}Z ({2}ms){3}{4}", Description, Finished.Value.ToString("HH:mm:ss,fff"), (DateTime.UtcNow - Finished.Value).TotalMilliseconds, Environment.NewLine, ErrorMessage);

                // The handler receives the device as the sender and this test as the argument.
                CommunicationCompleted?.Invoke(device, this);
            }
            catch (Exception ex)
            {
                Status = Statuses.Error;
                ErrorMessage = ex.Message + Environment.NewLine + ex.StackTrace;
            }
        }
        /// <summary>
        /// Resets the test.
        /// </summary>
        public void Reset()
        {
            Finished = null;
            // Goes through the RxData setter, so Status returns to Unknown and ErrorMessage is
            // cleared.
            RxData = null;
        }

        public Statuses Status { get; private set; } = Statuses.Unknown;

        [XmlSerializable]
        public int DelayAfter { get; set; } = 0;

        public DateTime? Finished = null;

        /// <summary>
        /// Gets or sets the minimum value of the test result.
        /// </summary>
        [XmlSerializable]
        public float Minimum { get; set; } = 0;

        /// <summary>
        /// Gets or sets the maximum value of the test result.
        /// </summary>
        [XmlSerializable]
        public float Maximum { get; set; } = 0;

        /// <summary>
        /// Hidden from property grids.
        /// </summary>
        [Browsable(false)]
        public RequestResult RequestResult { get; private set; } = RequestResult.Unknown;

        public object Tag { get; set; } = null;


        #endregion
    }



}
