using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Xunit;

// Log, Db and CustomerLink keep process-wide state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mmTests
{
    static class TestDatabase
    {
        /// <summary>
        /// Makes a fresh database file from MerchantMagic.sql, through the provider that the
        /// config registers, and returns its connection string.
        /// </summary>
        public static string Create(string file, string extraSql = "")
        {
            foreach (string part in new[] { "", "-wal", "-shm" })
                File.Delete(file + part);
            string connectionString = "Data Source=" + file;
            using (DbConnection connection = DbProviderFactories.GetFactory("System.Data.SqlServerCe.3.5").CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MerchantMagic.sql")) + extraSql;
                command.ExecuteNonQuery();
            }
            return connectionString;
        }

        /// <summary>
        /// The entries of the local event log folder that MONO_EVENTLOG_TYPE names, each as its text.
        /// </summary>
        public static List<string> EventLogEntries()
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length), "Gallalin");
            var entries = new List<string>();
            if (Directory.Exists(folder))
                foreach (string entry in Directory.GetFiles(folder))
                    entries.Add(File.ReadAllText(entry));
            return entries;
        }
    }
}
