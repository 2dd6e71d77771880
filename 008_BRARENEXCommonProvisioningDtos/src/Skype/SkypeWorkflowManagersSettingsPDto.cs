/*
 * Holds a named workflow's managers, given by URI; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowManagersSettingsPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public List<string> ManagersByUri { get; set; }
    }
}
