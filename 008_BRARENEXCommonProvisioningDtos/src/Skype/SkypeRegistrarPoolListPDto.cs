/*
 * Pairs the inherited status fields with a list of Skype registrar pools; the list is null until a
 * caller assigns it.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
	public class SkypeRegistrarPoolListPDto : StatusPDto
	{
		public IList<SkypeRegistrarPoolPDto> Pools;
	}
}
