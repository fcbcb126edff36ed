/*
 * Checks that Log writes each message to the EventLog table, to the system event log and to
 * LogEvent listeners. Each target has its own level. Initialize takes the event-log level first
 * and the database level second, and a message passes when its level number is at or below that
 * level. A failed database write is reported to the event log as a warning and does not stop later
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mmFundamental;
using Xunit;

namespace mmTests
{
    public class LogTests
    {
        [Fact]
        public void MessageReachesTheTableTheEventLogAndTheListeners()
        {
            // Each test starts from a fresh log.sdf, so EventLogs holds only its own rows.
            mmDbServiceDataContext db = Db.Initialize(TestDatabase.Create("log.sdf"));
            Log.Initialize((int)LOG.Info, (int)LOG.Info, db);
            string tag = Guid.NewGuid().ToString();
            var heard = new List<CustomEventArgs>();
            CustomEventHandler listener = e => heard.Add(e);
            Log.LogEvent += listener;
            try
            {
                // The description holds both exception messages, in the form the assert below
                // shows.
                Log.Error("Test", tag, new Exception("outer", new Exception("inner")));
            }
            finally
            {
                Log.LogEvent -= listener;
            }

            EventLog row = db.EventLogs.Single(r => r.Description.StartsWith(tag));
            Assert.Equal((int)LOG.Error, row.Loglevel);
            Assert.Equal("Test", row.Category);
            Assert.Equal(tag + " - exception: outer Inner exception inner", row.Description);
            // A nonzero ID shows that the database filled in the identity on insert.
            Assert.NotEqual(0, row.ID);
            Assert.Contains(TestDatabase.EventLogEntries(), entry => entry.Contains(tag));
            CustomEventArgs heardOne = Assert.Single(heard);
            Assert.Equal((int)LOG.Error, heardOne.ELogLevel);
            // A listener message starts with the level name and the category.
            Assert.Contains("Error - Test " + tag, heardOne.Message);
        }

        [Fact]
        public void MessageAboveALevelIsNotWrittenThere()
        {
            mmDbServiceDataContext db = Db.Initialize(TestDatabase.Create("log.sdf"));
            // The database takes Warning and above and the event log only Error, so the warning
            // reaches only the table.
            Log.Initialize((int)LOG.Error, (int)LOG.Warning, db);
            string warning = Guid.NewGuid().ToString(), info = Guid.NewGuid().ToString();

            Log.Warning("Test", warning);
            Log.Info("Test", info);

            Assert.Equal(new[] { warning }, db.EventLogs.Select(r => r.Description).ToArray());
            // The info message is above both levels, and the warning is above the event-log level,
            // so neither appears there.
            Assert.DoesNotContain(TestDatabase.EventLogEntries(), entry => entry.Contains(warning) || entry.Contains(info));
        }

        [Fact]
        public void DatabaseFailureBecomesAnEventLogWarning()
        {
            // Dropping EventLog makes every database write fail.
            mmDbServiceDataContext db = Db.Initialize(TestDatabase.Create("log.sdf", "DROP TABLE EventLog;"));
            // Always is passed as the event-log level, which lets the warning about the failed
            // write through to the event log.
            Log.Initialize((int)LOG.Always, (int)LOG.Error, db);
            string tag = Guid.NewGuid().ToString();

            Log.Error("Test", tag);

            string entry = Assert.Single(TestDatabase.EventLogEntries(), e => e.Contains(tag));
            // The entry type is written as its number.
            Assert.Contains("EntryType: " + (int)System.Diagnostics.EventLogEntryType.Warning, entry);
            Assert.Contains("no such table", entry);
        }

        [Fact]
        public void FailedDatabaseWriteDoesNotHoldUpLaterOnes()
        {
            // The trigger refuses a category longer than its NVarChar(50) column, as SQL Server does.
            mmDbServiceDataContext db = Db.Initialize(TestDatabase.Create("log.sdf",
                "CREATE TRIGGER CategoryTooLong BEFORE INSERT ON EventLog WHEN length(NEW.Category) > 50 BEGIN SELECT RAISE(ABORT, 'too long'); END;"));
            Log.Initialize((int)LOG.Always, (int)LOG.Error, db);
            string tag = Guid.NewGuid().ToString();

            // The 51-character category fails in the trigger, but the next write still reaches the
            // table.
            Log.Error(new string('C', 51), tag);
            Log.Error("Test", tag);

            Assert.Equal(new[] { "Test" }, db.EventLogs.Select(r => r.Category).ToArray());
        }
    }
}
