// Stand-in for the remote inventory web service: a Mono WCF service on basicHttpBinding that hosts
// the IInventoryUpdate contract at the address of its config (127.0.0.1 only). It knows the store
// numbers given on its command line and answers WriteUpdates from what it is sent.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using mmFundamental.InventoryUpdateService;

namespace InventoryUpdateService
{
    public class InventoryUpdate : IInventoryUpdate
    {
        /// <summary>The store numbers that the service knows.</summary>
        public static readonly List<string> Stores = new List<string>();

        /// <summary>Every transaction line accepted so far.</summary>
        public static readonly List<InventoryQueueDetails> Received = new List<InventoryQueueDetails>();

        public StoreResponse WriteUpdates(StoreInfo request)
        {
            var response = new StoreResponse();
            response.storeNumber = Stores.Find(store => String.Equals(store, request.storeNumber, StringComparison.OrdinalIgnoreCase));
            if (null == response.storeNumber)
            {
                response.storeNumber = request.storeNumber;
                response.WriteUpdatesResult = "StoreNotFound";
                return response;
            }
            int accepted = 0;
            foreach (InventoryQueueDetails line in request.transaction ?? new InventoryQueueDetails[0])
            {
                // The service's transaction types run from StorePurchase (1) to InventoryReconciliation (6).
                if (String.IsNullOrEmpty(line.EAN) || line.transactionType < 1 || line.transactionType > 6)
                    continue;
                lock (Received)
                    Received.Add(line);
                Console.WriteLine("Store {0}: transaction {1} line {2} at {3}, type {4}, EAN {5}, quantity {6}, price {7}",
                    response.storeNumber, line.transactionNumber, line.lineNumber, line.transactionTime,
                    line.transactionType, line.EAN, line.quantity, line.price);
                accepted++;
            }
            response.WriteUpdatesResult = accepted + "TransactionsCompleted";
            return response;
        }

        public GetTransactionRowsResponse GetTransactionRows(GetTransactionRowsRequest request)
        {
            return new GetTransactionRowsResponse();
        }

        static void Main(string[] args)
        {
            Stores.AddRange(args);
            var host = new ServiceHost(typeof(InventoryUpdate));
            host.Open();
            Console.WriteLine("Listening at {0} for stores {1}", host.Description.Endpoints[0].Address, String.Join(", ", args));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
