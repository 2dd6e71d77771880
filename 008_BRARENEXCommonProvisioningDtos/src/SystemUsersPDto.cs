/*
 * Carries a list of system user names together with the status fields inherited from StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
	public class SystemUsersPDto:StatusPDto
	{
		public IList<string> SystemUsers { get; set; }
	}
}
