using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;

[ServiceContract(Namespace = "soap.server.StockQuoteAxis_Wmq", ConfigurationName = "StockQuoteAxis")]
[GeneratedCode("System.ServiceModel", "3.0.0.0")]
public interface StockQuoteAxis
{
    [XmlSerializerFormat(Style = OperationFormatStyle.Rpc, Use = OperationFormatUse.Encoded)]
    [OperationContract(IsOneWay = true, Action = "*")]
    void getQuoteOneWay(string in0);
}

[DebuggerStepThrough]
[GeneratedCode("System.ServiceModel", "3.0.0.0")]
public class StockQuoteAxisClient : ClientBase<StockQuoteAxis>, StockQuoteAxis
{
    public StockQuoteAxisClient()
    {
    }

    public StockQuoteAxisClient(string endpointConfigurationName)
        : base(endpointConfigurationName)
    {
    }

    public StockQuoteAxisClient(string endpointConfigurationName, string remoteAddress)
        : base(endpointConfigurationName, remoteAddress)
    {
    }

    public StockQuoteAxisClient(string endpointConfigurationName, EndpointAddress remoteAddress)
        : base(endpointConfigurationName, remoteAddress)
    {
    }

    public StockQuoteAxisClient(Binding binding, EndpointAddress remoteAddress)
        : base(binding, remoteAddress)
    {
    }

    public void getQuoteOneWay(string in0)
    {
        Channel.getQuoteOneWay(in0);
    }
}
