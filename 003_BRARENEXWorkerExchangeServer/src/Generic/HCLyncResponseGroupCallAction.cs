/*
 * Describes one call action as independent settable properties: its ActionType, plus a prompt, a
 * question, a queue name and ID, and a SIP URI. No property depends on another, and none of the
 * values is checked.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public class HCLyncResponseGroupCallAction
    {
        public ResponseGroupCallActionType ActionType
        {
            get;
            set;
        }
        public HCLyncResponseGroupPrompt Prompt
        {
            get;
            set;
        }
        public HCLyncResponseGroupQuestion Question
        {
            get;
            set;
        }
        public string QueueName
        {
            get;
            set;
        }
        public string QueueID
        {
            get;
            set;
        }
        public string SIPUri
        {
            get;
            set;
        }
    }
}
