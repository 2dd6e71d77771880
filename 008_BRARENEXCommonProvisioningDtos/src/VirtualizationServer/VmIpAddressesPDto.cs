/*
 * Returns the inherited status fields with virtual machine addressing data. That data comes both
 * as a list of VMIPAddressPDto entries and as single address, mask, gateway, MAC and Vlan values.
 * The list and the strings start null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
	public class VmIpAddressesPDto : StatusPDto
	{
		public IList<VMIPAddressPDto> IpAddresses { get; set; }
		public string IpAddress { get; set; }
		public string IpAddressMask { get; set; }
		public string IpAddressGateway { get; set; }
		public string VmMacAddress { get; set; }
		public Vlan Vlan { get; set; }
	}
}
