/*
 * Buffers log entries in a concurrent queue and drains them one per work callback, printing each
 * as a colored console line and/or appending it to a per-day, per-user file under the common
 * application data folder. Add drops debug, trace and communication entries unless their flag is
 * on, and always queues the other levels. After each file write, the current file is renamed to a
 * numbered part once it exceeds MaxFileSize, and the oldest .log files are deleted once their
 * total passes MaxFilesSize. Deletion by age runs at most once a minute, and OnFinish writes out
 * whatever is still queued. Errors inside the logger are logged back into the same queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using RALLARIO.SDK;

namespace RALLARIO.SDK
{
    public class LogFile : PersistentTask
    {
        /// <summary>
        /// Shared between any thread calling Add and the work callback that dequeues from it, hence
        /// the concurrent queue.
        /// </summary>
        private ConcurrentQueue<LogItem> _items = new ConcurrentQueue<LogItem>();

        /// <summary>
        /// Raised in OnWork after each dequeued item, even when its file write failed and it was
        /// queued again; the final drain in OnFinish does not raise it.
        /// </summary>
        public event LogItem.LogItemEventHandler LogItemProcessed;

        public bool Trace { get; set; } = false;
        public bool Debug { get; set; } = false;
        public bool Communication { get; set; } = false;
        public bool OutputToConsole { get; set; } = false;
        public bool OutputToFile { get; set; } = true;

        /// <summary>
        /// Set only by the ten-argument constructor; when it is non-empty it becomes the first part
        /// of the file name.
        /// </summary>
        public string InstanceName { get; } = string.Empty;
        public string ApplicationName { get; } = string.Empty;

        /// <summary>
        /// Starts one minute after construction, so the first age-based cleanup cannot run sooner
        /// than that.
        /// </summary>
        private DateTime _nextDeleteFileTime = DateTime.UtcNow.AddMinutes(DELETE_DELAY_MINUTES);
        private string _logDir = string.Empty;

        /// <summary>
        /// Age limit in whole days; zero or less turns age-based deletion off.
        /// </summary>
        public int DeleteFiles { get; set; } = 0;
        private const int DELETE_DELAY_MINUTES = 1;

        /// <summary>
        /// Sizes are compared with FileInfo.Length, so they are in bytes; zero turns the matching
        /// check off.
        /// </summary>
        public long MaxFileSize { get; set; } = 0;
        public long MaxFilesSize { get; set; } = 0;

        public int QueueCount { get { return _items.Count; } }

        /// <summary>
        /// Builds the three nested folders on first access, creating each one that is missing, and
        /// caches the result, so ApplicationName must already be set when this is first read.
        /// </summary>
        public string LogDir // instanzenweiter Standard
        {
            get
            {
                if (_logDir == String.Empty)
                {
                    string weldetor_commonapplicationdata_brasadex = BrasaDexCommonApplicationDataRoot();
                    if (!Directory.Exists(weldetor_commonapplicationdata_brasadex))
                        Directory.CreateDirectory(weldetor_commonapplicationdata_brasadex);

                    string weldetor_commonapplicationdata_brasadex_application = BrasaDexApplicationDataRoot(ApplicationName);
                    if (!Directory.Exists(weldetor_commonapplicationdata_brasadex_application))
                        Directory.CreateDirectory(weldetor_commonapplicationdata_brasadex_application);

                    string weldetor_commonapplicationdata_brasadex_application_log = BrasaDexApplicationLogRoot(ApplicationName);
                    if (!Directory.Exists(weldetor_commonapplicationdata_brasadex_application_log))
                        Directory.CreateDirectory(weldetor_commonapplicationdata_brasadex_application_log);

                    _logDir = weldetor_commonapplicationdata_brasadex_application_log;
                }

                return _logDir;
            }
        }

        /// <summary>
        /// Computed again on every access from the current UTC date, so writes move to a new file
        /// when the UTC day changes. For instance "inst" becomes "inst.YYYYMMDD.user.log", and a
        /// user name "A\B" turns into "A-B".
        /// </summary>
        public string LogFileName
        {
            get
            {
                string result = string.Empty;
                DateTime dt = DateTime.UtcNow;
                string user = System.Environment.UserName.Replace('\\', '-');

                if (InstanceName != String.Empty)
                    result = InstanceName + "." + dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + "." + user + ".log";
                else // Standard/Rückwärtskompatibilität
                    result = dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + "." + user + ".log";
                return result;
            }
        }

        public string LogFilePath
        {
            get
            {
                return Path.Combine(LogDir, LogFileName);
            }
        }

        /// <summary>
        /// Reading this evaluates LogDir, so building the string creates the log folders as a side
        /// effect.
        /// </summary>
        public string ConfigurationInfo
        {
            get
            {
                return string.Format
                   ("name = {0}, trace = {1}, debug = {2}, communication = {3}, console = {4}, file = {5}, delete files = {6}, directory = \"{7}\", file size = {8}, files size = {9}",
                   Name, Trace, Debug, Communication, OutputToConsole, OutputToFile, DeleteFiles, LogDir, MaxFileSize, MaxFilesSize);
            }
        }

        public LogFile(bool logTraceLevelEvents, bool logDebugLevelEvents, bool logCommunicationDetails, bool writeToConsole, bool writeToFile, int deleteFilesAfterDays, string applicationName, long maxFileSize, long maxFilesSize, string instanceName)
            : this(logTraceLevelEvents, logDebugLevelEvents, logCommunicationDetails, writeToConsole, writeToFile, deleteFilesAfterDays, applicationName, maxFileSize, maxFilesSize)
        {
            InstanceName = instanceName;
        }

        public LogFile(bool logTraceLevelEvents, bool logDebugLevelEvents, bool logCommunicationDetails, bool writeToConsole, bool writeToFile, int deleteFilesAfterDays, string applicationName, long maxFileSize, long maxFilesSize)
            : this(logTraceLevelEvents, logDebugLevelEvents, logCommunicationDetails, writeToConsole, writeToFile, deleteFilesAfterDays, applicationName)
        {
            MaxFileSize = maxFileSize;
            MaxFilesSize = maxFilesSize;
        }

        /// <summary>
        /// Assigns the settings before AddInformation, because ConfigurationInfo reads LogDir and
        /// that caches the folder of ApplicationName. The configuration line is queued and then
        /// Start is called; the catch passes any exception on unchanged.
        /// </summary>
        public LogFile(bool logTraceLevelEvents, bool logDebugLevelEvents, bool logCommunicationDetails, bool writeToConsole, bool writeToFile, int deleteFilesAfterDays, string applicationName)
            : base(null)
        {
            try
            {
                Name = "log_file";
                Trace = logTraceLevelEvents;
                Debug = logDebugLevelEvents;
                Communication = logCommunicationDetails;
                OutputToConsole = writeToConsole;
                OutputToFile = writeToFile;
                DeleteFiles = deleteFilesAfterDays;
                ApplicationName = applicationName;
                AddInformation(MethodInfo.GetCurrentMethod(), ConfigurationInfo);

                Start();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Defaults to no communication details, no console output, file output on, no age deletion
        /// and an empty application name, which maps to the "tf.logfile" folder.
        /// </summary>
        public LogFile(bool trace, bool debug)
            : this(trace, debug, false, false, true, 0, string.Empty)
        {

        }

        public LogFile()
            : this(false, false)
        {

        }

        /// <summary>
        /// Only this method fills the queue, and every Add* helper goes through it. A null item
        /// throws when its Level is read.
        /// </summary>
        public void Add(LogItem item)
        {
            try
            {
                switch (item.Level)
                {
                    case LogItem.EventLevel.Debug:
                        if (!Debug)
                            return;
                        _items.Enqueue(item);
                        break;
                    case LogItem.EventLevel.Trace:
                        if (!Trace)
                            return;
                        _items.Enqueue(item);
                        break;
                    case LogItem.EventLevel.CommunicationDetails:
                        if (!Communication)
                            return;
                        _items.Enqueue(item);
                        break;
                    // Information, Warning, Error, Exception and SystemFailure are queued whatever
                    // the flags are.
                    default:
                        _items.Enqueue(item);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        public void AddCommunicationDetails(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.CommunicationDetails, method, text));
            }
            catch
            {
                throw;
            }
        }

        public void AddSystemFailure(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.SystemFailure, method, text));
            }
            catch
            {
                throw;
            }
        }

        public void AddError(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Error, method, text));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The text is the exception type name, message and stack trace on separate lines; a null
        /// exception throws while the text is built.
        /// </summary>
        public void AddException(MethodBase method, Exception exception)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Exception, method, exception.GetType().Name + System.Environment.NewLine + exception.Message + System.Environment.NewLine + exception.StackTrace));
            }
            catch
            {
                throw;
            }
        }

        public void AddException(MethodBase method, string name, Exception exception)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Exception, method, name + " - " + exception.GetType().Name + System.Environment.NewLine + exception.Message + System.Environment.NewLine + exception.StackTrace));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike AddException, this text has no type name, only message and stack trace.
        /// </summary>
        public void AddSystemFailure(MethodBase method, Exception exception)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.SystemFailure, method, exception.Message + System.Environment.NewLine + exception.StackTrace));
            }
            catch
            {
                throw;
            }
        }

        public void AddInformation(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Information, method, text));
            }
            catch
            {
                throw;
            }
        }

        public void AddWarning(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Warning, method, text));
            }
            catch
            {
                throw;
            }
        }

        public void AddTrace(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Trace, method, text));
            }
            catch
            {
                throw;
            }
        }

        public void AddDebug(MethodBase method, string text)
        {
            try
            {
                Add(new LogItem(LogItem.EventLevel.Debug, method, text));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A failure in the base initialization is logged as an entry instead of being thrown to
        /// the caller.
        /// </summary>
        protected override void OnInit()
        {
            try
            {
                base.OnInit();
            }
            catch (Exception ex)
            {
                AddException(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Opens the file in append mode for each single item and closes it in finally, so no
        /// handle stays open between writes and CheckFileSize can rename the file. Returns false
        /// only if opening or writing failed; the size checks run even when file output is off.
        /// </summary>
        private bool WriteToFile(LogItem item)
        {
            bool result = true;
            try
            {
                if (OutputToFile)
                {
                    StreamWriter sw = null;
                    try
                    {
                        DateTime dt = DateTime.UtcNow;
                        string user = System.Environment.UserName.Replace('\\', '-');
                        sw = new StreamWriter(LogFilePath, true);
                        sw.WriteLine(item.ToString());
                    }
                    catch (Exception e)
                    {
                        result = false;
                        // Failure is only printed, not queued, so a broken file path does not add
                        // entries that would fail again.
                        Console.WriteLine(e.Message);
                    }
                    finally
                    {
                        if (sw != null)
                            sw.Close();
                    }
                }

                CheckFileSize();
                CheckFilesSize();
            }
            catch (Exception ex)
            {
                // Both checks catch their own errors, so this mostly logs unexpected failures;
                // result stays as set above.
                AddException(MethodInfo.GetCurrentMethod(), ex);
            }
            return result;
        }

        /// <summary>
        /// Picks a foreground color by level (red for errors, exceptions and system failures, gray
        /// for information and communication) and resets it afterwards so other console output
        /// keeps its color.
        /// </summary>
        private void WriteToConsole(LogItem item)
        {
            if (OutputToConsole)
            {
                switch (item.Level)
                {
                    case LogItem.EventLevel.SystemFailure:
                    case LogItem.EventLevel.Exception:
                    case LogItem.EventLevel.Error:
                        System.Console.ForegroundColor = ConsoleColor.Red;
                        break;
                    case LogItem.EventLevel.Debug:
                        System.Console.ForegroundColor = ConsoleColor.Green;
                        break;
                    case LogItem.EventLevel.Trace:
                        System.Console.ForegroundColor = ConsoleColor.Cyan;
                        break;
                    case LogItem.EventLevel.Warning:
                        System.Console.ForegroundColor = ConsoleColor.Yellow;
                        break;
                    default:
                        System.Console.ForegroundColor = ConsoleColor.Gray;
                        break;
                }
                System.Console.WriteLine(item.ToConsoleString());
                System.Console.ResetColor();
            }
        }
        
        /// <summary>
        /// Handles at most one queued item per call and returns false after handling one, true when
        /// the queue was empty or something failed.
        /// </summary>
        protected override bool OnWork()
        {
            base.OnWork();

            /// Ald dateien werden nur alle Minute dieser Routine (TryDequeue) geloescht.
            /// Gilt vor allem beim Applaufzeichner (Kommt Output im Sekundenzeit, wird somit nicht jede Sekunde 
            /// eine neue Datei geloescht. Ausserdem asnchron, also keine Verzögerung des Programms.

            if(_nextDeleteFileTime < DateTime.UtcNow)
            {
                _nextDeleteFileTime = DateTime.UtcNow.AddMinutes(DELETE_DELAY_MINUTES);
                if (DeleteFiles > 0) // delete old log files
                {
                    try
                    {
                        // Takes every file in the log folder, not only .log files. Days counts
                        // whole days, so with DeleteFiles = 7 a file written 7 days 23 hours ago
                        // has Days 7, is kept, and is deleted once 8 full days have passed.
                        string[] files = Directory.GetFiles(LogDir);
                        foreach (string f in files)
                        {
                            if (DateTime.UtcNow.Subtract(File.GetLastWriteTimeUtc(f)).Days > DeleteFiles)
                            {
                                File.Delete(f);
                                // The notice is only queued here and gets written in a later call.
                                AddInformation(MethodInfo.GetCurrentMethod(), "Log file \"" + f + "\" deleted.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AddException(MethodInfo.GetCurrentMethod(), ex);
                    }
                }
            }

            try
            {
                LogItem item;

                if (_items.TryDequeue(out item))
                {
                    WriteToConsole(item);

                    // A failed item goes back to the end of the queue, so it is written out of
                    // order and is printed to the console again on the retry. Once 1000 or more
                    // items are waiting it is dropped.
                    if(!WriteToFile(item))
                    {
                        if (_items.Count < 1000)
                        {
                            _items.Enqueue(item);
                        }
                    }

                    LogItemProcessed?.Invoke(this, item);

                    return false;
                }

                return true;
            }
            catch
            {
                // Any failure is swallowed and the call reports the same result as an empty queue.
                return true;
            }
        }

        /// <summary>
        /// Queues a closing entry with the task name, runs the base finish, then writes every
        /// remaining item in a loop. Failed writes are not retried here and the event is not
        /// raised.
        /// </summary>
        protected override void OnFinish()
        {
            try
            {
                AddInformation(MethodInfo.GetCurrentMethod(), Name);

                base.OnFinish();

                LogItem item;
                while (true)
                {
                    if (!_items.TryDequeue(out item))
                        break;

                    WriteToConsole(item);
                    WriteToFile(item);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the machine-wide application data folder with "brasadex" appended.
        /// </summary>
        public static string BrasaDexCommonApplicationDataRoot()
        {
            string commonroot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            return commonroot + Path.DirectorySeparatorChar.ToString() + "brasadex";
        }

        /// <summary>
        /// Renames the current file to the next free numbered part when it grows too large. The
        /// second-to-last dot-separated part of each matching name is read as a number. Example:
        /// with "inst.YYYYMMDD.user.1.log" and "….2.log" present, highest_count becomes 2 and then
        /// 3, and an oversized current file is moved to "inst.YYYYMMDD.user.3.log".
        /// </summary>
        private void  CheckFileSize()
        {
 	        try
	        {
		        if ( MaxFileSize > 0 )
		        {
			        string  inilogfile  = LogFilePath;
			        System.IO.FileInfo fi = new System.IO.FileInfo(inilogfile);
			        string  logfile     = System.IO.Path.GetFileNameWithoutExtension(fi.Name);
            
			        DirectoryInfo di     = new DirectoryInfo(LogDir);
			        
			        // Names whose second-to-last part is not a number are skipped, so with no
			        // numbered parts yet the first rename uses 1.
			        List<FileInfo>z = new List<FileInfo>(di.GetFiles(logfile + ".*.log").
				        OrderByDescending(x => x.LastWriteTimeUtc)
				        );
			        int highest_count = 0;
			        foreach(FileInfo fipart in z)
			        {
                        string[] array = fipart.Name.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				        int current_count = -1;
				        
                        if (array.Length > 1)
				        {
					        if (Int32.TryParse(array[array.Length-2],out current_count))
					        {
						        if (current_count > highest_count)
							        highest_count = current_count;
					        }
				        }
			        }
			        highest_count++;
			        // After the rename there is no current file, and the next append in
			        // WriteToFile creates a new, empty one.
			        if (fi.Exists && fi.Length > MaxFileSize)
			        {
				        string  outlogfile = Path.Combine(LogDir,string.Format("{0}.{1}.log", logfile, highest_count));

				        System.IO.File.Move (inilogfile, outlogfile);
				        AddInformation(MethodInfo.GetCurrentMethod(), "File \"" + inilogfile + "\" moved to \"" + outlogfile + "\".");
			        }
		        }
	        }
	        catch (Exception ex)
	        {
                AddException(MethodInfo.GetCurrentMethod(), ex);
	        }
        }

        /// <summary>
        /// Goes newest first and keeps files until their running total reaches MaxFilesSize, then
        /// deletes all the older ones. Example: cap 100 and sizes 60, 50, 30: after 60 the total is
        /// below the cap, after 50 it is 110, so only the 30-byte file is deleted; the kept set can
        /// exceed the cap by most of one file.
        /// </summary>
        private void CheckFilesSize()
        {
            try
            {
                if (MaxFilesSize > 0)
                {
                    // check the size of all files too
                    DirectoryInfo di = new DirectoryInfo(LogDir);

                    // Counts every .log file in the folder, covering all instances and numbered
                    // parts, not only the current day.
                    List<FileInfo> z = new List<FileInfo>(di.GetFiles("*.log").
                        OrderByDescending(x => x.LastWriteTimeUtc)
                        );
                    long totalsize = 0;
                    while (totalsize < MaxFilesSize && z.Count > 0)
                    {
                        totalsize += z[0].Length;
                        z.RemoveAt(0);
                    }

                    while (z.Count > 0)
                    {
                        File.Delete(z[0].FullName);
                        AddInformation(MethodInfo.GetCurrentMethod(), "File \"" + z[0].FullName + "\" deleted.");
                        z.RemoveAt(0);
                    }
                }
            }
            catch (Exception ex)
            {
                AddException(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// A null or empty name maps to "tf.logfile", so unnamed loggers share one folder.
        /// </summary>
        public static string BrasaDexApplicationDataRoot(string applicationName)
        {
            if (String.IsNullOrEmpty(applicationName))
            {
                return BrasaDexCommonApplicationDataRoot() + Path.DirectorySeparatorChar.ToString() + "tf.logfile";
            }
            else
            {
                return BrasaDexCommonApplicationDataRoot() + Path.DirectorySeparatorChar.ToString() + applicationName;
            }
        }

        /// <summary>
        /// Each application's logs go into a "log" subfolder of its data folder.
        /// </summary>
        public static string BrasaDexApplicationLogRoot(string applicationName)
        {
            return BrasaDexApplicationDataRoot(applicationName) + Path.DirectorySeparatorChar.ToString() + "log";
        }
    }
}
