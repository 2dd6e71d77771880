namespace BRARENEX.Common.Hooks.Interfaces
{
    /// <summary>
    /// Hook the control panel loads for a payment gateway it sends the payment to (004): the request made from the
    /// panel's input (JSON), and the gateway's answer read back for the panel.
    /// </summary>
    public interface IThirdPartyGateway
    {
        string ConstructRequestUrl(string jsonInput);

        string ParseResponse(string gatewayResponse, string jsonInput);
    }
}
