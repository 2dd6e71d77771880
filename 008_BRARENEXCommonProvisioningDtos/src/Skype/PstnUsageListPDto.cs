namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// PSTN usage list provisioning data transfer object.
    /// </summary>
    public class PstnUsageListPDto : StatusPDto
    {
        /// <summary>
        /// PSTN usage list.
        /// </summary>
        public System.Collections.Generic.List<string> PstnUsage;
    }
}
