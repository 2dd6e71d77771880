using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.WebServer
{
    /// <summary>
    /// Unlike the other list records here, this does not inherit StatusPDto, so it carries no
    /// status.
    /// </summary>
    public class DomainControllersPDto
    {
        public IList<DomainControllerPDto> DomainControllersList
        {
            get;
            set;
        }
    }

    public class DomainControllerPDto
    {
        public string Name
        {
            get;
            set;
        }
    }
}
