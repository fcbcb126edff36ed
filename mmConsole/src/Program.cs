/*
 * Runs the inventory link as a console program. It sends log messages to the console and to the
 * database, builds one CustomerLink from the settings, and then drives it from a timer and from
 * typed commands. The timer calls SyncronizeDatabase at once and then every MinutesToSleep
 * minutes. When a synchronisation completes, its event runs ProcessEntries, so each cycle
 * synchronises and then processes. Closing standard input stops the timer and ends Main.
 */
using System;
using System.Threading;
using mmConsole.Properties;
using mmFundamental;

namespace mmConsole
{
    class Program
    {
        static CustomerLink m_customerLink;
        static Timer m_cycle;

        /// <summary>
        /// Starts the cycle at once, then acts on the lines typed until the end of input.
        /// </summary>
        static void Main(string[] args)
        {
            // A message reaches the console only when its level number is at or below
            // LogLevelDisplay.
            Log.LogEvent += e =>
            {
                if (e.ELogLevel <= Settings.Default.LogLevelDisplay)
                    Console.WriteLine(e.Message);
            };
            // Db.Initialize is evaluated as an argument, so the data context exists before Log is
            // set up to write to it.
            Log.Initialize(Settings.Default.LogLevelEventLog, Settings.Default.LogLevel, Db.Initialize(Settings.Default.MerchantMagicSqlConnectionString));

            m_customerLink = new CustomerLink(Settings.Default.StoreNumber, Settings.Default.SendPrice, Settings.Default.WebServiceRetryCount,
                Settings.Default.MaxValidPrice, Settings.Default.MaxValidCount, Settings.Default.MaxRecordSend);
            // This is subscribed before the timer starts. StartCycle fires at once, so a later
            // subscription could miss the first completion.
            m_customerLink.SyncronizeDatabaseCompleted += (sender, e) => ProcessEntries();
            // The one-argument Timer constructor leaves the timer stopped until Change gives it a
            // due time.
            m_cycle = new Timer(state => SyncronizeDatabase());
            StartCycle();

            string line;
            // ReadLine gives null once input is closed, which ends the loop.
            while (null != (line = Console.ReadLine()))
            {
                RunCommand(line);
            }
            StopCycle();
        }

        // The cycle's timer, the completion of a run and the typed commands call CustomerLink from
        // different threads; one at a time, a worker that is already busy is seen as busy.
        static void SyncronizeDatabase()
        {
            lock (m_customerLink)
                m_customerLink.SyncronizeDatabase(Settings.Default.NetDir, Settings.Default.MerchantMagicSqlConnectionStringBde);
        }

        static void ProcessEntries()
        {
            lock (m_customerLink)
                m_customerLink.ProcessEntries();
        }

        static void StartCycle()
        {
            // A due time of zero fires at once. With MinutesToSleep 15, the timer then fires every
            // 15 minutes.
            m_cycle.Change(TimeSpan.Zero, TimeSpan.FromMinutes(Settings.Default.MinutesToSleep));
        }

        static void StopCycle()
        {
            // Infinite for both values disables the timer, but a callback that is already running
            // still finishes.
            m_cycle.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Acts on a line such as "command=Service service=Restart"; a line that it does not
        /// understand is logged as a warning and nothing else happens.
        /// </summary>
        static void RunCommand(string line)
        {
            CommandLineParcer.Parser parser;
            try
            {
                parser = new CommandLineParcer.Parser(line);
            }
            catch (ArgumentException)
            {
                Log.Warning("Command", "Unknown command: " + line);
                return;
            }
            CustomCommands command = CustomCommands.Unknown;
            // command stays Unknown when the key is absent or its value names no CustomCommands
            // member. That case drops to the warning at the end.
            parser.GetValue("command", ref command);
            switch (command)
            {
                case CustomCommands.Service:
                    ServiceCommands service = ServiceCommands.Unknown;
                    parser.GetValue("service", ref service);
                    switch (service)
                    {
                        case ServiceCommands.Start:
                            StartCycle();
                            return;
                        case ServiceCommands.Stop:
                            StopCycle();
                            // Stopping the timer does not end a batch that is already running, so
                            // the batch is also asked to cancel.
                            m_customerLink.ProcessEntriesCancel();
                            return;
                        case ServiceCommands.Restart:
                            StopCycle();
                            m_customerLink.ProcessEntriesCancel();
                            StartCycle();
                            return;
                    }
                    // A missing or unknown service value falls through to the warning.
                    break;
                case CustomCommands.LogLevel:
                    // This gives null when the value names no LOG member.
                    object level = parser.GetValue("level", typeof(LOG));
                    if (null != level)
                    {
                        // The new level is changed in memory only. Nothing here saves it to the
                        // config.
                        Settings.Default.LogLevel = (int)level;
                        Log.Initialize(Settings.Default.LogLevelEventLog, Settings.Default.LogLevel, Db.MerchantMagic);
                        return;
                    }
                    break;
                case CustomCommands.Refresh:
                    // Refresh processes entries without a synchronisation first.
                    ProcessEntries();
                    return;
                case CustomCommands.RunStartupJobs:
                    // RunStartupJobs synchronises, and the completion handler then runs
                    // ProcessEntries, so both steps happen.
                    SyncronizeDatabase();
                    return;
            }
            Log.Warning("Command", "Unknown command: " + line);
        }
    }
}
