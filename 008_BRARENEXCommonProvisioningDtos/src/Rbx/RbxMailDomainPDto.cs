/*
 * Names a single mail domain and holds nothing else.
 */
using BRARENEX.Common;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxMailDomainPDto
    {
        public string MailDomainName { get; set; }
    }
}
