/*
 * Holds the plain values that describe one database: its names, server address, path, port and
 * admin credentials, with no logic or validation.
 */
using BRARENEX.Common;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxDatabasePDto
    {
        public string DatabaseName { get; set; }
        public string InstanceName { get; set; }
        public string TargetServerIp { get; set; }
        public string ServerName { get; set; }
        public string DatabasePath { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Port is kept as text, so no numeric range check happens here.
        /// </summary>
        public string Port { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
    }
}
