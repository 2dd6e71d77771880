/*
 * Adds no members to ExchangeSettingsPDto beyond a parameterless constructor.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ConnectivityPDto :ExchangeSettingsPDto
    {
        public ConnectivityPDto() { }
    }
}
