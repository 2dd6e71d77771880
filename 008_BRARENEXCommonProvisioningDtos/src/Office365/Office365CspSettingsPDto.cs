/*
 * Carries, beside the inherited status, the partner API endpoints, application and CSP user
 * credentials, reseller ids, tenant id and refresh token, plus client settings for a further
 * connection; three alias properties read and write other properties rather than storing values.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
	//Provisioning.Dtos
	///<dtoAction>
	//Provisioning.Dtos
	///<dtoSync>

	//Provisioning.Dtos
	///<dtoCreate>
	//Provisioning.Dtos
	///<dtoAssign>
	//Provisioning.Dtos
	///<dtoUpdate>
	public class Office365CspSettingsPDto : StatusPDto
	{
        public string PartnerServiceApiRoot { get; set; }  
		
		public string Authority { get; set; }  
				
		public string ResourceUrl { get; set; }  
		
		public string ApplicationId { get; set; }  
		
		public string UserApplicationId { get; set; }  
		
		public string ApplicationSecret { get; set; }  
		
		public string ApplicationDomain { get; set; }  
		
		public string CSPUserName { get; set; }  
		
		public string CSPUserPassword { get; set; } 
		
		public string City { get; set; }  
		
		public string Country { get; set; }  
		
		/// <summary>
		/// The Logging attribute gives the label ResellerMicrosoftId, not the property name.
		/// </summary>
		[Logging("ResellerMicrosoftId")]		
		public string ResellerPartnerMsolId { get; set; }	
	  
		[Logging("ResellerMpnId")]
		public string ResellerMpnId { get; set; }

		public string CspTenantId { get; set; }

		public string RefreshToken { get; set; }
		/// <summary>
		/// Marked IgnoreDataMember so serializers honoring it skip the alias; the value travels
		/// only once, under UserApplicationId.
		/// </summary>
		[IgnoreDataMember]
		public string ApplicationPartnerUserId { get { return UserApplicationId; } set { UserApplicationId = value; } }
		[IgnoreDataMember]
		public string prinmaryDomain { get { return ApplicationDomain; } set { ApplicationDomain = value; } }
		/// <summary>
		/// Alias of Authority; setting either name changes both, since only Authority has storage.
		/// </summary>
		[IgnoreDataMember]
		public string AuthenticationUrn { get { return Authority; } set { Authority = value; } }
		public string ConnectQuavovexConnectionClientId { get; set; }
		public string ConnectQuavovexConnectionClientSecret { get; set; }
		public string ConnectQuavovexConnectionEndPoint { get; set; }

    }
}
