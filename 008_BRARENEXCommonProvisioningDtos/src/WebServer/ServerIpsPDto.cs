/*
 * Lists a server's IP addresses on top of StatusPDto, each paired with a web server config file.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.WebServer
{
    public class ServerIpsPDto: StatusPDto
    {
        public IList<ServerIpPDto> ServerIpsList
        {
            get;
            set;
        }
    }

    public class ServerIpPDto
    {
        public string IpAddress
        {
            get;
            set;
        }

        /// <summary>
        /// GetFreeIps is a plain short property, zero until set; reading it runs no code.
        /// </summary>
        public short GetFreeIps
        {
            get;
            set;
        }

        public string WebserverConfigFile
        {
            get;
            set;
        }
    }
}
