/*
 * Extends the Skype user data for one bulk entry with a feasibility flag, its text, and Active
 * Directory properties.
 */
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeBulkUserPDto : SkypeUserPDto
    {
        public bool IsFeasible { get; set; }
        public string Feasibility { get; set; }

        public ActiveDirectoryUserPropertiesPDto GeneralProperties { get; set; }
    }
}
