/*
 * Pairs the inherited status fields with a list of Skype application services; the list is a
 * public field and stays null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
	public class SkypeApplicationServiceListPDto :StatusPDto
	{
		public IList<SkypeApplicationServicePDto> ApplicationServices;
	}
}
