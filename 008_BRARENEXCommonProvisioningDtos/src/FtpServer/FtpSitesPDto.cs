/*
 * Wraps a list of FTP sites; FtpSites stays null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.FtpServer
{
    public class FtpSitesPDto: StatusPDto
    {
        public IList<FtpSitePDto> FtpSites
        {
            get;
            set;
        }
    }
}
