namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
	//Provisioning.Dtos
	///<dtoSync>
	public class ExchangeMailboxProtocolPDto : ExchangeSettingsPDto
	{
		///<summary>
		///userPrincipalName
		///</summary>="UserPrincipalName:"
		public string UserName { get; set; }

		///<summary>
		///DisplayName
		///</summary>="DisplayName:"
		public string DisplayName { get; set; }

		///<summary>
		///Email
		///</summary>="Email:"
		public string EmailAddress { get; set; }

		///<summary>
		///OWAEnabled
		///</summary>="OWAEnabled:"
		public string OWAEnabled { get; set; }

		///<summary>
		///POPEnabled
		///</summary>="POPEnabled:"
		public string POPEnabled { get; set; }

		///<summary>
		///IMAPEnabled
		///</summary>="IMAPEnabled:"
		public string IMAPEnabled { get; set; }

		///<summary>
		///MAPIEnabled
		///</summary>="MAPIEnabled:"
		public string MAPIEnabled { get; set; }

		///<summary>
		///ActiveSyncEnabled
		///</summary>="ActiveSyncEnabled:"
		public string ActiveSyncEnabled { get; set; }
	}
}
