/*
 * Gathers the settings for one response group and its queue as plain serializable properties.
 * These cover the agents, the routing method, the queue's identity, and what to do when the queue
 * times out or overflows. Timeout and overflow each get an enable flag, an action, and matching
 * SIP address, queue ID and queue name fields, kept as parallel pairs.
 */
using System;
using System.Collections.ObjectModel;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public class HCLyncResponseGroupSettings
    {
        public string GroupName { get; set; }
        public string Description { get; set; }
        public string ParticipationPolicy { get; set; }
        public int AgentAlertTime { get; set; }
        public string RoutingMethod { get; set; }
        public string ApplicationService { get; set; }
        public string DistributionGroupAddress { get; set; }
        /// <summary>
        /// AgentsByUri, GroupNames and AgentGroupIDList are reference types, so each stays null
        /// until it is assigned.
        /// </summary>
        public string[] AgentsByUri { get; set; }
        public string QueueName { get; set; }
        public string QueueDescription { get; set; }
        public string[] GroupNames { get; set; }
        public Collection<string> AgentGroupIDList { get; set; }
        public bool EnableQueueTimeout { get; set; }
        public bool EnableQueueOverflow { get; set; }
        /// <summary>
        /// TimeoutPeriod and MaximumCalls are plain ints with no range check, and they read 0 until
        /// set.
        /// </summary>
        public int TimeoutPeriod { get; set; }
        public int MaximumCalls { get; set; }
        public ResponseGroupCallActionType TimeoutAction { get; set; }
        public ResponseGroupCallActionType OverflowAction { get; set; }
        public ResponseGroupOverflowCandidate OverflowCandidate { get; set; }
        public string TimeoutSIPAddress { get; set; }
        public string OverflowSIPAddress { get; set; }
        public string TimeoutQueueID { get; set; }
        public string OverflowQueueID { get; set; }
        public string TimeoutQueueName { get; set; }
        public string OverflowQueueName { get; set; }
    }
}
