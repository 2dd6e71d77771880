/*
 * Describes one IP configuration for a virtual machine: address, subnet, gateway, preferred and
 * alternate DNS servers, address family and MAC address.
 */
using System.CodeDom.Compiler;


namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
	public class VMIPAddressPDto
	{
		/// <summary>
		/// Starts as true, so an address counts as public unless a caller sets it false. Every
		/// string property starts null.
		/// </summary>
		public bool IsPublicIP
		{
			get;
			set;
		} = true;

		public string IpAddress
		{
			get;
			set;
		}

		public string Subnet
		{
			get;
			set;
		}

		public string GateWay
		{
			get;
			set;
		}

		public string PreferredDnsServer
		{
			get;
			set;
		}

		public string AlternatedDnsServer
		{
			get;
			set;
		}

		public string Family
		{
			get;
			set;
		}

		public string MACAddress
		{
			get;
			set;
		}

	}
}
