/*
 * Describes a response queue under the server settings: name and identity, description, timeout
 * and overflow thresholds, and agent group IDs, a list that starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseQueuePDto : SkypeServerSettingsPDto
    {
        public string QueueName { get; set; }
        public string QueueIdentity { get; set; }
        public string Description { get; set; }
        public int TimeoutThreshold { get; set; }
        public int OverflowThreshold { get; set; }
        public List<string> AgentGroupIDList { get; set; }
    }
}
