// A stand-in for the ID manager service, which can't be had here: it hosts IDManagerService until the process is stopped.
namespace IDManager.Service
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using IDManager.ServiceContracts;

    /// <summary>
    /// Starts the stand-in service.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The base address when no argument gives one.
        /// </summary>
        public const string DefaultBaseAddress = "http://localhost:8733/";

        /// <summary>
        /// Serves the base address of the first argument, else the default one, until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0] : DefaultBaseAddress;
            Open(baseAddress);
            Console.WriteLine("ID manager stand-in service at " + baseAddress);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Opens a host of a new service with the endpoints IDManager and IDAdministration under the base address.
        /// </summary>
        public static ServiceHost Open(string baseAddress)
        {
            ServiceHost host = new ServiceHost(new IDManagerService(), new Uri(baseAddress));
            host.AddServiceEndpoint(typeof(IIDManager), new BasicHttpBinding(), "IDManager");
            host.AddServiceEndpoint(typeof(IIDAdministration), new BasicHttpBinding(), "IDAdministration");
            host.Open();
            return host;
        }
    }
}
