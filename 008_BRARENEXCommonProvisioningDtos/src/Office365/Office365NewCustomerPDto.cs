/*
 * Carries a new customer's TenantId, user name, password and UserMsolId; all but the password
 * carry a Logging attribute.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365NewCustomerPDto : Object
    {
        [Logging("TenantId")]
        public string TenantId { get; set; }
        [Logging("UserName")]
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        /// <summary>
        /// The Logging key "UserMicrosoftId" differs from the property name UserMsolId.
        /// </summary>
        [Logging("UserMicrosoftId")]
        public string UserMsolId { get; set; }


    }


}
