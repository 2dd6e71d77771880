/*
 * Returns a list of domain controllers with its own Success flag and error object rather than a
 * base class. Each controller carries name, IP address, time zone, status and OS type as plain
 * strings.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.WebServer
{
    public class DomainControllersPDto
    {
        /// <summary>
        /// Creating an empty Error here lets callers fill ErrorCode or ErrorMessage without a null
        /// check; Success still starts false.
        /// </summary>
        public DomainControllersPDto()
        {
            Error = new DomainControllersErrorPDto();
        }

        public bool Success { get; set; }

        public DomainControllersErrorPDto Error { get; set; }

        public IList<DomainControllerPDto> DomainControllersList
        {
            get;
            set;
        }
    }

    public class DomainControllersErrorPDto
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string StackTrace { get; set; }
    }

    public class DomainControllerPDto
    {
        public string IpAddress { get; set; }
        public string TimeZone { get; set; }
        public string Status { get; set; }
        public string OsType { get; set; }

        public string Name
        {
            get;
            set;
        }
    }
}
