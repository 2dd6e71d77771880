/*
 * Holds a virtual LAN setting that starts enabled with ID 0 until a caller changes either value.
 */
using System.CodeDom.Compiler;


namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
	public class VirtualLANPDto
	{
		public bool Enabled
		{
			get;
			set;
		} = true;

		public int ID
		{
			get;
			set;
		} = 0;

	}
}
