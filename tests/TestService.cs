using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using InventoryUpdateService;
using mmFundamental.InventoryUpdateService;

namespace mmTests
{
    /// <summary>
    /// The web service's stand-in, or, while Answer is set, a service that answers each WriteUpdates with it.
    /// </summary>
    public class TestInventoryUpdate : IInventoryUpdate
    {
        public static string Answer;

        public StoreResponse WriteUpdates(StoreInfo request)
        {
            return null == Answer ? new InventoryUpdate().WriteUpdates(request) : new StoreResponse { storeNumber = request.storeNumber, WriteUpdatesResult = Answer };
        }

        public GetTransactionRowsResponse GetTransactionRows(GetTransactionRowsRequest request)
        {
            return new InventoryUpdate().GetTransactionRows(request);
        }
    }

    static class TestService
    {
        static ServiceHost s_host;

        /// <summary>
        /// Hosts the web service's stand-in in this process, once, at the address of the config's
        /// client endpoint, knowing store MM1; and forgets what it has received so far and any Answer.
        /// </summary>
        public static void Start()
        {
            lock (InventoryUpdate.Received)
            {
                InventoryUpdate.Received.Clear();
                TestInventoryUpdate.Answer = null;
                if (null != s_host)
                    return;
                var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
                InventoryUpdate.Stores.Add("MM1");
                s_host = new ServiceHost(typeof(TestInventoryUpdate));
                // Served on WCF's own threads, not on the synchronisation context of the test that opens it.
                s_host.Description.Behaviors.Find<ServiceBehaviorAttribute>().UseSynchronizationContext = false;
                s_host.AddServiceEndpoint(typeof(IInventoryUpdate), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, client.Endpoints[0].Address);
                s_host.Open();
            }
        }
    }
}
