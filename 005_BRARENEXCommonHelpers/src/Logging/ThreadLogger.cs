using System;
using System.Threading;

namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// Log of the operation running on the current thread: writes through HcLogger.GetInstance() (the
    /// Provisioning log, same settings), each line marked with the thread that wrote it.
    /// </summary>
    public static class ThreadLogger
    {
        public static void Log(string message)
        {
            HcLogger.GetInstance().Info(Prefix() + message);
        }

        public static void Log(StatusCode statusCode, string summaryMessage, string detailsMessage)
        {
            string line = Prefix() + statusCode + ": " + summaryMessage + (String.IsNullOrEmpty(detailsMessage) ? "" : " (" + detailsMessage + ")");
            if (statusCode == StatusCode.Pass)
                HcLogger.GetInstance().Info(line);
            else
                HcLogger.GetInstance().Error(line);
        }

        public static void Error(string message)
        {
            HcLogger.GetInstance().Error(Prefix() + message);
        }

        public static void Error(string message, Exception ex)
        {
            HcLogger.GetInstance().LogError(Prefix() + message + " " + ex.Message, ex.StackTrace);
        }

        private static string Prefix()
        {
            return "[thread " + Thread.CurrentThread.ManagedThreadId + "] ";
        }
    }
}
