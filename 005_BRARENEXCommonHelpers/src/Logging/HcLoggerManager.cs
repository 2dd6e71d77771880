/*
 * Keeps one process-wide manager that caches one HcLogger per HclogTypes value. Each logger is
 * created on its first request and reused after that. Every logger has the source name
 * BRARENEX.<type> and writes <type>.txt in the same registry-controlled folder, under the same
 * settings as every other HcLogger.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// Hands out one HcLogger per worker type; each writes to its own file, named after the type.
    /// </summary>
    public class HcLoggerManager
    {
        public enum HclogTypes
        {
            WebServer,
            Databases,
            Dns,
            ActiveDirectory,
            IO,
            ServerInfo,
            WebStats,
            CloudVirtualization,
            MailServer,
            FtpServer
        }

        private static readonly HcLoggerManager m_Instance = new HcLoggerManager();
        private readonly Dictionary<HclogTypes, HcLogger> m_Loggers = new Dictionary<HclogTypes, HcLogger>();

        private HcLoggerManager()
        {
        }

        public static HcLoggerManager GetInstance()
        {
            return m_Instance;
        }

        public HcLogger Logger(HclogTypes logType)
        {
            // The lock makes the lookup and the add one step, so two threads that ask for the same
            // type get the same logger.
            lock (m_Loggers)
            {
                HcLogger logger;
                if (!m_Loggers.TryGetValue(logType, out logger))
                {
                    logger = new HcLogger("BRARENEX." + logType, logType.ToString());
                    m_Loggers.Add(logType, logger);
                }
                return logger;
            }
        }
    }
}
