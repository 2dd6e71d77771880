namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        /// <summary>
        /// The zone key and the display label differ in casing and spacing, so the two are not
        /// interchangeable.
        /// </summary>
        public class  DNS
        {
            //ProductName

            public const string DnsZones = "dnszones";

            //for websites in  disk usage report
            public const string DnsZonesInWebsiteReport = "DNS Zones";
        }
    }
}
