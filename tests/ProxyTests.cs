/*
 * Checks the two clients end to end against IDManagerService hosted in process on a free loopback
 * port. Each test gets its own host and clients from the constructor and closes them in Dispose,
 * so counters and their numbering start empty in every test. Tests add counters through the Add
 * helper, then assert the IDs, listings and faults the service returns.
 */
namespace IDManager.Tests
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel;
    using IDManager.DataContracts;
    using IDManager.Proxy;
    using IDManager.Service;
    using Xunit;

    /// <summary>
    /// Calls of both proxies against the stand-in service hosted on a loopback port.
    /// </summary>
    public class ProxyTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the address is ready for Open.
        /// The trailing slash lets the endpoint names be appended directly.
        /// </summary>
        private readonly string baseAddress = "http://localhost:" + FreePort() + "/";
        private readonly ServiceHost host;
        private readonly IDManagerClient manager;
        private readonly IDAdministrationClient administration;

        public ProxyTests()
        {
            this.host = Program.Open(this.baseAddress);
            this.manager = new IDManagerClient(new BasicHttpBinding(), new EndpointAddress(this.baseAddress + "IDManager"));
            this.administration = new IDAdministrationClient(new BasicHttpBinding(), new EndpointAddress(this.baseAddress + "IDAdministration"));
        }

        public void Dispose()
        {
            this.manager.Close();
            this.administration.Close();
            this.host.Close();
        }

        [Fact]
        public void GetNextIDHandsOutTheValuesInTurn()
        {
            this.Add("order", 1);
            Assert.Equal("1", this.manager.GetNextID("order", null));
            Assert.Equal("2", this.manager.GetNextID("order", null));
        }

        [Fact]
        public void ShowNextIDTakesNothing()
        {
            this.Add("order", 7);
            Assert.Equal("7", this.manager.ShowNextID("order", null));
            Assert.Equal("7", this.manager.ShowNextID("order", null));
            Assert.Equal("7", this.manager.GetNextID("order", null));
        }

        [Fact]
        public void ReleaseIDHandsTheValueOutAgain()
        {
            this.Add("order", 1);
            this.manager.GetNextID("order", null);
            this.manager.GetNextID("order", null);
            // After 1 and 2 are taken, giving back 1 puts it ahead of the next value 3, so the
            // takes return 1 and then 3.
            this.manager.ReleaseID("order", null, "1");
            Assert.Equal("1", this.manager.ShowNextID("order", null));
            Assert.Equal("1", this.manager.GetNextID("order", null));
            Assert.Equal("3", this.manager.GetNextID("order", null));
        }

        [Fact]
        public void AddCounterNumbersTheCounters()
        {
            // Numbers start at 1 because each test gets a new service whose last number is 0.
            Assert.Equal(1, this.Add("order", 1));
            Assert.Equal(2, this.Add("invoice", 1, Pair("site", "north")));
        }

        [Fact]
        public void GetCountersFiltersByNameAndContext()
        {
            this.Add("order", 1, Pair("site", "north"));
            this.Add("order", 1, Pair("site", "south"));
            this.Add("invoice", 1);
            // This take moves the north counter's stored value from 1 to 2, while the south
            // counter stays at 1.
            this.manager.GetNextID("order", new[] { Pair("site", "north") });

            CounterInfo north = Assert.Single(this.administration.GetCounters("order", new[] { Pair("site", "north") }));
            Assert.Equal(2, north.Value);
            // A null context matches every context and a null name every name, which gives counts
            // of 2 and 3.
            Assert.Equal(2, this.administration.GetCounters("order", null).Length);
            Assert.Equal(3, this.administration.GetCounters(null, null).Length);
        }

        [Fact]
        public void NullifyCounterRemovesIt()
        {
            this.Add("order", 1);
            this.administration.NullifyCounter("order", null);
            Assert.Empty(this.administration.GetCounters("order", null));
        }

        [Fact]
        public void ReviseCounterTakesTheNewNameContextAndValue()
        {
            this.Add("order", 1);
            // The old counter's value 0 plays no part: its name and empty context locate the
            // stored counter, which then takes the new name, context and value.
            this.administration.ReviseCounter(Counter("bill", 100, Pair("site", "north")), Counter("order", 0));
            Assert.Empty(this.administration.GetCounters("order", null));
            Assert.Equal("100", this.manager.GetNextID("bill", new[] { Pair("site", "north") }));
        }

        [Fact]
        public void ServiceFaultsReachTheCaller()
        {
            Assert.Contains("No counter named none", Assert.ThrowsAny<FaultException>(() => this.manager.GetNextID("none", null)).Message);
            this.Add("order", 1, Pair("site", "north"), Pair("year", "2026"));
            // The same pairs in another order count as the same context, because contexts are
            // compared after their pairs are sorted.
            Assert.Contains("stored in that context already", Assert.ThrowsAny<FaultException>(() => this.Add("order", 5, Pair("year", "2026"), Pair("site", "north"))).Message);
            this.Add("invoice", 1);
            // This empty context equals the empty one the helper gave invoice, so the add faults.
            // The stored counter still hands out 1.
            Assert.ThrowsAny<FaultException>(() => this.administration.AddCounter(new CounterInfo { Name = "invoice", Context = new NameValuePair[0] }));
            Assert.Equal("1", this.manager.GetNextID("invoice", new NameValuePair[0]));
        }

        [Fact]
        public void ClosedOrAbortedProxyWorksOnItsNextCall()
        {
            this.Add("order", 1);
            this.manager.Close();
            // The counter keeps its state in the service, so the IDs continue from 1 to 2 across
            // Close and Abort.
            Assert.Equal("1", this.manager.GetNextID("order", null));
            this.manager.Abort();
            Assert.Equal("2", this.manager.GetNextID("order", null));
            this.administration.Abort();
            Assert.Single(this.administration.GetCounters("order", null));
        }

        [Fact]
        public void CallWithNoServiceEndsInEndpointNotFound()
        {
            // Nothing listens on a freshly found free port, so the call cannot connect.
            IDManagerClient client = new IDManagerClient(new BasicHttpBinding(), new EndpointAddress("http://localhost:" + FreePort() + "/IDManager"));
            Assert.Throws<EndpointNotFoundException>(() => client.GetNextID("order", null));
        }

        /// <summary>
        /// With no pairs given, params makes the context an empty array, which the service treats
        /// like null.
        /// </summary>
        private short Add(string name, long value, params NameValuePair[] context)
        {
            return this.administration.AddCounter(Counter(name, value, context));
        }

        private static CounterInfo Counter(string name, long value, params NameValuePair[] context)
        {
            return new CounterInfo { Name = name, Value = value, Context = context };
        }

        private static NameValuePair Pair(string name, string value)
        {
            return new NameValuePair { Name = name, Value = value };
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused port, and stopping the listener frees that
            // port for the host.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
