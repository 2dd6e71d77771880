using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
	/// <summary>
	/// Carries the address list alongside the shared status fields from StatusPDto.
	/// </summary>
	public class VmIpAddressesPDto : StatusPDto
	{
		public IList<VMIPAddressPDto> IpAddresses { get; set; }
	}
}
