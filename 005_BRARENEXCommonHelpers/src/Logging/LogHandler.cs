namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// Static shortcut to the provisioning log (HcLogger.GetInstance()).
    /// </summary>
    public static class LogHandler
    {
        public static void LogError(string message)
        {
            HcLogger.GetInstance().Error(message);
        }
    }
}
