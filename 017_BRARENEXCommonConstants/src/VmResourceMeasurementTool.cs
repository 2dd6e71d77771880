namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Keys naming the tool used to meter machine resources.
    /// </summary>
    public class VmResourceMeasurementTool
    {
        /// <summary>
        /// BRARENEX vCloud metering tool.
        /// </summary>
        public const string HcMetering = "hc-metering";

        /// <summary>
        /// BRARENEX 3rd party metering tool
        /// </summary>
        public const string ThirdPartyMetering = "thirdparty-metering";
    }
}
