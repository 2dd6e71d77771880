/*
 * Declares the value sets for Exchange reports: size units, server versions, filter scopes,
 * information kinds and output formats.
 */
namespace BRARENEX.Worker.ExchangeServer.Generic
{
    public enum ReportUnit
    {
        B,
        KB,
        MB,
        GB
    }

    public enum ExchangeVersion
    {
        /// <summary>
        /// Error takes value 0, so an unset or default ExchangeVersion reads as Error, and the
        /// versions count up from 1 in the listed order.
        /// </summary>
        Error,
        Exchange2007,
        Exchange2007SP1,
        Exchange2007SP2,
        Exchange2007SP3,
        Exchange2007SP4,
        Exchange2010,
        Exchange2010SP1,
        Exchange2010SP2,
        Exchange2010SP3,
        Exchange2010SP4,
        Exchange2013,
        Exchange2013SP1
    }

    public enum ReportParameter
    {
        All,
        MailboxServer,
        MailboxDatabase,
        MailDomain
    }

    public enum InformationType
    {
        MailboxInformtion,
        MailboxStats
    }

    public enum ReportType
    {
        Html,
        Csv,
        Text
    }
}
