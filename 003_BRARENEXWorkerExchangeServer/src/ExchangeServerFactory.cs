/*
 * Picks and constructs an Exchange worker from connection settings. Create gives all three version
 * classes the same nine arguments in the same order, and each class forwards them unchanged to
 * ExchangServerBase. The version classes differ only through the base members they override.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Worker.ExchangeServer
{
    public static class ExchangeServerFactory
    {
        /// <summary>
        /// The worker for the settings' ExchangeServerType (exchange2010, exchange2013, exchange2016,
        /// any case), connected with the settings' host, credentials and domain controller; null for
        /// any other type.
        /// </summary>
        public static ExchangServerBase Create(ExchangeSettingsPDto s, HCLogging logger)
        {
            // Because the type is lower-cased before the switch, the ServerRolesConfig constants
            // must be lower-case to match. A null type becomes the empty string and falls to
            // default instead of throwing.
            switch ((s.ExchangeServerType ?? string.Empty).ToLowerInvariant())
            {
                case ServerRolesConfig.Exchange2010:
                    return new Exchange2010Server(s.Host, s.User, s.Password, s.ADAdmin, s.ADPassword, s.DomainController, s.SegregationAttribute, logger, s.IsMultipleDC);
                case ServerRolesConfig.Exchange2013:
                    return new Exchange2013Server(s.Host, s.User, s.Password, s.ADAdmin, s.ADPassword, s.DomainController, s.SegregationAttribute, logger, s.IsMultipleDC);
                case ServerRolesConfig.Exchange2016:
                    return new Exchange2016Server(s.Host, s.User, s.Password, s.ADAdmin, s.ADPassword, s.DomainController, s.SegregationAttribute, logger, s.IsMultipleDC);
                default:
                    // Callers must check for null, because an unknown type raises no exception.
                    return null;
            }
        }
    }

    /// <summary>
    /// Exchange 2010: New-Mailbox and the disabled-mailbox lookup take the 2010 path, and mobile
    /// device policies are ActiveSyncMailboxPolicy.
    /// </summary>
    public class Exchange2010Server : ExchangServerBase
    {
        public Exchange2010Server(string szHost, string szUser, string szPwd, string szADAdmin, string szADPassword, string szDC, string segregationAttribute, HCLogging logger, bool handleMultipDCs)
            : base(szHost, szUser, szPwd, szADAdmin, szADPassword, szDC, segregationAttribute, logger, handleMultipDCs)
        {
        }

        /// <summary>
        /// Of the three version classes, only this one overrides IsExchange2010.
        /// </summary>
        protected override bool IsExchange2010 { get { return true; } }

        protected override string MobileDevicePolicyNoun { get { return "ActiveSyncMailboxPolicy"; } }
    }

    /// <summary>Exchange 2013: public folder mailboxes, MobileDeviceMailboxPolicy.</summary>
    public class Exchange2013Server : ExchangServerBase
    {
        public Exchange2013Server(string szHost, string szUser, string szPwd, string szADAdmin, string szADPassword, string szDC, string segregationAttribute, HCLogging logger, bool handleMultipDCs)
            : base(szHost, szUser, szPwd, szADAdmin, szADPassword, szDC, segregationAttribute, logger, handleMultipDCs)
        {
        }
    }

    /// <summary>
    /// Adds nothing to Exchange2013Server, so Exchange 2016 runs with the 2013 behaviour, including
    /// its mobile device policy noun.
    /// </summary>
    public class Exchange2016Server : Exchange2013Server
    {
        public Exchange2016Server(string szHost, string szUser, string szPwd, string szADAdmin, string szADPassword, string szDC, string segregationAttribute, HCLogging logger, bool handleMultipDCs)
            : base(szHost, szUser, szPwd, szADAdmin, szADPassword, szDC, segregationAttribute, logger, handleMultipDCs)
        {
        }
    }
}
