/*
 * Pairs a list of ExchangeDatabasePDto items with StatusPDto fields; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
	public class ExchangeDatabaseListPDto : StatusPDto
	{
		public IList<ExchangeDatabasePDto> ExchangeDatabases
		{
			get;
			set;
		}
	}
}
