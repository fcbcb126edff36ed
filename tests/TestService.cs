using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using InventoryUpdateService;
using mmFundamental.InventoryUpdateService;

namespace mmTests
{
    static class TestService
    {
        static ServiceHost s_host;

        /// <summary>
        /// Hosts the web service's stand-in in this process, once, at the address of the config's
        /// client endpoint, knowing store MM1; and forgets what it has received so far.
        /// </summary>
        public static void Start()
        {
            lock (InventoryUpdate.Received)
            {
                InventoryUpdate.Received.Clear();
                if (null != s_host)
                    return;
                var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
                InventoryUpdate.Stores.Add("MM1");
                s_host = new ServiceHost(typeof(InventoryUpdate));
                // Served on WCF's own threads, not on the synchronisation context of the test that opens it.
                s_host.Description.Behaviors.Find<ServiceBehaviorAttribute>().UseSynchronizationContext = false;
                s_host.AddServiceEndpoint(typeof(IInventoryUpdate), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, client.Endpoints[0].Address);
                s_host.Open();
            }
        }
    }
}
