/*
 * Describes a virtual machine network made up of an enabled flag, which defaults to true, and its
 * IP addresses.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
	public class VMNetworkPDto
	{
		public bool IsEnabled
		{
			get;
			set;
		} = true;

		/// <summary>
		/// A public field that is null until a caller assigns a list.
		/// </summary>
		public List<VMIPAddressPDto> IPAddresses;

	}
}
