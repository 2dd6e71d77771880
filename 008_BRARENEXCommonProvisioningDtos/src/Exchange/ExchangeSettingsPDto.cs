/*
 * Carries the connection settings for an Exchange server and Active Directory, and inherits status
 * fields from StatusPDto. Password and ADPassword are marked JsonIgnore, so Newtonsoft leaves them
 * out of JSON output and skips them when reading JSON. They must be set in code. IsMultipleDC is
 * not stored but computed from DomainController each time it is read.
 */
using Newtonsoft.Json;
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeSettingsPDto : StatusPDto
    {
        public  ExchangeSettingsPDto()
        {
        }

        [Logging("ExchangeServerType")]
        public string ExchangeServerType { get; set; }
        [Logging("User")]
        public string User { get; set; }
        [JsonIgnore]
        public string Password { get; set; }
        [Logging("Host")]
        public string Host { get; set; }
        [Logging("DomainController")]
        public string DomainController { get; set; }
        
        /// <summary>
        /// Splits on commas and counts the pieces: "a,b" gives 2 and so true, while "a", null or
        /// empty gives false. A trailing comma, as in "a,", also gives two pieces.
        /// </summary>
        public bool IsMultipleDC
        {
            get
            {
                if (string.IsNullOrEmpty(this.DomainController))
                    return false;
                string[] sArray = this.DomainController.Split(',');
                return sArray.Length > 1;
        }
        }

        [Logging("ADAdmin")]
        public string ADAdmin { get; set; }
        [JsonIgnore]
        public string ADPassword { get; set; }
        public bool IncludeDn { get; set; }
        public string SegregationAttribute { get; set; }
    }
}
