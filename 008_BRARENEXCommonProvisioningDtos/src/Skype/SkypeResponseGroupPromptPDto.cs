/*
 * Prompt content: text-to-speech text, an audio file path, or both.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseGroupPromptPDto
    {
        public string TextToSpeechPrompt { get; set; }
        public string AudioFilePath { get; set; }
    }
}
