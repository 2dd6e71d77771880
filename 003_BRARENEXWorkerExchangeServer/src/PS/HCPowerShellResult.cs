namespace BRARENEX.Worker.ExchangeServer.PS
{
    /// <summary>
    /// What a PowerShell run gave: the error text collected from the error stream and the text of the output.
    /// </summary>
    public class HCPowerShellResult<T>
    {
        public string Error { get; set; }

        public string Response { get; set; }
    }
}
