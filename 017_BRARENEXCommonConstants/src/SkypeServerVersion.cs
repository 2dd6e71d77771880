/*
 * Listed from 2019 down to 2010, so higher numbers mean earlier years.
 */
namespace BRARENEX.Common.Constants
{
	public enum SkypeServerVersion
	{
		SkypeForBusiness2019,
		SkypeForBusiness2015,
		LyncServer2013,
		LyncServer2010
	}
}
