/*
 * Pushes product audit rows one at a time to an inventory update web service, and separately runs
 * a database synchronization, each on its own BackgroundWorker. ProcessEntries starts a worker
 * that reads ProductAudits rows newer than the highest ID already recorded in ProductAuditTxes.
 * SendToWebService and GetTransactionType turn each row into a one-line request, and a
 * ProductAuditTx row is written with the outcome. SyncronizeDatabase stores a directory and
 * connection string in static fields, then calls the mmCore synchronizer on another worker. Both
 * workers report completion through public events that pass on the worker's completion arguments.
 */
using System;
using System.Linq;
using System.ComponentModel;
using mmCore;
using mmFundamental.InventoryUpdateService;

namespace mmFundamental
{
    public class CustomerLink
    {
        /// <summary>
        /// Source transaction codes read from ProductAudit.TransactionType. GetTransactionType
        /// turns them into TransactionType values, and Unknown (0) also stands in for a null
        /// column.
        /// </summary>
        private enum CvTransactionType
        {
            Unknown=0,
            initialize = 0x00000001,
            sellNew= 0x00000002,
            SellUsed= 0x00000003,
            ReceiveNoPO= 0x00000004,
            ReceiveWithPO= 0x00000005,
            TransferInNew= 0x00000006,
            TransferInUsed= 0x00000007,
            TransferOutNew= 0x00000008,
            TransferOutUsed= 0x00000009,
            ConsignmentUsed= 0x0000000A,
            ConsignmentNew= 0x0000000B,
            VoidConsignmentUsed= 0x0000000C,
            VoidConsignmentNew= 0x0000000D,
            RefundNew= 0x0000000E,
            RefundUsed= 0x0000000F,
            ManualAdjustNew= 0x00000010,
            ManualAdjustUsed= 0x00000011,
            RepairInUsed= 0x00000012,
            RepairOutUsed= 0x00000013,
            ReturntoManufNew= 0x00000014,
            ReturntoManufUsed= 0x00000015,
            TradeInUsed= 0x00000016,
            TradeInNew= 0x00000017,
            DirectBuyUsed= 0x00000018,
            DirectBuyNew= 0x00000019,
            InvAddNew= 0x0000001A,
            InvDelNew= 0x0000001B,
            InvAddUsed= 0x0000001C,
            InvDelUsed= 0x0000001D,
        };
        /// <summary>
        /// Values for the POS field of each request; only one member is ever assigned, as the
        /// default of m_posSystem.
        /// </summary>
        enum POS
        {
            ARS=1,
            Gallalin=258613,
            AlliantTechnologies=258614,
            Celerant=258615,
        }
        /// <summary>
        /// Outcome of sending one record, stored as an int in ProductAuditTx.TxStatus. Error stops
        /// the run and leaves no saved row, while Rejected and OK are both saved.
        /// </summary>
        enum STATUS
        {
            Unknown=0,
            OK,
            Error,
            Rejected,
            NotProcessed,
        }
        /// <summary>
        /// Integer codes sent to the web service as transactionType; Unknown marks a source code
        /// with no mapping and is never sent.
        /// </summary>
        enum TransactionType
        {
            Unknown = 0,
            StorePurchase=1,
            StoreReturn=2,
            CustomerPurchase=3,
            CustomerReturn=4,
            InventoryAdjustment=5,
            InventoryReconciliation=6,
        }
        /// <summary>
        /// Bit flags stored in ProductAuditTx.TxType: Normal is always set and the other bits are
        /// or-ed in, so a record with both a bad count and a bad price gets 1|2|4 = 7.
        /// </summary>
        [Flags]
        enum TXTYPE
        {
            Normal = 1,
            InvalidPrice = 2,
            InvalidCount = 4,
        }

        /// <summary>
        /// Raised from the worker's completion handler with the same sender and arguments, so
        /// subscribers can read e.Error or e.Cancelled to learn how the run ended.
        /// </summary>
        public event System.ComponentModel.RunWorkerCompletedEventHandler ProcessEntriesCompleted;
        public event System.ComponentModel.RunWorkerCompletedEventHandler SyncronizeDatabaseCompleted;

        /// <summary>
        /// Static, so shared by every CustomerLink; SyncronizeDatabase sets both before starting
        /// its worker, which reads them in m_syncronizeDatabase_Dowork.
        /// </summary>
        static private string m_netDir;
        static private string m_merchantMagicSqlConnectionString;

        /// <summary>
        /// Read from the library's MerchantMagicConnectionString setting. This differs from the
        /// connection string passed to SyncronizeDatabase.
        /// </summary>
        static private string m_connectionString = Properties.Settings.Default.MerchantMagicConnectionString;
        /// <summary>
        /// Created on the first ProcessEntries call and reused, so only one run can be in flight
        /// per instance.
        /// </summary>
        private BackgroundWorker m_processEntries;
        private ProductAudit m_productAudit=new ProductAudit ();
        private ProductAuditTx m_productAuditTx = new ProductAuditTx();
        private BackgroundWorker m_syncronizeDatabase;

        /// <summary>
        /// One context per instance, used on the worker thread both to read audits and to save
        /// their transmission rows; the static m_connectionString is initialized before this
        /// instance field.
        /// </summary>
        mmDbServiceDataContext m_db = new mmDbServiceDataContext(m_connectionString);
        private bool m_sendPrice=false;
        /// <summary>
        /// A zero value turns off the matching limit: the price and count checks in
        /// SendToWebService, or the per-run cap in m_processEntries_DoWork.
        /// </summary>
        private decimal m_maxValidPrice=0;
        private int m_maxRecordCount = 0;
        private int m_maxValidCount = 0;
        private string m_storeNumber=string.Empty;
        private int m_posSystem = (int)POS.Gallalin;
        private int m_retryCount = 3;

        /// <summary>
        /// Only stores the limits; nothing is sent until ProcessEntries is called. storeNumber goes
        /// into every request, and retryCount sets how many failed calls are retried for each
        /// record.
        /// </summary>
        public CustomerLink (string storeNumber, bool sendPrice, int retryCount, decimal maxValidPrice, int maxValidCount, int maxRecordCount)
        {
            m_retryCount = retryCount;
            m_storeNumber = storeNumber;
            m_sendPrice = sendPrice;
            m_maxValidPrice = maxValidPrice;
            m_maxValidCount = maxValidCount;
            m_maxRecordCount = maxRecordCount;            
        }

        /// <summary>
        /// The arguments are stored before IsBusy is checked, so a call made during a running sync
        /// changes the static values but does not start a second run.
        /// </summary>
        public void SyncronizeDatabase(string netDir, string merchantMagicSqlConnectionString)
        {
            m_netDir = netDir;
            m_merchantMagicSqlConnectionString = merchantMagicSqlConnectionString;
            // The worker and its handlers are created once, so repeated calls do not attach
            // duplicate handlers.
            if (null == m_syncronizeDatabase)
            {
                m_syncronizeDatabase = new BackgroundWorker();
                m_syncronizeDatabase.DoWork += new DoWorkEventHandler(m_syncronizeDatabase_Dowork);
                m_syncronizeDatabase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_syncronizeDatabase_RunWorkerCompleted);
                // BackgroundWorker required settings
                m_syncronizeDatabase.WorkerSupportsCancellation = false;
                m_syncronizeDatabase.WorkerReportsProgress = false;
            }
            if (false == m_syncronizeDatabase.IsBusy)
            {
                m_syncronizeDatabase.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs after DoWork ends; an exception rethrown by DoWork arrives here as e.Error and is
        /// logged as a warning before being passed on.
        /// </summary>
        void m_syncronizeDatabase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Cancelled)
            {
                Log.Info("SyncronizeDatabase", "Canceled");
            }
            else if (e.Error != null)
            {
                Log.Warning("SyncronizeDatabase", "Error: " + e.Error.Message);
            }
            else
            {
                Log.Trace  ("SyncronizeDatabase", "Done");
            }
            if (null != SyncronizeDatabaseCompleted)
            {
                SyncronizeDatabaseCompleted (sender, e);
            }
        }

        /// <summary>
        /// Each mmCore step reports failure by returning 0. A failure is logged and the next step
        /// still runs, so Syncronize is called even if setup failed. Exceptions are logged and
        /// rethrown so the completion handler sees them.
        /// </summary>
        public void m_syncronizeDatabase_Dowork(object sender, DoWorkEventArgs e)
        {
            Log.Debug("SyncronizeDatabase", "Starting");
            try
            {
                if (0 == mmCore.SyncronizeDatabase.SetNetFileDir(m_netDir))
                {
                    Log.Error("SyncronizeDatabase", "SetNetFileDir Failed");
                }
                if (0 == mmCore.SyncronizeDatabase.SetSQLConnectionString(m_merchantMagicSqlConnectionString))
                {
                    Log.Error("SyncronizeDatabase", "SetSQLConnectionString Failed");
                }
                if (0 == mmCore.SyncronizeDatabase.Syncronize())
                {
                    Log.Error("SyncronizeDatabase", "Syncronize Failed");
                }
            }
            catch (Exception ex)
            {
                Log.Error("SyncronizeDatabase", ex.Message);
                throw;
            }
            Log.Debug("SyncronizeDatabase", "Done");
        }

        /// <summary>
        /// Cancellation is cooperative: DoWork checks CancellationPending before each record, so a
        /// record already being sent, including its 30-second retry waits, finishes first.
        /// </summary>
        public void ProcessEntriesCancel()
        {
            if (null != m_processEntries && m_processEntries.WorkerSupportsCancellation == true)
            {
                // Cancel the asynchronous operation.
                if (m_processEntries.IsBusy == true)
                {
                    m_processEntries.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Starts a run unless one is already in progress, in which case the call does nothing.
        /// </summary>
        public void ProcessEntries()
        {
            if (null == m_processEntries)
            {
                m_processEntries = new BackgroundWorker();
                m_processEntries.DoWork += new DoWorkEventHandler(m_processEntries_DoWork);
                m_processEntries.ProgressChanged += new ProgressChangedEventHandler(m_processEntries_ProgressChanged);
                m_processEntries.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_processEntries_RunWorkerCompleted);
                // BackgroundWorker required settings
                m_processEntries.WorkerSupportsCancellation = true;
                m_processEntries.WorkerReportsProgress = true;
            }
            if (false == m_processEntries.IsBusy)
            {
                m_processEntries.RunWorkerAsync();
            }
        }

        void m_processEntries_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Cancelled)
            {
                Log.Info("ProcessEntries", "Canceled");
            }
            else if (e.Error != null)
            {
                Log.Warning("ProcessEntries", "Error: " + e.Error.Message);
            }
            else
            {
                Log.Trace("ProcessEntries", "Done");
            }
            if (null != ProcessEntriesCompleted)
            {
                ProcessEntriesCompleted (sender,e);
            }
        }

        /// <summary>
        /// Attached so the ReportProgress calls in DoWork have a target; the values are ignored.
        /// </summary>
        void m_processEntries_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // we do not use progress yet.
        }

        /// <summary>
        /// Sends each pending audit row and records the outcome, stopping on cancellation, on an
        /// Error status, or when m_maxRecordCount rows have been accepted. itemCount counts rows
        /// attempted; successCount counts rows with status OK.
        /// </summary>
        void m_processEntries_DoWork(object sender, DoWorkEventArgs e)
        {
            int successCount = 0;
            int itemCount = 0;
            BackgroundWorker worker = sender as BackgroundWorker;
            STATUS status = STATUS.Unknown;
            string message = string.Format("POS={0},Store Number={1}", m_posSystem,m_storeNumber);
            Log.Debug("SendToWebService",message);

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {

                try  
                {
                    // Resume point: the highest audit ID already written to ProductAuditTxes. Max
                    // over an empty table yields null, which becomes 0 so that every audit row is
                    // read.
                    long? maxId = m_db.ProductAuditTxes.Select(ProductAuditTx => ProductAuditTx.ProductAudit_ID).Max();
                    if (false == maxId.HasValue)
                    {
                        maxId = 0;
                    }
                    // Example: with transmissions recorded up to ID 120, rows 121 and above are
                    // fetched. A row whose send ended in Error gets no ProductAuditTx and stops
                    // the loop, so a later run reads that row again.
                    var productAudits = from productAudit in m_db.ProductAudits where productAudit.ID > maxId select productAudit;
                    foreach (ProductAudit productAudit in productAudits)
                    {
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            break;
                        }
                        itemCount++;
                        ProductAuditTx productItemTx = new ProductAuditTx();
                        // SendToWebService fills in productItemTx, including TxStatus, whatever
                        // the outcome.
                        status = SendToWebService(productAudit,ref productItemTx);
                        if (STATUS.OK == status)
                        {
                            successCount ++;
                        }
                        // OK and Rejected rows are both saved, which moves the resume point past
                        // them, so a Rejected row is not sent again.
                        if (STATUS.Error != status)
                        {
                            m_db.ProductAuditTxes.InsertOnSubmit(productItemTx);
                            try
                            {
                                // A failed save is logged and the loop goes on with the next
                                // record.
                                m_db.SubmitChanges();
                            }
                            catch (Exception ex)
                            {
                               // Taken back off the context, so that it does not fail every later save.
                               m_db.ProductAuditTxes.DeleteOnSubmit(productItemTx);
                               Log.Error("ProcessEntries", "Error writing to db", ex);
                            }
                            // Fires once for every 1000th accepted record, with the percentage of
                            // the records so far that were accepted.
                            if (STATUS.OK == status && 0 == (successCount % 1000))
                            {
                                // Integer percentage: 1000 accepted out of 1250 attempted gives
                                // 1000*100/1250 = 80.
                                worker.ReportProgress(successCount * 100 / itemCount);
                                message = string.Format("{0} of {1} records accepted", successCount, itemCount);
                                Log.Info("ProcessEntries", message);
                            }
                        }
                        // Error covers StoreNotFound, an empty response, exhausted retries,
                        // security negotiation failures and processing errors; the whole run stops
                        // at the first one.
                        if (STATUS.Error == status)
                        {
                            Log.Error("ProcessEntries", "Error from webservice");
                            break;
                        }
                        // A limit of zero means no limit. With a limit of 500 the loop stops after
                        // the 500th accepted record.
                        if (0 != m_maxRecordCount)
                        {
                            if (successCount >= m_maxRecordCount)
                            {
                                message = string.Format("Max Records [{0}] Sent. Process terminated {0}", m_maxRecordCount);
                                Log.Info("ProcessEntries", message);
                                break;
                            }
                        }
                    }
                    message = string.Format("{0} of {1} records sent", successCount, itemCount);
                    Log.Info("ProcessEntries", message);
                }
                catch (Exception ex)
                {
                    // Query or context failures end the run; rethrowing hands them to the
                    // completion handler in e.Error.
                    Log.Error("ProcessEntries", "Error processing db", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds a one-transaction request for the audit row, checks its count and price, calls
        /// WriteUpdates with retries, and classifies the response. As a side effect productItemTx
        /// is filled in, ending with TxStatus equal to the returned status.
        /// </summary>
        STATUS SendToWebService(ProductAudit productAudit, ref ProductAuditTx productItemTx)
        {
            STATUS status = STATUS.Unknown;
            int errorCount = 0;
            int transactionType = 0;
            long transactionNumber =0;
            int quantity = 0;
            decimal price = 0;

            Log.Debug("SendToWebService", "Sending");
            // A new client is created for each record and aborted at the end whatever the outcome.
            InventoryUpdateClient webSvc = new InventoryUpdateClient();
            StoreInfo storeInfo = new StoreInfo ();
            storeInfo.storeNumber = m_storeNumber;
            storeInfo.POS = m_posSystem;
            // The count is 1 because exactly one detail line is sent; it is also copied into
            // TxNumber.
            storeInfo.transactionCount = 1;
            
            InventoryQueueDetails[] inventoryQueueDetails = new InventoryQueueDetails[1];
            Array.Resize(ref storeInfo.transaction, 1);
            inventoryQueueDetails[0] = new InventoryQueueDetails();

            string barCode = productAudit.Barcode;
            DateTime transactionTime;
            if (productAudit.UpdateDate.HasValue)
            {
                transactionTime = productAudit.UpdateDate.Value;
            }
            else
            {
                // Rows without an UpdateDate are sent with the local time of sending.
                transactionTime = DateTime.Now;
            }
            // A null TransactionType maps to Unknown, so the row is rejected below.
            transactionType = (int)GetTransactionType(productAudit.TransactionType ?? (int)CvTransactionType.Unknown);
            // Normal, with InvalidCount and InvalidPrice or-ed in below for out-of-bounds values.
            productItemTx.TxType = (int)TXTYPE.Normal;
            int adjustment;
            // Count check: with m_maxValidCount 100, an AdjustNew of -250 is sent as 0 and TxType
            // becomes Normal|InvalidCount = 5. The record is still sent.
            if (null != productAudit.AdjustNew)
            {
                adjustment = productAudit.AdjustNew.Value;
                // if the adjustment is very high, do not process
                if (0 < m_maxValidCount)
                {
                    if (Math.Abs(adjustment) > m_maxValidCount)
                    {
                        adjustment = 0;
                        productItemTx.TxType |= (int)TXTYPE.InvalidCount;
                    }
                }
                // Only inventory adjustments keep the sign: an AdjustNew of -3 is sent as -3 for
                // ManualAdjustNew but as 3 for a sale or a purchase.
                if ((int)TransactionType.InventoryAdjustment == transactionType)
                {
                    quantity = adjustment;
                }
                else
                {
                    quantity = Math.Abs(adjustment);
                }
            }
            else
            {
                quantity = 0;
                productItemTx.TxType |= (int)TXTYPE.InvalidCount;
            }
            if (m_sendPrice)
            {
                // A null Price is sent as 0 and flagged, as a null count is. When m_sendPrice is
                // false, price stays 0 and no limit check runs.
                if (null == productAudit.Price)
                {
                    productItemTx.TxType |= (int)TXTYPE.InvalidPrice;
                }
                // The sign is dropped before the limit check, so -12.50 is sent as 12.50. With
                // m_maxValidPrice 1000, a price of 1500 is sent as 0 with InvalidPrice set.
                price = Math.Abs(productAudit.Price ?? 0);
                if (0 < m_maxValidPrice)
                {
                    if (price > m_maxValidPrice)
                    {
                        price = 0;
                        productItemTx.TxType |= (int)TXTYPE.InvalidPrice;
                    }
                }
            }
            // The audit ID is used as transaction number, line number and ProductAudit_ID. That
            // last use links the saved row to its audit row and sets where the next run resumes.
            transactionNumber = productAudit.ID;

            inventoryQueueDetails[0].EAN = barCode;
            inventoryQueueDetails[0].transactionNumber = transactionNumber;
            inventoryQueueDetails[0].lineNumber = transactionNumber;
            inventoryQueueDetails[0].transactionTime = transactionTime;
            inventoryQueueDetails[0].transactionType = transactionType;
            inventoryQueueDetails[0].quantity = quantity;
            inventoryQueueDetails[0].price = price;
            storeInfo.transaction = inventoryQueueDetails;

            productItemTx.ProductAudit_ID = transactionNumber;
            productItemTx.TxDateTime = DateTime.Now;
            // Stays as "Unknown" if no non-empty response arrives. It is replaced by the service's
            // response text below, or emptied for unmapped types.
            productItemTx.TxResponce = "Unknown";
            productItemTx.TxNumber = storeInfo.transactionCount;

            string exceptionMessage = string.Empty;
            // An Unknown transaction type means GetTransactionType found no mapping. The row is
            // marked Rejected without calling the service, so it is logged and never retried.
            if ((int)TransactionType.Unknown != transactionType)
            {
                // The loop runs until some branch sets a status; a failed call is retried up to
                // m_retryCount times.
                while (status == STATUS.Unknown)
                {
                    try
                    {
                        Log.Debug("SendToWebService", "WriteUpdates");
                        string responce = string.Empty;
                        try
                        {
                            // Built before the call so that a security failure can be logged with
                            // the request's identifying values.
                            exceptionMessage = string.Format("POS={0},storeNumber={1},transactionCount={2},transactionNumber={3},transactionTime={4}",
                            storeInfo.POS, storeInfo.storeNumber, storeInfo.transactionCount,
                             transactionNumber, transactionTime);       
                            responce = webSvc.WriteUpdates(storeInfo.POS, ref storeInfo.storeNumber, storeInfo.transactionCount, storeInfo.transaction);                    
                            // An empty or null response is an Error, like StoreNotFound.
                            if (string.IsNullOrEmpty(responce))
                            {
                                status = STATUS.Error;
                            }
                        }
                        catch (System.ServiceModel.Security.SecurityNegotiationException ex)
                        {
                            // Security negotiation failures are not retried; the status becomes
                            // Error at once.
                            errorCount = m_retryCount; 
                            Log.Error("SendToWebService", exceptionMessage ,ex);
                            status = STATUS.Error;

                        }                        
                        catch (Exception ex)
                        {
                            // Retry example with m_retryCount 3: failures 1 to 3 each wait 30
                            // seconds and try again, and the 4th sets Error, so there are up to
                            // four calls and 90 seconds of waiting. With 0, the first failure is
                            // final.
                            errorCount++;
                            if (errorCount > m_retryCount)
                            {
                                Log.Warning("SendToWebService", "Send Error",ex);
                                status = STATUS.Error;
                            }
                            else
                            {
                                string m =  string.Format("Send Error, Retry {0} of {1}", errorCount,m_retryCount);
                                Log.Error("SendToWebService", m,ex);
                                System.Threading.Thread.Sleep(30000);
                            }

                        }
                        if (false == string.IsNullOrEmpty(responce))
                        {
                            string r = string.Format ("TxNo={0},TxType={1},Response={2}", transactionNumber, transactionType, responce);
                            Log.Trace("SendToWebService",r);
                            productItemTx.TxResponce = responce;
                            // Checked in this order: StoreNotFound is Error, which stops the run;
                            // 0TransactionsCompleted is recorded as Rejected; any other text
                            // counts as OK.
                            if (responce.Contains("StoreNotFound"))
                            {
                                status = STATUS.Error;
                            }
                            else if (responce.Contains ("0TransactionsCompleted"))
                            {
                                status = STATUS.Rejected;

                            }
                            else
                            {
                                status = STATUS.OK;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures outside the WriteUpdates call, such as in logging or response
                        // handling, end the loop with Error and are not retried.
                        string message = "Send Error, Processing Error";
                        Log.Error("SendToWebService", message,ex);
                        status = STATUS.Error;
                    }
                }
            }
            else
            {
                status = STATUS.Rejected;
                productItemTx.TxResponce = "";

            }
            // Each record has its own client; Abort releases its channel and never throws.
            webSvc.Abort();
            productItemTx.TxStatus = (int)status;
            return status;
        }


        /// <summary>
        /// Maps a source code to the service's transaction type. Nine codes have a mapping; every
        /// Used code, every transfer, consignment, trade-in and direct-buy code, and any integer
        /// outside the enum yields Unknown.
        /// </summary>
        private TransactionType GetTransactionType(int transactionType)
        {
            TransactionType transaction = TransactionType .Unknown ;

            try
            {
                // Casting an int outside the defined values still succeeds; such a value falls to
                // the default branch and stays Unknown.
                CvTransactionType cvTransaction = (CvTransactionType)transactionType;
                // map from Gallalin transaction type to Customer link transaction type.
                switch (cvTransaction)
                {
                    // initialize, InvAddNew and InvDelNew all become InventoryReconciliation, so
                    // the service sees no difference between them.
                    case CvTransactionType.initialize:
                        transaction = TransactionType.InventoryReconciliation;
                        break;

                    case CvTransactionType.sellNew:
                        transaction = TransactionType.CustomerPurchase;
                        break;

                    case CvTransactionType.SellUsed:
                        break;

                    case CvTransactionType.ReceiveNoPO:
                        transaction = TransactionType.StorePurchase;
                        break;

                    case CvTransactionType.ReceiveWithPO:
                        transaction = TransactionType.StorePurchase;
                        break;

                    case CvTransactionType.TransferInNew:
                        break;

                    case CvTransactionType.TransferInUsed:
                        break;

                    case CvTransactionType.TransferOutNew:
                        break;

                    case CvTransactionType.TransferOutUsed:
                        break;

                    case CvTransactionType.ConsignmentUsed:
                        break;

                    case CvTransactionType.ConsignmentNew:
                        break;

                    case CvTransactionType.VoidConsignmentUsed:
                        break;

                    case CvTransactionType.VoidConsignmentNew:
                        break;

                    case CvTransactionType.RefundNew:
                        transaction = TransactionType.CustomerReturn;
                        break;

                    case CvTransactionType.RefundUsed:
                        break;

                    case CvTransactionType.ManualAdjustNew:
                        transaction = TransactionType.InventoryAdjustment;
                        break;

                    case CvTransactionType.ManualAdjustUsed:
                        break;

                    case CvTransactionType.RepairInUsed:
                        break;

                    case CvTransactionType.RepairOutUsed:
                        break;

                    case CvTransactionType.ReturntoManufNew:
                        transaction = TransactionType.StoreReturn;
                        break;

                    case CvTransactionType.ReturntoManufUsed:
                        break;

                    case CvTransactionType.TradeInUsed:
                        break;

                    case CvTransactionType.TradeInNew:
                        break;

                    case CvTransactionType.DirectBuyUsed:
                        break;

                    case CvTransactionType.DirectBuyNew:
                        break;

                    case CvTransactionType.InvAddNew:
                        transaction = TransactionType.InventoryReconciliation;
                        break;

                    case CvTransactionType.InvDelNew:
                        transaction = TransactionType.InventoryReconciliation;
                        break;

                    case CvTransactionType.InvAddUsed:
                        break;

                    case CvTransactionType.InvDelUsed:
                        break;

                    default:
                        break;
                }

            }
            catch (Exception)
            {
                transaction = TransactionType.Unknown;
            }

            return transaction;
        }

    }
}
