// Sends a one-way quote request for each symbol on the command line, to the endpoint that App.config names.
public class StockQuoteExample
{
    static void Main(string[] args)
    {
        StockQuoteAxisClient client = new StockQuoteAxisClient("StockQuoteAxis");
        foreach (string symbol in args)
        {
            client.getQuoteOneWay(symbol);
        }
        client.Close();
    }
}
