/*
 * Sends log messages to the Windows event log, the EventLogs table through a shared data context,
 * the debugger output, and subscribers of LogEvent. Initialize should run first to set the context
 * and the two thresholds and to register the event source; until then both thresholds default to
 * the Info level and the context is null. Every per-level helper forwards to Logit. Logit builds
 * an EventLog row, formats one text line, and filters it separately for the event log and for the
 * database by comparing the level's integer value with each threshold.
 */
using System;
using System.Diagnostics;

namespace mmFundamental
{
    /// <summary>
    /// Carries a formatted log line to LogEvent subscribers. Logit passes the event-log threshold
    /// as EventLogLevel and the level of the message itself as ELogLevel.
    /// </summary>
    public class CustomEventArgs : EventArgs
    {
        string m_message;
        int m_eventLogLevel;
        int m_eLogLevel;
        public CustomEventArgs(string s, int eventLogLevel, int eLogLevel)
        {
            m_message = s;
            m_eventLogLevel = eventLogLevel;
            m_eLogLevel = eLogLevel;
        }
        public String Message { get { return m_message; } set { m_message = value; } }
        public int EventLogLevel { get { return m_eventLogLevel; } set { m_eventLogLevel = value; } }
        public int ELogLevel { get { return m_eLogLevel; } set { m_eLogLevel = value; } }
    }

    public static class Log
    {
        public static event CustomEventHandler LogEvent;

        /// <summary>
        /// These are the source and log names used to register and write entries; every entry
        /// written here also uses event ID 234.
        /// </summary>
        const string m_eventSource = "Merchant Magic";
        const string m_eventLogName = "Gallalin";
        static mmDbServiceDataContext m_db;

        /// <summary>
        /// A message reaches a sink only when its level's integer value is at most that sink's
        /// threshold. For example, with threshold 3, levels 0 to 3 pass and 4 does not.
        /// </summary>
        static int m_eventLogLevel = (int)LOG.Info;
        static int m_dbLogLevel = (int)LOG.Info;
    
        /// <summary>
        /// The context and thresholds are stored before the event source is touched, so they stay
        /// set even when registration fails.
        /// </summary>
        public static void Initialize(int eventLogLevel, int logLevelVerbosity, mmDbServiceDataContext db)
        {
            m_db = db;
            m_eventLogLevel = eventLogLevel;
            m_dbLogLevel = logLevelVerbosity;
            try
            {
                // Checking for or creating the source can throw without administrative rights;
                // that failure is handled by the catch below.
                if (!System.Diagnostics.EventLog.SourceExists(m_eventSource))
                    System.Diagnostics.EventLog.CreateEventSource(m_eventSource, m_eventLogName);
            }
            catch 
            {
                string m = "Failure setting the event log, Please run as admin once.";
                try
                {
                    // Logit tries the event log again, which throws once more while the source
                    // does not exist; the message box is shown all the same.
                    Logit(LOG.Error, "Starting", m, null);
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(m);
            }
        }

        public static void Always(string category, string message, Exception exception = null)
        {
            Logit(LOG.Always, category, message, exception);
        }

        public static void Debug(string category, string message, Exception exception = null)
        {
            Logit(LOG.Debug, category, message, exception);
        
        }

        public static void Trace(string category, string message, Exception exception = null)
        {
            Logit(LOG.Trace, category, message, exception);
        }

        public static void Info(string category, string message, Exception exception = null)
        {
            Logit(LOG.Info, category, message, exception);
        }

        public static void Warning(string category, string message, Exception exception = null)
        {
            Logit(LOG.Warning, category, message, exception);
        }

        public static void Error(string category, string message, Exception exception = null)
        {
            Logit(LOG.Error, category, message, exception);
        }

        public static void Logit(LOG loglevel, string category, string message, Exception exception = null)
        {
            var logEvent = new EventLog();
            logEvent.Loglevel = (int)loglevel;
            logEvent.EventTime = DateTime.Now;
            logEvent.Category = category;
            string fullMessage = message;
            if (exception != null)
            {
                // Only the first inner exception's message is added; deeper inner exceptions are
                // not included.
                if (exception.InnerException != null)
                    fullMessage = String.Format("{0} - exception: {1} Inner exception {2}", message, exception.Message, exception.InnerException.Message);
                else
                    fullMessage = String.Format("{0} - exception: {1}", message, exception.Message);
            }
            logEvent.Description = fullMessage;

            string logLevel = String.Empty;
            EventLogEntryType eventLogType = EventLogEntryType.Information;
           
            // A value not matched here leaves the level name empty and the entry type as
            // Information.
            switch (loglevel)
            {
                case LOG.Always: logLevel = "Always"; break;
                case LOG.Debug: logLevel = "Debug"; break;
                case LOG.Trace: logLevel = "Trace"; break;
                case LOG.Info: logLevel = "Info"; break;
                case LOG.Warning: logLevel = "Warning"; eventLogType = EventLogEntryType.Warning; break;
                case LOG.Error: logLevel = "Error"; eventLogType = EventLogEntryType.Error; break;
                case LOG.Never: logLevel = "Never"; break;
            }

            // Reuses fullMessage for the whole line, e.g. "<time>:  Error - Starting Failure...",
            // which is what the event log, debugger and listeners get.
            fullMessage = String.Format("{0}:  {1} - {2} {3}", logEvent.EventTime, logLevel, logEvent.Category, logEvent.Description);
            if ((int)loglevel <= m_eventLogLevel)
                System.Diagnostics.EventLog.WriteEntry(m_eventSource, fullMessage, eventLogType, 234);

            // The database has its own threshold, so a message can reach the table without
            // reaching the event log, and the reverse. If Initialize has not run, m_db is null and
            // the insert throws, and the outer catch turns that into a warning entry.
            if ((int)loglevel <= m_dbLogLevel)
            {
                try
                {
                    // Shares the context used elsewhere, so SubmitChanges also commits any other
                    // pending edits on it; a failing insert is taken back off it, so that it does
                    // not fail every later submit.
                    m_db.EventLogs.InsertOnSubmit(logEvent);
                    try
                    {
                        m_db.SubmitChanges();
                    }
                    catch
                    {
                        m_db.EventLogs.DeleteOnSubmit(logEvent);
                        throw;
                    }
                }
                catch (Exception e)
                {
                    // The database error text is appended straight onto the line, with no
                    // separator.
                    System.Diagnostics.EventLog.WriteEntry(m_eventSource, fullMessage+e.Message, EventLogEntryType.Warning, 234);
                }
            }

            if (Debugger.IsAttached) 
                System.Diagnostics.Debug.WriteLine(fullMessage);

            // Subscribers are notified whatever the thresholds are. An exception thrown by the
            // event log write above skips this step.
            OnRaiseLogEvent(new CustomEventArgs(fullMessage, m_eventLogLevel, (int)loglevel));
        }

        static void OnRaiseLogEvent(CustomEventArgs e)
        {
            if (LogEvent != null) LogEvent(e);
        }
    }
}
