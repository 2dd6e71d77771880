/*
 * Carries the inputs for setting up an automated SSL certificate on one website as plain settable
 * values with no checks, so a null or empty string passes through unchanged to whoever reads it.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class AutomatedSslPDto
    {
        private string _WebsiteName { get; set; }
        public string WebsiteName { get => _WebsiteName; set => _WebsiteName = value; }

        private string _IpAddress { get; set; }
        public string IpAddress { get => _IpAddress; set => _IpAddress = value; }

        public string HttpdConfFile { get; set; }

        private string _AcmeClient { get; set; }
        public string AcmeClient { get => _AcmeClient; set => _AcmeClient = value; }

        private string _WebSpacePath { get; set; }
        public string WebSpacePath { get => _WebSpacePath; set => _WebSpacePath = value; }

        public string LetsencryptAccountEmail { get; set; }

        private bool _IsIpbased { get; set; }
        public bool IsIpbased { get => _IsIpbased; set => _IsIpbased = value; }

        /// <summary>
        /// Null until a caller assigns a list, so readers must handle that case.
        /// </summary>
        public IList<string> HostHeadersList { get; set; }
    }
}
