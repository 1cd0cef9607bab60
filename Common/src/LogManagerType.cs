/*
 * Writes log entries by category to a text file, either as CSV rows with time, category and thread
 * ID or as raw text. The constructor checks the path, creates the directory, sets which categories
 * are enabled and opens the writer, trying numbered file names when the first name cannot be
 * created. The static Log helpers accept a null manager and pass entries to the private Log. Log
 * drops disabled categories, buffers entries under a lock and calls Commit once the buffer is
 * full. Close writes any pending entries and releases the writer, after which logging does
 * nothing. API-call objects can also be serialized to XML and appended to a separate file in the
 * same directory.
 */
namespace Common
{
    using Common.DataObject;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Xml.Serialization;

    /// <summary>
    /// Log Manager
    /// </summary>
    /// Example:
    ///       LogManagerType logManager = new LogManagerType(logFileName);
    /// Where: logFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+@"\ApplicationServicesSetUp.exe_log.txt";

    public class LogManagerType
	{
		/// <summary>
		/// Created by the constructor; it supplies the file name and buffer size that Log, Commit
		/// and LogContentAsXML use.
		/// </summary>
		private LogConfigType _logConfig;
		private StreamWriter _logWriter;
		/// <summary>
		/// Pending entries; _logIdx counts the filled slots, and Commit resets it to 0.
		/// </summary>
		private LogDataType[] _logBuffer;
        private int _logIdx = 0;
        /// <summary>
        /// When true, entries are written as CSV rows and a header line is written on open;
        /// otherwise only each entry's Data text is written.
        /// </summary>
        private bool _autoTimestamp = false;

        /// <summary>
        /// One flag per LogCategory name, indexed by (int)category; this stays in range only while
        /// the enum values run from 0 to count-1.
        /// </summary>
        private bool[] _logCategoriesEnabled = new bool[Enum.GetNames(typeof(LogCategory)).Length];

		public LogConfigType LogConfig
		{
			get
			{
                return _logConfig;
			}
		    set 
            {
                _logConfig = value;
            }
        }
        /// <summary>
        /// Throws InvalidDataException when the name is blank or has no directory part; for example
        /// "log.txt" has an empty directory name.
        /// </summary>
        public LogManagerType(string logFileName, bool inDebugMode = false, bool appendMode = false, bool autoTimestamp=true)
        {
            _autoTimestamp = autoTimestamp;
            if (string.IsNullOrWhiteSpace(logFileName))
            {
                throw new System.IO.InvalidDataException("LogFileName does not specify log file name");
            }
            string pathDirName = System.IO.Path.GetDirectoryName(logFileName);
            if (string.IsNullOrWhiteSpace(pathDirName))
            {
                throw new System.IO.InvalidDataException("LogFileName does not specify log directory name");
            }

            // Creates the directory, including missing parent directories, before any attempt to
            // open the file.
            if (!System.IO.Directory.Exists(pathDirName))
            {
                System.IO.Directory.CreateDirectory(pathDirName);
            }

            LogConfig = new LogConfigType();
            LogConfig.LogFileName = logFileName;
            // Outside debug mode, categories that are not disabled below, such as Error and
            // Exception, stay enabled.
            EnableAll();
            if (!inDebugMode)
            {
                Disable(LogCategory.ApiCall);  // api calls are by default disabled
                Disable(LogCategory.Debug);
                Disable(LogCategory.Info);
                Disable(LogCategory.Performance);
                Disable(LogCategory.SqlCall);
                Disable(LogCategory.Warning);
            }


            // Keeps at least one buffer slot; with size 1, every Log call commits at once.
            if (_logConfig.BufferSize < 1)
                _logConfig.BufferSize = 1; // minimum size of JIT logging

            _logBuffer = new LogDataType[_logConfig.BufferSize];
            // Makes up to 100 attempts to open the file; in overwrite mode a failed create moves
            // on to name_1, name_2 and so on.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    if (appendMode)
                    {
                        // Append mode uses the same name on every attempt and never moves on to a
                        // numbered file.
                        _logWriter = File.AppendText(_logConfig.LogFileName);
                    }
                    else
                    {
                        if (i > 0)
                        {
                            _logWriter = File.CreateText(_logConfig.LogFileName + "_" + i.ToString());
                        }
                        else
                        {
                            _logWriter = File.CreateText(_logConfig.LogFileName);
                        }
                    }
                }
                catch (Exception e)
                {
                    continue;
                }
                // Reached only when the open succeeded, and it ends the attempts.
                break;
            }

            // The header names the four comma-separated fields that Commit writes for each entry.
            if (autoTimestamp)
            {
                string headers = "Date/Time,Category,Thread ID,Message";
                _logWriter.WriteLine(headers);
                _logWriter.Flush();
            }
        } // LogManagerType

        /// <summary>
        /// Affects only later Log calls; entries already in the buffer are still written.
        /// </summary>
        public void Enable(LogCategory categoryToEnableForLogging)
        {
            this._logCategoriesEnabled[(int)categoryToEnableForLogging] = true;
        } // Enable

        public void Disable(LogCategory categoryToEnableForLogging)
        {
            this._logCategoriesEnabled[(int)categoryToEnableForLogging] = false;
        }

        public void EnableAll()
        {
            for (int i = 0; i < this._logCategoriesEnabled.Length; i++)
            {
                this._logCategoriesEnabled[i] = true;
            }
        }

        public void DisableAll()
        {
            for (int i = 0; i < this._logCategoriesEnabled.Length; i++)
            {
                this._logCategoriesEnabled[i] = false;
            }
        }
        /// <summary>
        /// Log checks this first, so entries in a disabled category are discarded before they reach
        /// the buffer.
        /// </summary>
        public bool IsEnabled(LogCategory logCategory)
        {
            return this._logCategoriesEnabled[(int)logCategory];
        } // IsEnabled

        /// <summary>
        /// Each static helper returns false for a null manager or a disabled category, and true
        /// once the entry is queued.
        /// </summary>
        public static bool LogDebug(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.Debug, logContent);
        }

        public static bool LogInfo(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.Info, logContent);
        }

        public static bool LogWarning(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.Warning, logContent);
        }

        public static bool LogError(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.Error, logContent);
        }

        public static bool LogException(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.Exception, logContent);
        }

        /// <summary>
        /// Walks the InnerException chain and logs the message, then the stack trace, at each
        /// level, stopping at the first false. For example, an exception with one inner exception
        /// gives four entries. A null exception returns true.
        /// </summary>
        public static bool LogException(LogManagerType logManager, Exception exception)
        {
            if (logManager == null)
            {
                return false;
            }

            bool retValue = true;
            while (exception != null)
            {
                retValue = logManager.Log(LogCategory.Exception, exception.Message);
                if (!retValue) break;
                retValue = logManager.Log(LogCategory.Exception, exception.StackTrace);
                if (!retValue) break;

                exception = exception.InnerException;
            }

            return retValue;
        }

        /// <summary>
        /// Instance forms of the calls above, for callers that hold the manager itself.
        /// </summary>
        public bool LogDebug(string logContent)
        {
            return LogDebug(this, logContent);
        }

        public bool LogInfo(string logContent)
        {
            return LogInfo(this, logContent);
        }

        public bool LogError(string logContent)
        {
            return LogError(this, logContent);
        }

        public bool LogException(Exception exception)
        {
            return LogException(this, exception);
        }

        public static bool LogPerformance(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.Performance, logContent);
        }
        public static bool LogAPICalls(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.ApiCall, logContent);
        }

        public static bool LogSqlCalls(LogManagerType logManager, string logContent)
        {
            if (logManager == null)
            {
                return false;
            }
            return logManager.Log(LogCategory.SqlCall, logContent);
        }

        /// <summary>
        /// Returns false without serializing when ApiCall is disabled; a null object or a type
        /// XmlSerializer cannot handle throws, and the public static wrapper catches it.
        /// </summary>
        private bool LogApiCallAsXML(object objToLogAsXML, string xmlFileName, string message = null)
        {
            if (!IsEnabled(LogCategory.ApiCall))
            {
                return false;
            }

            StringBuilder sb = new StringBuilder();
            StringWriter writer = new StringWriter(sb);
            using (writer)
            {
                //create an instance of Serializer with the type of object to Serialize
                XmlSerializer mySerializer = new XmlSerializer(objToLogAsXML.GetType());
                //serialize it 
                mySerializer.Serialize(writer, objToLogAsXML);

                if (!string.IsNullOrWhiteSpace(message))
                {
                    // The optional message follows a separator line placed after the XML.
                    writer.GetStringBuilder().AppendLine(Environment.NewLine + "********************************************************************************");
                    writer.GetStringBuilder().AppendLine(Environment.NewLine + message);
                }
                // Closing the StringWriter leaves sb readable, and sb is read after the using
                // block.
                writer.Close();
            } // using (writer)

            // Each record ends with a separator line, so records from repeated calls that append
            // to the same file stay apart.
            LogContentAsXML(sb.ToString() + Environment.NewLine + "********************************************************************************" + Environment.NewLine, xmlFileName);
            return true;
        }

        public static bool LogApiCallAsXML(LogManagerType logManager, object dataToLogAsXML, string xmlFileName, string message = null)
        {
            // Any failure, whether serialization or file I/O, returns false instead of throwing to
            // the caller.
            try
            {
                if (logManager == null)
                    return false;

                return logManager.LogApiCallAsXML(dataToLogAsXML, xmlFileName, message);
            }
            catch (Exception e)
            {
                // Protecting code from the upper levels (if this is not working - eat it)
            }

            return false;
        }
        
        /// <summary>
        /// Joins the values with ", " and writes "null" for null items; for example (1, null, "a")
        /// logs "1, null, a". Returns true even when Debug is disabled, unlike LogDebug.
        /// </summary>
        public static bool LogDebugValues(LogManagerType logManager, params Object[] values)
        {
            if (logManager == null)
            {
                return false;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }
                if (values[i] != null)
                {
                    sb.Append(values[i].ToString());
                }
                else
                {
                    sb.Append("null");
                }
            }
            logManager.Log(LogCategory.Debug, sb.ToString());
            return true;
        }

        #region Private

        /// <summary>
        /// Commits buffered entries before closing; a second call does nothing because _logWriter
        /// is then null.
        /// </summary>
        public void Close()
		{
            if (_logWriter != null)
            {
                Commit();
                _logWriter.Close();
                _logWriter = null;
            }
        }

		/// <summary>
		/// Returns true once the entry has been handed on, even if the writer is closed and the
		/// entry is then dropped.
		/// </summary>
		private bool Log(LogCategory category, string logContent)
		{
            if (!IsEnabled(category))
            {
                // Do nothing.
                return false;
            }

            LogDataType logData = new LogDataType();
            logData.Category = category;
            logData.Data = logContent;
            Log(logData);

            return true;
		}
				
		private void Log(LogDataType logData)
		{
            // A null writer means Close has run or no file was opened; the entry is dropped.
            if (_logWriter == null)  // in case logging was stopped in application
                return;

            // Locks on the manager instance, so buffer writes from several threads happen one at a
            // time.
            lock (this)
            {
                try
                {
                    // Filling the last slot triggers Commit, which resets _logIdx to 0; with
                    // BufferSize 3, the third entry writes all three.
                    _logBuffer[_logIdx++] = logData;

                    if (_logIdx >= _logConfig.BufferSize)
                        Commit();
                }
                catch (Exception exception)
                {
                    // If storing an entry fails, the pending entries are discarded by resetting
                    // the index.
                    _logIdx = 0;
                }
            }
		}

		private void Commit()
		{
            try
            {
                for (int i = 0; i < _logIdx; i++)
                {
                    string logEntry = string.Empty;
                    if (_autoTimestamp)
                    {
                        // The time uses a 24-hour clock with whole seconds, and the fields follow
                        // the header columns in order.
                        logEntry = _logBuffer[i].Date.ToString("yyyy-MM-dd HH:mm:ss") + "," + _logBuffer[i].Category.ToString() + "," + _logBuffer[i].ThreadID.ToString() + ",\"" + _logBuffer[i].Data + "\"";
                    }
                    else
                    {
                            logEntry = _logBuffer[i].Data;
                    }

                    // Each entry becomes one WriteLine call; Data that contains newlines spans
                    // several lines of the file.
                    _logWriter.WriteLine(logEntry);
                }
                _logWriter.Flush();
            }
            catch (Exception e)
            {
                // Protect upper levels code - just logging.
            }
            finally
            {
                // The index resets even when writing fails, so failed entries are dropped, not
                // retried.
                _logIdx = 0;
            }
        }

        private void LogContentAsXML(string xmlContent, string xmlFileName)
        {
            // The XML file sits in the log file's directory and is appended as UTF-16
            // (Encoding.Unicode), separately from the StreamWriter.
            System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this._logConfig.LogFileName), xmlFileName), xmlContent, System.Text.Encoding.Unicode);
        }

        #endregion
    }
}
