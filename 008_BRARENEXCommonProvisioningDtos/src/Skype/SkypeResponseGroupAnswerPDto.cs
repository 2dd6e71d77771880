/*
 * A response group answer: digit or voice responses and the call action they trigger.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseGroupAnswerPDto
    {
        public SkypeResponseGroupCallActionPDto Action { get; set; }
        public string DigitResponse { get; set; }
        public string VoiceResponseList { get; set; }
        public string Name { get; set; }
    }
}
