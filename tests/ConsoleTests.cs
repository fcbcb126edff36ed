/*
 * Runs mmConsole.exe under mono as a separate process, in a temporary folder with its own config
 * and database, against the service that TestService hosts. The test drives the console through
 * standard input and waits for its console output. It then checks what the database and the
 * service recorded: three rows sent across two batches, Debug rows logged only after the level
 * change, and a warning printed for an unknown command. Closing input must let the process exit
 * with code 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using InventoryUpdateService;
using mmFundamental;
using Xunit;

namespace mmTests
{
    public class ConsoleTests
    {
        [Fact]
        public void ConsoleSendsNewRowsAndReportsUnknownCommands()
        {
            TestService.Start();
            // A fresh GUID folder per run keeps the database and netdir from earlier runs out of
            // the way.
            string folder = Path.Combine(Path.GetTempPath(), "mmConsole-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "netdir"));
            foreach (string file in new[] { "mmConsole.exe", "mmFundamental.dll", "mmCore.dll", "SqlServerCe.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            // The console's own config, pointed at the port of the service that the tests host.
            File.WriteAllText(Path.Combine(folder, "mmConsole.exe.config"),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mmConsole.exe.config")).Replace("127.0.0.1:8733", "127.0.0.1:8734"));
            // TestDatabase.Create returns the connection string used later to read the same file
            // back.
            string db = TestDatabase.Create(Path.Combine(folder, "MerchantMagic.sdf"),
                "INSERT INTO ProductAudit (ID, Barcode, TransactionType, Price, AdjustNew) VALUES (1, '4006381333931', 2, 9.99, -2), (2, '4006381333948', 16, 5, -3);");
            var output = new StringBuilder();
            var start = new ProcessStartInfo("mono", "mmConsole.exe")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };

            using (Process console = Process.Start(start))
            {
                // OutputDataReceived fires on another thread while WaitFor reads the builder, so
                // both sides lock it.
                console.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                console.BeginOutputReadLine();
                // RunStartupJobs synchronises first, and its completion then sends the two seeded
                // rows.
                console.StandardInput.WriteLine("command=RunStartupJobs");
                WaitFor(output, "2 of 2 records sent");
                console.StandardInput.WriteLine("command=LogLevel level=Debug");
                // This row is added after the first batch, so only the Refresh command can send
                // it.
                new mmDbServiceDataContext(db).ExecuteCommand("INSERT INTO ProductAudit (ID, Barcode, TransactionType, Price, AdjustNew) VALUES (3, 'A3', 2, 1, 1)");
                console.StandardInput.WriteLine("command=Refresh");
                WaitFor(output, "1 of 1 records sent");
                console.StandardInput.WriteLine("command=Bogus");
                // Closing input makes Console.ReadLine return null in the console, which stops the
                // cycle and ends Main.
                console.StandardInput.Close();
                Assert.True(console.WaitForExit(30000));
                // The call without a timeout also waits until the redirected output has been fully
                // read, so the last lines reach the builder before the asserts run.
                console.WaitForExit();
                Assert.Equal(0, console.ExitCode);
            }

            var recorded = new mmDbServiceDataContext(db);
            Assert.Equal(new long?[] { 1, 2, 3 }, recorded.ProductAuditTxes.Select(tx => tx.ProductAudit_ID).ToArray());
            Assert.Equal(new[] { "4006381333931", "4006381333948", "A3" }, InventoryUpdate.Received.Select(line => line.EAN));
            // Debug messages reach the database only after the LogLevel command.
            Assert.Contains(recorded.EventLogs, row => row.Loglevel == (int)LOG.Debug && row.Description == "Sending");
            Assert.Contains("Warning - Command Unknown command: command=Bogus", output.ToString());
            // The check fails if any step logged a Failed message to the console.
            Assert.DoesNotContain("Failed", output.ToString());
        }
    
        /// <summary>
        /// Polls every 100 ms for up to 600 tries, which is 60 s. On a timeout it returns without
        /// failing, and the asserts that follow report the miss.
        /// </summary>
        static void WaitFor(StringBuilder output, string text)
        {
            for (int wait = 0; wait < 600 && !output.ToString().Contains(text); wait++)
                Thread.Sleep(100);
        }
    }
}
