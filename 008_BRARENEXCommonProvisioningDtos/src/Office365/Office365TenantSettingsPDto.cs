using BRARENEX.Common.Provisioning.Dtos.Exchange;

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
	public class Office365TenantSettingsPDto : Office365CspSettingsPDto
	{
		/// <summary>
		/// Inherits all partner credentials, so one object carries both partner and customer tenant
		/// identity.
		/// </summary>
		[Logging("TenantId")]
		public string TenantId { get; set; }

		[Logging("TenantName")]
		public string TenantName { get; set; }
	}
}
