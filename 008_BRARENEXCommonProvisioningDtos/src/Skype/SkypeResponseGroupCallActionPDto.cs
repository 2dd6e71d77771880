/*
 * Call action for a response group answer: a type string plus a prompt, nested question, queue or
 * SIP URI it may use.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseGroupCallActionPDto
    {
        public string CallActionType { get; set; }
        public SkypeResponseGroupPromptPDto Prompt { get; set; }
        public SkypeResponseGroupQuestionPDto Question { get; set; }
        public string QueueName { get; set; }
        public string QueueIdentity { get; set; }
        public string SipUri { get; set; }
    }
}
