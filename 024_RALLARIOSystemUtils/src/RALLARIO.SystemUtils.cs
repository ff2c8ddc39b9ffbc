/*
 * Copies a file on a background thread and reports the result through callbacks, and runs an
 * external program while collecting its standard output. Copy builds a FileCopyThread that holds
 * the paths and handlers, then starts its thread. That thread calls File.Copy and invokes either
 * the finished handler or the failed handler, never both. Process.Do starts the program with its
 * output redirected and blocks until the program exits, then returns the exit code. While it runs,
 * each non-empty output line is appended to a shared StringBuilder and raised through
 * OutputDataReceive.
 */
using System.Diagnostics;
using System;
using System.IO;
using System.Threading;
using System.Text;


namespace RALLARIO.SystemUtils
{
    public class FileCopyThread
    {
        private EventHandler _copyFinished;

        private ExceptionEventHandler _copyFailed;

        private string _sourceFileName = string.Empty;

        private string _destinationFileName = string.Empty;

        private Thread _copyThread;

        /// <summary>
        /// Private, so instances come only from Copy; the thread is created here but not started.
        /// </summary>
        private FileCopyThread(string sourceFileName, string targetFileName, EventHandler copyFinished, ExceptionEventHandler copyFailed)
        {
            _sourceFileName = sourceFileName;
            _destinationFileName = targetFileName;
            _copyFinished = copyFinished;
            _copyFailed = copyFailed;
            _copyThread = new Thread(CopyFile);
        }

        private void CopyFile()
        {
            Exception ex = null;
            try
            {
                // Overwrite is true, so an existing destination file is replaced instead of
                // causing an error.
                System.IO.File.Copy(_sourceFileName, _destinationFileName, true);
            }
            catch (Exception e)
            {
                ex = e;
            }
            // Handlers run outside the try, so an exception thrown by the finished handler is not
            // reported as a copy failure; it escapes on the worker thread.
            if (ex == null)
            {
                if (_copyFinished != null)
                {
                    _copyFinished(this, EventArgs.Empty);
                }

                return;
            }

            // With no failed handler, a copy error is silently dropped.
            if (_copyFailed != null)
            {
                _copyFailed(this, ex);
            }
        }

        public static void Copy(string sourcePath, string destinationPath, EventHandler copyFinished, ExceptionEventHandler copyFailed)
        {
            FileCopyThread fct = new FileCopyThread(sourcePath, destinationPath, copyFinished, copyFailed);
            // Returns as soon as the thread starts; completion is known only through the handlers,
            // which run on that thread.
            fct._copyThread.Start();
        }
    }

    public delegate void ExceptionEventHandler(object sender, Exception ex);

    public class Process
    {
        #region Event delegates

        /// <summary>Delegate handler for streaming output from the console.</summary>
        public delegate void OutputDataReceiveHandler(object sender, DataReceivedEventArgs data);

        #endregion 

        #region Object properties

        public string Output
        {
            get
            {
                // Lines are joined without separators, so output lines "a" then "b" read as "ab".
                return sbOutput.ToString();
            }
        }

        #endregion 

        #region defined event

        /// <summary>
        /// Takes the standard output from the cmd as a string.
        /// </summary>
        public event OutputDataReceiveHandler OutputDataReceive;

        #endregion

        #region variables declarations

        /// <summary>StringBuilder to capture the process's output.</summary>
        public StringBuilder sbOutput = new StringBuilder();

        #endregion

        #region Execution method

        /// <summary>A function to execute a process</summary>
        public int Do(string filename, string arguments, string workingDirectory)
        {
            return Do(filename, arguments, workingDirectory, false);
        }

        /// <summary>A function to execute a process</summary>
        public int Do(string filename, string arguments, string workingDirectory, bool showProcessWindow)
        {
            try
            {
                var pCmd = new System.Diagnostics.Process();

                pCmd.StartInfo.FileName = filename;
                pCmd.StartInfo.Arguments = arguments;
                pCmd.StartInfo.RedirectStandardOutput = false;
                pCmd.StartInfo.WorkingDirectory = workingDirectory;

                pCmd.StartInfo.UseShellExecute = false;
                pCmd.StartInfo.CreateNoWindow = true;
                pCmd.StartInfo.WindowStyle = showProcessWindow ? System.Diagnostics.ProcessWindowStyle.Normal : System.Diagnostics.ProcessWindowStyle.Hidden;
                // This overrides the earlier false; redirection works only because UseShellExecute
                // is false.
                pCmd.StartInfo.RedirectStandardOutput = true;
                pCmd.OutputDataReceived += pCmd_OutputDataReceived;

                pCmd.Start();
                // Must follow Start; lines then arrive asynchronously in pCmd_OutputDataReceived.
                pCmd.BeginOutputReadLine();
                pCmd.WaitForExit();
                int exitCode = pCmd.ExitCode;
                // The exit code is read first because it cannot be queried after Dispose releases
                // the process.
                pCmd.Dispose();
                return exitCode;
            }
            catch 
            {
                throw;
            }
        }

        private void pCmd_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null Data marks end of stream, and empty lines are skipped too, so blank lines never
            // reach sbOutput or subscribers.
            if (!string.IsNullOrEmpty(e.Data))
            {
                // sbOutput is never cleared, so repeated Do calls on one instance accumulate
                // output.
                this.sbOutput.Append(e.Data);
                if (OutputDataReceive != null)
                {
                    OutputDataReceive(this, e);
                }
            }
        }

        #endregion
    }
}
