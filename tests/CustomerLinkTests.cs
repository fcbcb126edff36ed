/*
 * Tests CustomerLink.ProcessEntries and SyncronizeDatabase against a fresh SQLite-backed
 * customerlink.sdf and the hosted InventoryUpdate service. Prepare seeds ProductAudit rows and
 * points Log at the same file. Run starts a batch and blocks on ProcessEntriesCompleted. The tests
 * then compare the ProductAuditTx rows written with the lines the service received. The
 * constructor arguments are store number, send-price flag, retry count, maximum valid price,
 * maximum valid count and maximum records per batch. A maximum of 0 sends every row, while 1 stops
 * after one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using InventoryUpdateService;
using mmFundamental;
using Xunit;

namespace mmTests
{
    public class CustomerLinkTests
    {
        /// <summary>
        /// Callers append value tuples, so each test states its rows in column order.
        /// </summary>
        const string Insert = "INSERT INTO ProductAudit (ID, Barcode, TransactionType, Price, AdjustNew, UpdateDate) VALUES ";

        /// <summary>
        /// The static constructor runs once, before any test in this class uses CustomerLink.
        /// </summary>
        static CustomerLinkTests()
        {
            // Mono reads settings from the entry assembly's config, and a test domain has none, so
            // the library's MerchantMagicConnectionString is set here as mmConsole.exe.config sets it.
            var settings = (ApplicationSettingsBase)typeof(Log).Assembly.GetType("mmFundamental.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["MerchantMagicConnectionString"] = "Data Source=customerlink.sdf";
        }

        /// <summary>
        /// A fresh customerlink.sdf (the library's MerchantMagicConnectionString) with the
        /// given rows, logging to it as the console does, and the service's stand-in listening.
        /// </summary>
        static string Prepare(string rows)
        {
            TestService.Start();
            string connectionString = TestDatabase.Create("customerlink.sdf", rows);
            // The event log gets Error and above and the database gets Info and above, the same
            // order of levels that Program passes.
            Log.Initialize((int)LOG.Error, (int)LOG.Info, Db.Initialize(connectionString));
            return connectionString;
        }

        /// <summary>
        /// Subscribes before starting, so a fast completion is not missed. It waits up to 60 s and
        /// unsubscribes afterwards, so a later Run on the same event does not see this handler.
        /// </summary>
        static RunWorkerCompletedEventArgs Run(CustomerLink link, bool cancel = false)
        {
            RunWorkerCompletedEventArgs done = null;
            var finished = new ManualResetEvent(false);
            RunWorkerCompletedEventHandler handler = (sender, e) => { done = e; finished.Set(); };
            link.ProcessEntriesCompleted += handler;
            link.ProcessEntries();
            // The cancel request follows the start at once, while the batch is still running in
            // the background.
            if (cancel)
                link.ProcessEntriesCancel();
            Assert.True(finished.WaitOne(60000));
            link.ProcessEntriesCompleted -= handler;
            return done;
        }

        static ProductAuditTx[] Recorded(string connectionString)
        {
            // Rows are ordered by ProductAudit_ID, so the asserts can compare sequences by
            // position.
            return new mmDbServiceDataContext(connectionString).ProductAuditTxes.OrderBy(tx => tx.ProductAudit_ID).ToArray();
        }

        [Fact]
        public void NewRowsAreSentAndRecorded()
        {
            string db = Prepare(Insert + "(1, '4006381333931', 2, 9.99, -2, '2026-12-01 10:00:00'), (2, '4006381333948', 16, 5.00, -3, NULL)," +
                                         " (3, '4006381333955', 3, 1.00, 1, NULL), (4, '', 4, 2.50, 6, NULL);");

            // The limits are set far above any seeded value, and 0 puts no cap on the batch.
            RunWorkerCompletedEventArgs done = Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0));

            Assert.Null(done.Error);
            ProductAuditTx[] recorded = Recorded(db);
            Assert.Equal(new long?[] { 1, 2, 3, 4 }, recorded.Select(tx => tx.ProductAudit_ID));
            // Rows 1 and 2 reached the service and end with status 1. Rows 3 and 4 did not and end
            // with status 3.
            Assert.Equal(new int?[] { 1, 1, 3, 3 }, recorded.Select(tx => tx.TxStatus));
            Assert.Equal(new[] { "1TransactionsCompleted", "1TransactionsCompleted", "", "0TransactionsCompleted" }, recorded.Select(tx => tx.TxResponce));
            Assert.All(recorded, tx => Assert.Equal(1, tx.TxType));
            var sent = InventoryUpdate.Received;
            Assert.Equal(new[] { "4006381333931", "4006381333948" }, sent.Select(line => line.EAN));
            // Audit type 2 goes out as 3 and type 16 as 5. The AdjustNew of -2 on type 2 is sent
            // as 2, while the -3 on type 16 stays -3.
            Assert.Equal(new[] { 3, 5 }, sent.Select(line => line.transactionType));
            Assert.Equal(new[] { 2, -3 }, sent.Select(line => line.quantity));
            Assert.Equal(new[] { 9.99m, 5.00m }, sent.Select(line => line.price));
            // UpdateDate goes out as transactionTime.
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), sent[0].transactionTime);
        }

        [Fact]
        public void LaterRunSendsOnlyNewRowsAndPriceOnlyWhenSendPriceIsSet()
        {
            string db = Prepare(Insert + "(1, '4006381333931', 2, 9.99, 1, NULL);");
            Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0));

            // The second run finds row 1 already in ProductAuditTx, so nothing new is sent or
            // recorded.
            Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0));
            Assert.Single(InventoryUpdate.Received);
            Assert.Single(Recorded(db));

            // ExecuteCommand turns {0} and {1} into command parameters.
            new mmDbServiceDataContext(db).ExecuteCommand(Insert + "({0}, {1}, 2, 9.99, 1, NULL)", 2, "4006381333948");
            Run(new CustomerLink("MM1", false, 0, 1000000m, 1000000, 0));
            // With the send-price flag false, row 2 goes out with price 0, while row 1 kept the
            // 9.99 sent earlier.
            Assert.Equal(new[] { 9.99m, 0m }, InventoryUpdate.Received.Select(line => line.price));
            Assert.Equal(2, Recorded(db).Length);
        }

        [Fact]
        public void StoreNotFoundEndsTheBatchAndLeavesTheRowForTheNextRun()
        {
            string db = Prepare(Insert + "(1, '4006381333931', 2, 9.99, 1, NULL), (2, '4006381333948', 2, 9.99, 1, NULL);");

            // XX9 is a store the service does not know. The batch ends with neither row recorded,
            // so both remain for a later run.
            Run(new CustomerLink("XX9", true, 0, 1000000m, 1000000, 0));
            Assert.Empty(Recorded(db));
            Assert.Empty(InventoryUpdate.Received);

            // An empty answer is an Error too.
            TestInventoryUpdate.Answer = "";
            Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0));
            Assert.Empty(Recorded(db));

            TestInventoryUpdate.Answer = null;
            Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0));
            // With the default answer restored, both waiting rows are sent and recorded.
            Assert.Equal(new int?[] { 1, 1 }, Recorded(db).Select(tx => tx.TxStatus));
        }

        [Fact]
        public void OutOfBoundsValuesAreSentAsZeroAndFlagged()
        {
            // Row 4 has no transaction type, so it is rejected unsent; row 5 has no price.
            string db = Prepare(Insert + "(1, '4006381333931', 2, 500, 1, NULL), (2, '4006381333948', 2, 5, 50, NULL), (3, '4006381333955', 2, 5, NULL, NULL)," +
                                         " (4, '4006381333962', NULL, 5, 1, NULL), (5, '4006381333979', 2, NULL, 1, NULL);");

            // The caps are a price of 100 and a count of 10. Row 1's price of 500 is sent as 0
            // with TxType 1|2 = 3. Row 2's count of 50 and row 3's NULL count are sent as 0 with
            // TxType 1|4 = 5. Row 5's NULL price is sent as 0 with TxType 3.
            Run(new CustomerLink("MM1", true, 0, 100m, 10, 0));

            // Normal (1) or-ed with InvalidPrice (2) or InvalidCount (4).
            Assert.Equal(new int?[] { 3, 5, 5, 1, 3 }, Recorded(db).Select(tx => tx.TxType));
            // Only row 4 ends with status 3, because without a transaction type it is never sent.
            Assert.Equal(new int?[] { 1, 1, 1, 3, 1 }, Recorded(db).Select(tx => tx.TxStatus));
            Assert.Equal(new[] { 0m, 5m, 5m, 0m }, InventoryUpdate.Received.Select(line => line.price));
            Assert.Equal(new[] { 1, 0, 0, 1 }, InventoryUpdate.Received.Select(line => line.quantity));
        }

        [Fact]
        public void FailedRecordDoesNotHoldUpLaterOnes()
        {
            // The trigger aborts only the ProductAuditTx insert for ID 2. The service has already
            // received all three rows by then.
            string db = Prepare(Insert + "(1, 'A1', 2, 1, 1, NULL), (2, 'A2', 2, 1, 1, NULL), (3, 'A3', 2, 1, 1, NULL);" +
                                "CREATE TRIGGER RefuseTwo BEFORE INSERT ON ProductAuditTx WHEN NEW.ProductAudit_ID = 2 BEGIN SELECT RAISE(ABORT, 'refused'); END;");

            Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0));

            // Row 2 is missing because its insert failed, yet row 3 is still recorded after it.
            Assert.Equal(new long?[] { 1, 3 }, Recorded(db).Select(tx => tx.ProductAudit_ID));
            Assert.Equal(3, InventoryUpdate.Received.Count);
        }

        [Fact]
        public void MaxRecordSendStopsTheBatch()
        {
            string db = Prepare(Insert + "(1, 'A1', 2, 1, 1, NULL), (2, 'A2', 2, 1, 1, NULL), (3, 'A3', 2, 1, 1, NULL);");

            // With a maximum of 1 record per batch, only row 1 is sent in this run.
            Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 1));

            Assert.Single(Recorded(db));
            Assert.Single(InventoryUpdate.Received);
        }

        [Fact]
        public void CancelStopsARunningBatch()
        {
            // The recursive CTE inserts IDs 1 to 20 with barcodes A1 to A20, giving the batch
            // enough rows to still be running when the cancel arrives.
            string db = Prepare("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 20) " +
                                "INSERT INTO ProductAudit (ID, Barcode, TransactionType, Price, AdjustNew) SELECT i, 'A' || i, 2, 1, 1 FROM n;");

            RunWorkerCompletedEventArgs done = Run(new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0), cancel: true);

            Assert.True(done.Cancelled);
            // A cancelled batch leaves some rows unrecorded.
            Assert.True(Recorded(db).Length < 20);
        }
    
        [Fact]
        public void SyncronizeDatabaseLogsEachFailedStepAndCompletes()
        {
            Prepare("");
            var errors = new List<string>();
            // Log events arrive from the worker thread, so the list is locked while it is filled.
            CustomEventHandler listener = e => { if ((int)LOG.Error == e.ELogLevel) lock (errors) errors.Add(e.Message); };
            var finished = new ManualResetEvent(false);
            var link = new CustomerLink("MM1", true, 0, 1000000m, 1000000, 0);
            link.SyncronizeDatabaseCompleted += (sender, e) => finished.Set();
            Log.LogEvent += listener;
            try
            {
                // A folder that does not exist and a bare OLEDB provider string make both steps
                // fail, yet the completion event still fires.
                link.SyncronizeDatabase(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "Provider=SQLOLEDB.1");
                Assert.True(finished.WaitOne(60000));
            }
            finally
            {
                Log.LogEvent -= listener;
            }

            Assert.Equal(2, errors.Count);
            Assert.EndsWith("SyncronizeDatabase SetNetFileDir Failed", errors[0].TrimEnd());
            // Messages are compared after TrimEnd, and the two failures arrive in this order.
            Assert.EndsWith("SyncronizeDatabase Syncronize Failed", errors[1].TrimEnd());
        }
    }
}
