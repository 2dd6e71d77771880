/*
 * Lists a server's websites by name on top of StatusPDto; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.WebServer
{
    public class ServerWebsitesPDto: StatusPDto
    {
        public IList<ServerWebsitePDto> ServerWebsitesList
        {
            get;
            set;
        }
    }

    public class ServerWebsitePDto
    {
        public string WebsiteName
        {
            get;
            set;
        }
    }
}
