using System;
using System.Collections.ObjectModel;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    /// <summary>
    /// Holds one prompt for the caller, as text to be spoken or as a path to an audio file; both
    /// are plain strings and neither is checked here.
    /// </summary>
    [Serializable]
    public class HCLyncResponseGroupPrompt
    {
        /// <summary>
        /// The text that is read to the caller.
        /// </summary>
        public String TextToSpeechPrompt { get; set; }


        /// <summary>
        ///This is an audio file in a format which is acceptable to the Communications Server.
        /// </summary>
        public String AudioFilePath { get; set; }
        
    }

    /// <summary>
    /// One accepted caller answer, which may be a digit or a voice list, together with the action
    /// it triggers. The class does not enforce which fields must be set for a given action.
    /// </summary>
    [Serializable]
    public class HCLyncResponseGroupAnswer
    {

        /// <summary>
        /// The action to take based on the response.
        /// </summary>
        public HCLyncResponseGroupCallAction Action { get; set; }


        /// <summary>
        ///The digit response. If "Action" is "Transfer", this property is used.
        /// </summary>
        public String DigitResponse { get; set; }

        /// <summary>
        /// A list of items acceptable as a voice response. If "Action" is "Transfer", this property is used.
        ///This list can be seen as a directory of all items which will be accepted. In reality, this property can be a new line or comma 
        ///separated list of items that people can answer with that may not be accepted elsewhere in the application.
        /// </summary>
        public String VoiceResponseList { get; set; }


        /// <summary>
        /// The name of the answer item.
        /// </summary>
        public String Name { get; set; }

    }

    /// <summary>
    /// Connects one prompt to its accepted answers and to the fallback prompts for invalid answers
    /// and for no answer. AnswerList starts out null, so a caller has to assign it before adding
    /// answers.
    /// </summary>
    [Serializable]
    public class HCLyncResponseGroupQuestion
    {

        /// <summary>
        ///The prompt to ask the caller.
        /// </summary>
        public HCLyncResponseGroupPrompt Prompt { get; set; }


        /// <summary>
        ///Contains all AnswerItems that are used to determine the action to take with a particular response.
        /// </summary>
        public Collection<HCLyncResponseGroupAnswer> AnswerList { get; set; }


        /// <summary>
        /// This is a prompt to provide if a caller response is not valid. The valid answers are stored in the AnswerList collection.
        /// </summary>
        public HCLyncResponseGroupPrompt InvalidAnswerPrompt { get; set; }


        /// <summary>
        /// This is a prompt to play if no answer is provide in the alloted prompt timeout time. 
        /// </summary>
        public HCLyncResponseGroupPrompt NoAnswerPrompt { get; set; }


        /// <summary>
        /// The name of the item.
        /// </summary>
        public String Name { get; set; }

    }
}
