using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.WebServer
{
    /// <summary>
    /// Unlike the other list records here, this does not inherit StatusPDto; it reports its
    /// outcome through Success and Error.
    /// </summary>
    public class DomainControllersPDto
    {
        public DomainControllersPDto()
        {
            DomainControllersList = DomainControllers;
        }

        public IList<DomainControllerPDto> DomainControllersList
        {
            get;
            set;
        }

        /// <summary>
        /// The list DomainControllersList starts with, for the worker to fill.
        /// </summary>
        [IgnoreDataMember]
        public List<DomainControllerPDto> DomainControllers { get; } = new List<DomainControllerPDto>();

        public bool Success
        {
            get;
            set;
        }

        public DomainControllersErrorPDto Error
        {
            get;
            set;
        } = new DomainControllersErrorPDto();
    }

    public class DomainControllersErrorPDto
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string StackTrace { get; set; }
    }

    public class DomainControllerPDto
    {
        public string Name
        {
            get;
            set;
        }

        public string IpAddress { get; set; }
        public string TimeZone { get; set; }
        public string Status { get; set; }
        public string OsType { get; set; }
    }
}
