/*
 * Carries a tenant's contact details and agreement date as a StatusPDto subtype; every property
 * has a Logging attribute whose argument matches the property's own name.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System;
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{ 
	public class CustomerCloudAgreementPDto : StatusPDto
	{
        [Logging("TenantId")]
        public string TenantId { get; set; }

        [Logging("FirstName")]
        public string FirstName { get; set; }

        [Logging("LastName")]
        public string LastName { get; set; }

        [Logging("Email")]
        public string Email { get; set; }

        [Logging("PhoneNumber")]
		public string PhoneNumber { get; set; }

		/// <summary>
		/// As a value type, an unset DateAgreed is DateTime.MinValue.
		/// </summary>
		[Logging("DateAgreed")]
		public DateTime DateAgreed { get; set; }


		public CustomerCloudAgreementPDto()
		{

		}
	}
}
