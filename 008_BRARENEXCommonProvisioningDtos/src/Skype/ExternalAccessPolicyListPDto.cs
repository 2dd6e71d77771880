/*
 * Carries external access policies together with the status fields inherited from StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class ExternalAccessPolicyListPDto : StatusPDto
    {
        /// <summary>
        /// Stays null until a caller assigns a list.
        /// </summary>
        public List<ExternalAccessPolicyPDto> ExternalAccessPolicy;
    }
}
