/*
 * Ties a MAC address to a virtual machine by its name, version and virtualization server type.
 * VirtualMachineVersion starts at 0, IsPrivate starts true, and the strings start null.
 */
using System.CodeDom.Compiler;


namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
	public class VmMacAddressPDto
	{
		public string VirtualMachineName
		{
			get;
			set;
		}

		public int VirtualMachineVersion
		{
			get;
			set;
		} = 0;

		public string VirtulizationServerType
		{
			get;
			set;
		}

		public string MACAddress
		{
			get;
			set;
		}

		public bool IsPrivate
		{
			get;
			set;
		} = true;

	}
}
