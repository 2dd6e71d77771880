/*
 * Describes a virtualization server connection, with its address, domain, credentials, API
 * endpoint and location details, plus the status inherited from StatusPDto.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualizationServerPDto : StatusPDto
    {
        public string Type { get; set; }

        public string ServerAddress { get; set; }

        public string Domain { get; set; }

        public string AuthUser { get; set; }

        public string MachineName { get; set; }

        /// <summary>
        /// Newtonsoft leaves the password out of JSON in both directions, so a JSON round trip
        /// drops it and code must set it separately.
        /// </summary>
        [JsonIgnore]
        public string AuthPass { get; set; }

        public int Version { get; set; }

        public string APIUrl { get; set; }

        public string HostName { get; set; }

        public string DataCenter { get; set; }

        public string FingerPrints { get; set; }

        public string CacheLocation { get; set; }

        /// <summary>
        /// Alias of ServerAddress that reads and writes the same value, and is marked to stay out
        /// of data-contract serialization.
        /// </summary>
        [IgnoreDataMember]
        public string ServerName { get { return ServerAddress; } set { ServerAddress = value; } }

        /// <summary>
        /// AuthUser and AuthPass as one credential.
        /// </summary>
        [IgnoreDataMember]
        public System.Net.NetworkCredential Credentials { get { return new System.Net.NetworkCredential(AuthUser, AuthPass); } }
    }
}
