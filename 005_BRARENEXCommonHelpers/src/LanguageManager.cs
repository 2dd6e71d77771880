/*
 * Turns an error code into a localized description by looking up a prefixed key in a message
 * resource, returning the code itself when no text is found.
 */
using System;

namespace BRARENEX.Common.Helpers
{
    public class LanguageManager
    {
        private static string errorMsg = System.String.Empty;
        public static string GetErrorDesc(string errorCode, string language = "")
        {
            if (language == null)
            {
                language = "";
            }
            // get localized error message, falling back to the error code
            string desc = BRARENEX.Common.Helpers.LanguageHelper.LocalizeText("004"
                + errorCode, "BRARENEX.Common.Resources.Lang.messages", string.Empty);
            // An empty lookup means no entry exists; for code "12" the key tried is "00412", and
            // "12" is returned.
            if (desc.Length == 0)
            {
                desc = errorCode;
            }
            return desc;
        }
        public static string GetCaption(string head, string key, string language = "")
        {
            return null;
        }
    }

}
