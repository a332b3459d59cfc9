/*
 * Hosts a WCF service in the test process on a free loopback port, sends two symbols through
 * StockQuoteAxisClient and checks they arrive in order. One-way calls return before the service
 * handles them, so the test waits on a blocking collection.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Xunit;

namespace Tests
{
	public class StockQuoteAxisTests
	{
		/// <summary>
		/// Single instance mode makes the host dispatch to the object passed in, so the test reads
		/// Symbols from that same instance.
		/// </summary>
		[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
		class Service : StockQuoteAxis
		{
			public readonly BlockingCollection<string> Symbols = new BlockingCollection<string>();

			public void getQuoteOneWay(string in0)
			{
				Symbols.Add(in0);
			}
		}

		[Fact]
		public void SendsSymbolsOneWay()
		{
			// Port 0 makes the OS choose a free port, and the listener is stopped so the HTTP host
			// can bind it.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			string url = "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/StockQuote";
			listener.Stop();

			var service = new Service();
			var host = new ServiceHost(service);
			host.AddServiceEndpoint(typeof(StockQuoteAxis), new BasicHttpBinding(), url);
			host.Open();
			try
			{
				var client = new StockQuoteAxisClient(new BasicHttpBinding(), new EndpointAddress(url));
				client.getQuoteOneWay("ACME");
				client.getQuoteOneWay("GLOBEX");
				client.Close();
				string first, second;
				Assert.True(service.Symbols.TryTake(out first, 10000));
				Assert.True(service.Symbols.TryTake(out second, 10000));
				Assert.Equal(new[] { "ACME", "GLOBEX" }, new[] { first, second });
			}
			finally
			{
				host.Close();
			}
		}
	}
}
