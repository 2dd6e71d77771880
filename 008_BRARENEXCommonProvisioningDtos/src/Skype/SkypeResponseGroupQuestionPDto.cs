/*
 * Named response group question with its asking prompt, answer list, and prompts for invalid or
 * missing answers; answers can nest further questions through their actions.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseGroupQuestionPDto
    {
        public SkypeResponseGroupPromptPDto Prompt { get; set; }
        public List<SkypeResponseGroupAnswerPDto> AnswerList { get; set; }
        public SkypeResponseGroupPromptPDto InvalidAnswerPrompt { get; set; }
        public SkypeResponseGroupPromptPDto NoAnswerPrompt { get; set; }
        public string Name { get; set; }
    }
}
