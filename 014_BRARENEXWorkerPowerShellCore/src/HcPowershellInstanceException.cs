using System;

namespace SessionHost
{
    /// <summary>
    /// A PowerShell run failed: the command could not be run, or the runspace could not be reached.
    /// </summary>
    public class HcPowershellInstanceException : Exception
    {
        public HcPowershellInstanceException(string message) : base(message)
        {
        }

        public HcPowershellInstanceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
