using System;
using System.Text;

namespace BRARENEX.Common.Logging
{
    public static class LogHelper
    {
        /// <summary>
        /// The type and message of the exception and of each inner exception, one per line, each
        /// followed by its stack trace when includeStackTrace is set.
        /// </summary>
        public static string FormatException(Exception ex, bool includeStackTrace)
        {
            StringBuilder text = new StringBuilder();
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                text.AppendLine(current.GetType().FullName + ": " + current.Message);
                if (includeStackTrace && !string.IsNullOrEmpty(current.StackTrace))
                {
                    text.AppendLine(current.StackTrace);
                }
            }
            return text.ToString();
        }
    }
}
