/*
 * Data carriers for Skype federated domains: one type for a plain federated domain and one for an
 * XMPP federated domain, each paired with a list wrapper. The two domain types derive from
 * SkypeServerSettingsPDto and add only auto-properties, plus a list field on the XMPP type. The
 * list wrappers derive from StatusPDto, so a collection of domains travels together with whatever
 * status members that base class holds. No logic runs beyond the empty constructors.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{

    public class SkypeFederatedDomainPDto : SkypeServerSettingsPDto
    {
        public SkypeFederatedDomainPDto()
        {
        }

        public string Comment
        {
            get;
            set;
        }

        [Logging("DomainType")]
        public string DomainType
        {
            get;
            set;
        }

        public string ProxyFqdn
        {
            get;
            set;
        }
    }

    public class SkypeFederatedDomainListPDto : StatusPDto
    {
        public SkypeFederatedDomainListPDto()
        {
        }

        /// <summary>
        /// A public field rather than a property, with no initializer, so it is null until a caller
        /// assigns a list.
        /// </summary>
        public System.Collections.Generic.List<SkypeFederatedDomainPDto> FederatedDomains;

    }

    public class SkypeXmppFederatedDomainPDto : SkypeServerSettingsPDto
    {
        public SkypeXmppFederatedDomainPDto()
        {
        }

        [Logging("DomainName")]
        public string DomainName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Also a bare field with no initializer, so it is null rather than empty when no extra
        /// domains are given.
        /// </summary>
        public System.Collections.Generic.List<string> AdditionalDomains;

        public string ProxyFqdn
        {
            get;
            set;
        }

        public string PartnerType
        {
            get;
            set;
        }

        public string TlsNegotiation
        {
            get;
            set;
        }

        public string SaslNegotiation
        {
            get;
            set;
        }

        /// <summary>
        /// Starts true, unlike the string settings on this type, which stay null when unset.
        /// </summary>
        public bool SupportDialbackNegotiation
        {
            get;
            set;
        } = true;
    }

    public class SkypeXmppFederatedDomainListPDto : StatusPDto
    {
        public SkypeXmppFederatedDomainListPDto()
        {
        }

        public System.Collections.Generic.List<SkypeXmppFederatedDomainPDto> XmppFederatedDomains;
    }
}
