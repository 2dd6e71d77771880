/*
 * Holds a workflow's fields: those of SkypeCreateWorkflowPDto except the queue name, plus
 * anonymous and federation flags, language, time zone, managers by URI and a default action queue.
 * ManagersByUri starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowDetailsPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public string PrimaryUri { get; set; }
        public string DisplayNumber { get; set; }
        public string LineUri { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
        public bool Anonymous { get; set; }
        public bool EnabledForFederation { get; set; }
        public string Language { get; set; }
        public string TimeZone { get; set; }
        public List<string> ManagersByUri { get; set; }
        public string DefaultActionQueue { get; set; }
    }
}
