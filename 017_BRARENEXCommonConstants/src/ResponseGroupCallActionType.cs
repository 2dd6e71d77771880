/*
 * Call action names for a response group: PascalCase transfer and terminate actions, plus the
 * upper-case values QUESTION and QUEUE.
 */
namespace BRARENEX.Common.Constants
{
    public static class ResponseGroupCallActionType
    {
        public const string Terminate = "Terminate";
        public const string TransferToQueue = "TransferToQueue";
        public const string TransferToQuestion = "TransferToQuestion";
        public const string TransferToUri = "TransferToUri";
        public const string TransferToVoicemailUri = "TransferToVoicemailUri";
        public const string TransferToPstn = "TransferToPstn";
        /// <summary>
        /// These two are upper-case, so they are different strings from TransferToQuestion and
        /// TransferToQueue above.
        /// </summary>
        public const string Question = "QUESTION";
        public const string Queue = "QUEUE";
    }
}
