using System;

namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// What a worker logs about a failure: where it happened and the exception.
    /// </summary>
    public class HCLogModel
    {
        public string Source { get; set; }
        public Exception Exception { get; set; }
    }

    public static class HCLogHelper
    {
        /// <summary>
        /// Writes the source and the exception chain to the Provisioning log (HcLogger).
        /// </summary>
        public static void LogError(HCLogModel model)
        {
            HcLogger.GetInstance().LogError(model.Source + ": " + LogHelper.FormatException(model.Exception, false),
                model.Exception == null ? null : model.Exception.StackTrace);
        }
    }
}
