// Stand-in for the SOAP stock-quote service, which can't be had here: hosts the StockQuoteAxis
// contract on basicHttpBinding and prints each symbol that getQuoteOneWay receives.
using System;
using System.ServiceModel;
using System.Threading;

public class StockQuoteService : StockQuoteAxis
{
    public void getQuoteOneWay(string in0)
    {
        Console.WriteLine(in0);
    }

    static void Main(string[] args)
    {
        string address = args.Length > 0 ? args[0] : "http://localhost:8124/StockQuote";
        ServiceHost host = new ServiceHost(typeof(StockQuoteService));
        host.AddServiceEndpoint(typeof(StockQuoteAxis), new BasicHttpBinding(), address);
        host.Open();
        Thread.Sleep(Timeout.Infinite);
    }
}
