/*
 * Carries the fields for creating a migration batch: names, a delivery domain, and the users given
 * as a file path, raw CSV bytes or a string list.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class NewMigrationBatchPDto
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("EndpointName")]
        public string EndpointName { get; set; }

        [JsonProperty("TargetDeliveryDomain")]
        public string TargetDeliveryDomain { get; set; }

        [JsonProperty("UserCsvFilePath")]
        public string UserCsvFilePath { get; set; }

        /// <summary>
        /// Newtonsoft writes a byte array as a single base64 string.
        /// </summary>
        [JsonProperty("CsvBytes")]
        public byte[] CsvBytes { get; set; }

        [JsonProperty("UsersToMigrate")]
        public IList<string> UsersToMigrate { get; set; }
    }
}
