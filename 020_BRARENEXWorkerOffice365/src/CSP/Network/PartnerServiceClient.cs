using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;

namespace BRARENEX.Worker.Office365.CSP.Network
{
    /// <summary>
    /// Partner Center has a SDK (Software Development Kit) available that makes calls easier 
    /// but does not cover all the functionality we require. In order to implement 
    /// order functionality while leveraging the SDK we need to create our own
    /// </summary>
    public sealed class PartnerServiceClient : ServiceClient<PartnerServiceClient>
    {
    }
}
