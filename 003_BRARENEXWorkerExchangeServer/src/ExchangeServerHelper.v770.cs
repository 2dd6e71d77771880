/*
 * Carries out Exchange provisioning requests, which arrive as DTOs, through two channels: the
 * remote Exchange PowerShell held in m_PowerShell, and Active Directory through an ADManager built
 * fresh for each call. The full constructor stores the connection settings, keeps a single domain
 * controller and opens both shells, which Dispose later closes. A typical method first names the
 * mailbox with IdentityOf or EmailOf and finds the organization's OU with OrganizationOU. It then
 * makes the shell or directory call and turns the bool or null result into a DTO through Done or
 * Failed, which sets error code "1001". Derived classes can change version-dependent behaviour
 * through IsExchange2010 and MobileDevicePolicyNoun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Security;
using BRARENEX.Worker.ExchangeServer.AD;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Management.Automation;
using System.DirectoryServices;
using BRARENEX.Worker.ExchangeServer.PS;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.ExchangeServer
{
    public abstract partial class ExchangServerBase : IDisposable
    {
        protected HcLogger _log = new HcLogger();
        /// <summary>
        /// Set only by the full constructor, from its logger argument.
        /// </summary>
        public BRARENEX.Common.Helpers.HCLogging m_Logger;
        /// <summary>
        /// The one domain controller left after the constructor trims a comma-separated list. Each
        /// shell and each ADManager this class builds receives it.
        /// </summary>
        protected string m_szDC;
        protected string m_szDCParam;
        /// <summary>
        /// Host of the remote PowerShell endpoint. OpenShell passes it to every HCRemotePowerShell
        /// it builds.
        /// </summary>
        protected string m_szRpsHost;
        protected string m_szUser;
        protected string m_szPassword;
        /// <summary>
        /// Nearly every cmdlet call goes through this shell. Its Connected and ErrorMsg are read
        /// after calls to tell success from failure and to fill error texts.
        /// </summary>
        protected HCRemotePowerShell m_PowerShell;
        /// <summary>
        /// A second shell opened with the same settings as m_PowerShell. Dispose closes it too.
        /// </summary>
        protected HCRemotePowerShell m_PublicFolder;
        // To Add in segregation attribute list
        protected string SegregationAttribute;
        private bool isConfigured;
        protected string m_szADAdmin;
        protected string m_szADPassword;
        protected string m_szErrorMsg;
        private int retryCount;

        /// <summary>
        /// Sets no connection settings and opens no shell, so m_PowerShell stays null. Methods that
        /// use it need the full constructor, and Dispose checks for null for this reason.
        /// </summary>
        public ExchangServerBase()
        {
        }

        /// <summary>True for Exchange 2010, whose New-Mailbox and disabled-mailbox lookup differ.</summary>
        protected virtual bool IsExchange2010 { get { return false; } }

        /// <summary>The noun of the mobile device policy cmdlets of this version.</summary>
        protected virtual string MobileDevicePolicyNoun { get { return "MobileDeviceMailboxPolicy"; } }

        /// <summary>
        /// Reads the host, credentials, segregation attribute, AD admin and DC from the fields. It
        /// must therefore run only after the constructor has assigned them, which is why the
        /// constructor calls it last.
        /// </summary>
        private HCRemotePowerShell OpenShell()
        {
            HCRemotePowerShell shell = new HCRemotePowerShell(m_szRpsHost, m_szUser, m_szPassword, false, SegregationAttribute);
            shell.ADAdmin = m_szADAdmin;
            shell.ADPassword = m_szADPassword;
            shell.DomainController = m_szDC;
            return shell;
        }

        /// <summary>The directory of the domain controller, organizations under the settings' root OU.</summary>
        protected ADManager AD(ExchangeOrganizationPDto orgInfo)
        {
            // A null orgInfo gives a directory with no root OU. The domain-wide calls such as
            // CheckADConnectivity and SetAccountExpiryDate use this.
            string rootOU = orgInfo == null ? null : orgInfo.RootOU;
            // A new ADManager is built on each call. Callers keep it in a local so that ErrorAD is
            // read from the same instance whose call failed.
            return new ADManager(m_szDC, rootOU, m_szADAdmin, m_szADPassword);
        }

        /// <summary>
        /// The organization's OU: OrganizationOU when given, else OU=OrganizationName under the root
        /// OU, else under the domain; null when the domain cannot be read.
        /// </summary>
        protected string OrganizationOU(ExchangeOrganizationPDto orgInfo, ADManager ad)
        {
            // An explicit OrganizationOU wins outright and is returned without touching the
            // directory.
            if (!string.IsNullOrEmpty(orgInfo.OrganizationOU))
                return orgInfo.OrganizationOU;
            // Example: OrganizationOU empty, RootOU "OU=Hosted,DC=a,DC=b", OrganizationName "Org1"
            // gives "OU=Org1,OU=Hosted,DC=a,DC=b". With RootOU empty the parent is instead the
            // domain DN read from AD.
            string parent = string.IsNullOrEmpty(orgInfo.RootOU) ? ad.GetADDomainDN() : orgInfo.RootOU;
            // A null parent means the domain DN could not be read. Callers treat the null OU as a
            // failure and read ad.ErrorAD.
            return parent == null ? null : "OU=" + orgInfo.OrganizationName + "," + parent;
        }

        /// <summary>The mailbox's address: EmailAddress, else UserName@MailDomainName.</summary>
        protected static string EmailOf(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Joins UserName, "@" and MailDomainName only when EmailAddress is null or empty. A
            // given address is used unchanged.
            return string.IsNullOrEmpty(mailboxInfo.EmailAddress) ? mailboxInfo.UserName + "@" + mailboxInfo.MailDomainName : mailboxInfo.EmailAddress;
        }

        /// <summary>The mailbox a request names: UserName, else EmailAddress.</summary>
        protected static string IdentityOf(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Prefers UserName, while EmailOf prefers EmailAddress. When both are set, the two
            // helpers therefore name the mailbox by different values.
            return string.IsNullOrEmpty(mailboxInfo.UserName) ? mailboxInfo.EmailAddress : mailboxInfo.UserName;
        }

        /// <summary>
        /// Every failure carries the same code, "1001", and the message as ErrorDesc. The same
        /// object comes back typed as T, so callers can return it directly as their specific DTO.
        /// Success results are fresh DTOs whose ErrorCode is left unset.
        /// </summary>
        protected static T Failed<T>(T status, string message) where T : StatusPDto
        {
            status.ErrorCode = "1001";
            status.ErrorDesc = message;
            return status;
        }

        /// <summary>Success, or the shell's error.</summary>
        protected StatusPDto Done(bool ok)
        {
            // On false, the message is whatever m_PowerShell.ErrorMsg holds at that moment. Call
            // this right after the shell call whose result it wraps.
            return ok ? new StatusPDto() : Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
        }

        /// <summary>The recipients of a list as the cmdlets name them: address, else name.</summary>
        protected static ArrayList Identities(ExchangeRecipientListPDto recipients)
        {
            // Example: a recipient with empty EmailAddress and Name "Sales" adds "Sales"; one with
            // an address adds the address. The order of the input list is kept.
            ArrayList identities = new ArrayList();
            foreach (ExchangeRecipientPDto recipient in recipients.ExchangeRecipients)
                identities.Add(string.IsNullOrEmpty(recipient.EmailAddress) ? recipient.Name : recipient.EmailAddress);
            return identities;
        }

        /// <summary>
        /// A null password yields an empty SecureString rather than an exception. The characters
        /// are appended one by one, and the result is neither made read-only nor disposed here.
        /// </summary>
        protected static SecureString Secure(string password)
        {
            SecureString secure = new SecureString();
            foreach (char c in password ?? string.Empty)
                secure.AppendChar(c);
            return secure;
        }

        /// <summary>Get-ExchangeServer's servers, those whose role flag is True when one is named.</summary>
        private ExchangeServerListPDto Servers(string roleFlag)
        {
            // The empty list is built before the connection check, so even a failure returns a
            // non-null server list.
            ExchangeServerListPDto list = new ExchangeServerListPDto { ExchangeServers = new List<ExchangeServerPDto>() };
            if (!m_PowerShell.Connected)
                return Failed(list, m_PowerShell.ErrorMsg);
            // A null result from Get is treated as no servers, which gives an empty list and
            // success.
            foreach (PSObject server in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-ExchangeServer")) ?? new PSObject[0])
                if (roleFlag == null || HCRemotePowerShell.Prop(server, roleFlag) == "True")
                    list.ExchangeServers.Add(new ExchangeServerPDto
                    {
                        Name = HCRemotePowerShell.Prop(server, "Name"),
                        Fqdn = HCRemotePowerShell.Prop(server, "Fqdn"),
                        HostName = HCRemotePowerShell.Prop(server, "Fqdn"),
                        Domain = HCRemotePowerShell.Prop(server, "Domain"),
                        IsClientAccessServer = HCRemotePowerShell.Prop(server, "IsClientAccessServer"),
                        IsMailboxServer = HCRemotePowerShell.Prop(server, "IsMailboxServer"),
                        AdminDisplayVersion = HCRemotePowerShell.Prop(server, "AdminDisplayVersion"),
                        Edition = HCRemotePowerShell.Prop(server, "Edition"),
                        DataPath = HCRemotePowerShell.Prop(server, "DataPath")
                    });
            // ServersCount and Count both hold the number of servers added after filtering.
            list.ServersCount = list.Count = list.ExchangeServers.Count;
            return list;
        }


        /// <summary>
        /// The constructor sets it to the same trimmed value as m_szDC. Assigning it later changes
        /// neither m_szDC nor the shells already opened.
        /// </summary>
        public string DomainController { get; set; }
        public string OperationStatus { get; set; }
        protected bool IncludeAutoAddOnReply { get; set; } = true;

        /// <summary>
        /// Stores the connection settings and opens the two remote shells on https://szHost/powershell;
        /// of several comma-separated domain controllers the first is taken. handleMultipDCs
        /// defaults to true.
        /// </summary>
        public ExchangServerBase(string szHost, string szUser, string szPwd, string szADAdmin, string szADPassword, string szDC, string segregationAttribute,
            BRARENEX.Common.Helpers.HCLogging logger,
            bool handleMultipDCs = true)
        {
            m_szRpsHost = szHost;
            m_szUser = szUser;
            m_szPassword = szPwd;
            m_szADAdmin = szADAdmin;
            m_szADPassword = szADPassword;
            // Example: "dc1, dc2" with handleMultipDCs true gives "dc1". With it false the whole
            // string is kept, and a null DC stays null.
            m_szDC = handleMultipDCs && szDC != null ? szDC.Split(',')[0].Trim() : szDC;
            DomainController = m_szDC;
            SegregationAttribute = segregationAttribute;
            m_Logger = logger;
            // The shells are opened last because OpenShell reads the fields assigned above. Both
            // connect with identical settings.
            m_PowerShell = OpenShell();
            m_PublicFolder = OpenShell();
        }

        /// <summary>
        /// Closes both remote shells.
        /// </summary>
        public void Dispose()
        {
            // Both shells are null after the parameterless constructor, hence the checks.
            if (m_PowerShell != null)
                m_PowerShell.Dispose();
            if (m_PublicFolder != null)
                m_PublicFolder.Dispose();
        }

        /// <summary>
        /// The servers Get-ExchangeServer lists.
        /// </summary>
        public virtual ExchangeServerListPDto GetExchangeServers()
        {
            return Servers(null);
        }

        public virtual ExchangeServerListPDto GetClientAccessServers()
        {
            // Keeps the servers whose IsClientAccessServer property reads "True".
            return Servers("IsClientAccessServer");
        }

        public virtual ExchangeServerListPDto GetMailboxServers()
        {
            // Keeps the servers whose IsMailboxServer property reads "True".
            return Servers("IsMailboxServer");
        }
        public virtual ExchangeServerListPDto GetPublicFolderServers()
        {
            // Public folders live in mailboxes, so the mailbox servers hold them.
            return Servers("IsMailboxServer");
        }

        public virtual DomainControllerListPDto GetDomainControllers()
        {
            // As in Servers, the list exists before the connection check, so a failure still
            // returns it with the shell's error.
            DomainControllerListPDto list = new DomainControllerListPDto { DomainControllers = new List<DomainControllerPDto>() };
            if (!m_PowerShell.Connected)
                return Failed(list, m_PowerShell.ErrorMsg);
            // Fqdn is taken from DnsHostName and IpAddress from IPv4Address. A null result counts
            // as no controllers.
            foreach (PSObject dc in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-DomainController")) ?? new PSObject[0])
                list.DomainControllers.Add(new DomainControllerPDto { Name = HCRemotePowerShell.Prop(dc, "Name"),
                    Fqdn = HCRemotePowerShell.Prop(dc, "DnsHostName"), IpAddress = HCRemotePowerShell.Prop(dc, "IPv4Address") });
            list.Count = list.DomainControllers.Count;
            return list;
        }
        // Organization management helped methods
        public virtual OrganizationalUnitListPDto GetChildOUs(string parentOU, bool includeDn = true)
        {
            // Uses no root OU. A null list from ADManager becomes a failure that carries its
            // ErrorAD.
            ADManager ad = AD(null);
            return ad.GetChildOUs(parentOU, includeDn) ?? Failed(new OrganizationalUnitListPDto(), ad.ErrorAD);
        }
        public virtual StatusPDto CheckADConnectivity()
        {
            ADManager ad = AD(null);
            // Only tests that the directory connects; no object is read.
            return ad.Connect() ? new StatusPDto() : Failed(new StatusPDto(), ad.ErrorAD);
        }

        public virtual StatusPDto CheckConnectivity()
        {
            // Reports the shell's state as it stands and does not try to reconnect.
            return m_PowerShell.Connected ? new StatusPDto() : Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
        }
        public virtual StatusPDto GetADDomainDN()
        {
            ADManager ad = AD(null);
            string domainDn = ad.GetADDomainDN();
            // On success the domain DN travels in ReturnedObject.
            return domainDn == null ? Failed(new StatusPDto(), ad.ErrorAD) : new StatusPDto { ReturnedObject = domainDn };
        }
        public virtual StatusPDto CheckOrganizationExist(ExchangeOrganizationPDto orgInfo)
        {
            // Answers with Count 1 or 0, so a missing organization is a success with Count 0
            // rather than an error.
            return CheckVirtualOrganizationExists(orgInfo);
        }

        /// <summary>
        /// Creates the organization's OU; an existing one is refused.
        /// </summary>
        public virtual StatusPDto CreateVirtualOrganization(ExchangeOrganizationPDto orgInfo)
        {
            ADManager ad = AD(orgInfo);
            string orgOU = OrganizationOU(orgInfo, ad);
            // A null OU here means the domain DN could not be read, so the directory's error is
            // returned.
            if (orgOU == null)
                return Failed(new StatusPDto(), ad.ErrorAD);
            // The existence check uses the computed DN, for example "OU=Org1,OU=Hosted,DC=a,DC=b".
            if (ad.CheckObjectExists(orgOU))
                return Failed(new StatusPDto(), "The organization " + orgInfo.OrganizationName + " exists already");
            // Only OrganizationName is handed to CreateOrgUnit. On success the computed DN comes
            // back in ReturnedObject.
            return ad.CreateOrgUnit(orgInfo.OrganizationName) ? new StatusPDto { ReturnedObject = orgOU } : Failed(new StatusPDto(), ad.ErrorAD);
        }
        public virtual StatusPDto DeleteVirtualOrganization(ExchangeOrganizationPDto orgInfo)
        {
            ADManager ad = AD(orgInfo);
            string orgOU = OrganizationOU(orgInfo, ad);
            // A null OU is reported as "does not exist", the same as an OU missing from the
            // directory.
            if (orgOU == null || !ad.CheckObjectExists(orgOU))
                return Failed(new StatusPDto(), "The organization " + orgInfo.OrganizationName + " does not exist");
            // Users are deleted first, then distribution groups, and only then the OU. Because ||
            // short-circuits, groups are left when the user deletion fails, and the OU is kept
            // whenever either step fails.
            if (!m_PowerShell.DeleteVirtualOrganizationUsers(orgInfo.OrganizationName, orgOU, false) || !m_PowerShell.DeleteVirtualOrganizationDistributionGroups(orgOU))
                return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return ad.DeleteOrgUnit(orgOU) ? new StatusPDto() : Failed(new StatusPDto(), ad.ErrorAD);
        }
        public virtual StatusPDto CheckVirtualOrganizationExists(ExchangeOrganizationPDto orgInfo)
        {
            ADManager ad = AD(orgInfo);
            string orgOU = OrganizationOU(orgInfo, ad);
            if (orgOU == null)
                return Failed(new StatusPDto(), ad.ErrorAD);
            // Count is 1 or 0, and ReturnedObject holds the DN that was checked whether or not it
            // exists.
            return new StatusPDto { Count = ad.CheckObjectExists(orgOU) ? 1 : 0, ReturnedObject = orgOU };
        }
        public virtual ExchangeRecipientListPDto GetOrganizationADUsers(ExchangeOrganizationPDto orgInfo)
        {
            ADManager ad = AD(orgInfo);
            string orgOU = OrganizationOU(orgInfo, ad);
            // A null OU skips the query. Either that or a null list from ADManager ends as a
            // failure with ErrorAD.
            return (orgOU == null ? null : ad.GetNonExchangeOUUsers(orgOU)) ?? Failed(new ExchangeRecipientListPDto(), ad.ErrorAD);
        }
        public virtual ExchangeDistributionGroupListPDto GetOrganizationADGroups(ExchangeOrganizationPDto orgInfo)
        {
            // Passes null as the list type. The recipients found are then recast as group entries,
            // with the list's error code and text copied so that a failure still shows.
            ExchangeRecipientListPDto groups = GetOrganizationADGroups(orgInfo, null);
            ExchangeDistributionGroupListPDto list = new ExchangeDistributionGroupListPDto { GroupList = new List<ExchangeDistributionGroupPDto>(),
                ErrorCode = groups.ErrorCode, ErrorDesc = groups.ErrorDesc };
            foreach (ExchangeRecipientPDto group in groups.ExchangeRecipients)
                list.GroupList.Add(new ExchangeDistributionGroupPDto(group.Name, group.EmailAddress, null, group.RecipientType));
            list.Count = list.GroupList.Count;
            return list;
        }
        /// <summary>
        /// Overload of the group query that takes a list type string (Security, Distribution, or any
        /// other value for both).
        /// </summary>
        public virtual ExchangeRecipientListPDto GetOrganizationADGroups(ExchangeOrganizationPDto orgInfo, string szListType)
        {
            ADManager ad = AD(orgInfo);
            string orgOU = OrganizationOU(orgInfo, ad);
            return (orgOU == null ? null : ad.GetNonExchangeOUGroups(orgOU, orgInfo.SearchCriteriaValue, szListType, orgInfo.OrganizationName))
                ?? Failed(new ExchangeRecipientListPDto(), ad.ErrorAD);
        }
        public virtual StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo)
        {
            // Only this mail-domain method checks the connection first. The others go straight to
            // the shell.
            if (!m_PowerShell.Connected)
                return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            // Count 1 when the domain exists, 0 when not.
            return new StatusPDto { Count = m_PowerShell.CheckMailDomainExists(domainInfo.MailDomain) ? 1 : 0 };
        }
        public virtual StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            // Adding an existing domain is refused rather than repeated.
            if (m_PowerShell.CheckMailDomainExists(domainInfo.MailDomain))
                return Failed(new StatusPDto(), "The mail domain " + domainInfo.MailDomain + " exists already");
            // The domain name is passed twice, together with the requested domain type.
            return Done(m_PowerShell.CreateMailDomain(domainInfo.MailDomain, domainInfo.MailDomain, domainInfo.MailDomainType));
        }
        public virtual StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            if (!m_PowerShell.CheckMailDomainExists(domainInfo.MailDomain))
                return Failed(new StatusPDto(), "The mail domain " + domainInfo.MailDomain + " does not exist");
            return Done(m_PowerShell.DeleteMailDomain(domainInfo.MailDomain));
        }
        public virtual StatusPDto DeleteMailDomainRecipients(ExchangeMailDomainPDto domainInfo)
        {
            string orgOU = OrganizationOU(domainInfo, AD(domainInfo));
            // The single & evaluates all three deletions, users, groups and contacts, even when
            // one fails. Done then reports the shell's error as left by the last call. The orgOU
            // may be null when the domain DN cannot be read.
            return Done(m_PowerShell.DeleteMailDomainUsers(domainInfo.MailDomain, orgOU) & m_PowerShell.DeleteMailDomainDistributionGroups(domainInfo.MailDomain, orgOU)
                & m_PowerShell.DeleteMailDomainMailContacts(domainInfo.MailDomain, orgOU));
        }

        public virtual StatusPDto UpdateMailDomainType(ExchangeMailDomainPDto domainInfo)
        {
            // Changes only the type of an existing domain. Whether the domain exists is not
            // checked here.
            return Done(m_PowerShell.SetMailDomainType(domainInfo.MailDomain, domainInfo.MailDomainType));
        }

        public virtual StatusPDto ImportOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            // A domain the server holds already is taken over as it is.
            if (m_PowerShell.CheckMailDomainExists(domainInfo.MailDomain))
                return new StatusPDto();
            // Reached only when the domain is new, so AddOrganizationMailDomain's own existence
            // check passes again.
            return AddOrganizationMailDomain(domainInfo);
        }
        /// <summary>
        /// Returns MailboxStatusPDto, not StatusPDto, so it can report the new account name.
        /// </summary>
        public virtual MailboxStatusPDto CreateUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The address is worked out before the connection check, so the duplicate test and the
            // new mailbox use the same value.
            string email = EmailOf(mailboxInfo);
            if (!m_PowerShell.Connected)
                return Failed(new MailboxStatusPDto(), m_PowerShell.ErrorMsg);
            // A mailbox is refused when either its UserName is taken or its address is in use
            // anywhere on the server.
            if (m_PowerShell.CheckMailboxExists(mailboxInfo.UserName) || m_PowerShell.IsEmailExists(email))
                return Failed(new MailboxStatusPDto(), "The mailbox " + email + " exists already");
            string orgOU = OrganizationOU(mailboxInfo, AD(mailboxInfo));
            // UserName is passed three times. IsExchange2010 lets the shell pick the version's
            // New-Mailbox form, and null arguments are passed for two optional values.
            PSObject mailbox = m_PowerShell.CreateUserMailbox(mailboxInfo.MailDomainName, orgOU, mailboxInfo.MailboxDatabase,
                mailboxInfo.UserName, mailboxInfo.UserName, mailboxInfo.UserName, mailboxInfo.UserPassword, null, null, email,
                mailboxInfo.IsSharedMailbox, mailboxInfo.IsLinkedMailbox, mailboxInfo.IsLinkedRoom, mailboxInfo.LinkedMasterAccount,
                mailboxInfo.LinkedDomainController, mailboxInfo.LinkedDomainAdmin, mailboxInfo.LinkedDomainAdminPassword,
                mailboxInfo.CustomSamAccount, IsExchange2010, mailboxInfo.ResetPasswordOnNextLogon);
            // A null object from the shell means the mailbox was not created, and the shell's
            // error is returned.
            if (mailbox == null)
                return Failed(new MailboxStatusPDto(), m_PowerShell.ErrorMsg);
            // SamAccountName and PrimarySmtpAddress are read back from the created object, so they
            // reflect what the server assigned.
            return new MailboxStatusPDto { SamAccountName = HCRemotePowerShell.Prop(mailbox, "SamAccountName"), ReturnedObject = HCRemotePowerShell.Prop(mailbox, "PrimarySmtpAddress") };
        }
        public virtual StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The existence check and the deletion both use the same identity, UserName when set,
            // else EmailAddress.
            string identity = IdentityOf(mailboxInfo);
            if (!m_PowerShell.CheckMailboxExists(identity))
                return Failed(new StatusPDto(), "The mailbox " + identity + " does not exist");
            // The false passed to DeleteUserMailbox is forwarded unchanged.
            return Done(m_PowerShell.DeleteUserMailbox(identity, false));
        }
        public virtual StatusPDto GetUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties)
        {
            // The StatusPDto carries no values. Anything read must reach the caller through the
            // oProperties object it supplied.
            return m_PowerShell.GetMailboxSettings(IdentityOf(mailboxInfo), oProperties) ? new StatusPDto()
                : Failed(new StatusPDto(), "The user " + IdentityOf(mailboxInfo) + " does not exist");
        }

        /// <summary>
        /// oProperties may be omitted; the general-properties overload is chosen.
        /// </summary>
        public virtual StatusPDto UpdateUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties = null)
        {
            // Only the values whose m_b...Updated flag is set are written.
            return Done(oProperties == null || m_PowerShell.UpdateMailboxSettings(IdentityOf(mailboxInfo), oProperties));
        }
        /// <summary>
        /// Same pattern for the advanced properties. Only the failure text differs from the general
        /// overload.
        /// </summary>
        public virtual StatusPDto GetUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return m_PowerShell.GetMailboxSettings(IdentityOf(mailboxInfo), oProperties) ? new StatusPDto()
                : Failed(new StatusPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
        }
        public virtual StatusPDto UpdateUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            // The mailbox's database is passed along with the advanced values.
            return Done(m_PowerShell.UpdateMailboxSettings(IdentityOf(mailboxInfo), oProperties, mailboxInfo.MailboxDatabase));
        }

        public virtual StatusPDto UpdateUserPasswordResetSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Passes the reset-on-next-logon flag, the new password and the never-expire switch
            // together.
            return Done(m_PowerShell.UpdateMailboxPassowrdResetSetting(IdentityOf(mailboxInfo), mailboxInfo.ResetPasswordOnNextLogon,
                mailboxInfo.UserPassword, mailboxInfo.DontSetPasswordToNeverExpire));
        }

        public virtual StatusPDto UpdateUserRetentionPolicySettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            // Writes only retention-policy values taken from oProperties.
            return Done(m_PowerShell.UpdateMailboxRetentionPolicySettings(IdentityOf(mailboxInfo), oProperties));
        }

        public virtual ExchangeBulkUpdateUserListPDto UpdateBulkUserSettings(ExchangeBulkUpdateUserListPDto bulkPdto)
        {
            // Each entry carries the advanced values to write, flagged, for the mailbox it names.
            foreach (ExchangeBulkUserPDto user in bulkPdto.ExchangeBulkUsers ?? new List<ExchangeBulkUserPDto>())
                if (!m_PowerShell.UpdateMailboxSettings(user.UserName, user, null))
                {
                    // The failure is recorded on the entry itself and counted. The loop goes on,
                    // so one failing mailbox does not stop the others.
                    Failed(user, m_PowerShell.ErrorMsg);
                    bulkPdto.UsersNotUpdated++;
                }
            // The input object is returned, with failed entries marked and UsersNotUpdated raised
            // by their number.
            return bulkPdto;
        }

        public virtual ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // A null answer from the shell is reported as a missing mailbox.
            return m_PowerShell.GetMailboxForwardingAdress(IdentityOf(mailboxInfo))
                ?? Failed(new ExchangeMailboxForwardingPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
        }
        public virtual StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo)
        {
            // Uses UserIdentity from the forwarding DTO as it stands; no IdentityOf fallback
            // applies.
            return Done(m_PowerShell.SetMailboxForwardingAdress(forwardingInfo.UserIdentity, forwardingInfo.ForwardType,
                forwardingInfo.MailboxForwardAddress, forwardingInfo.DeliverToMailboxAndForward));
        }

        public virtual ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // IsArchiveMailbox selects the archive's statistics rather than the primary mailbox's.
            return m_PowerShell.GetMailboxStatistics(IdentityOf(mailboxInfo), mailboxInfo.IsArchiveMailbox)
                ?? Failed(new ExchangeMailboxStatsPDto(), "No statistics for " + IdentityOf(mailboxInfo));
        }
        public virtual StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto)
        {
            // The password goes to Set-Mailbox as a SecureString built by Secure. A null password
            // becomes an empty one.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-Mailbox", "Identity", IdentityOf(userMailboxPasswordPDto),
                "Password", Secure(userMailboxPasswordPDto.UserPassword), "ResetPasswordOnNextLogon", userMailboxPasswordPDto.ResetPasswordOnNextLogon)));
        }
        public virtual ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The recipient is resolved first to obtain the address and name that group members
            // are matched against.
            ExchangeRecipientPDto user = m_PowerShell.GetRecipient(IdentityOf(mailboxInfo));
            if (user == null)
                return Failed(new ExchangeRecipientListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
            ExchangeRecipientListPDto lists = new ExchangeRecipientListPDto { OrganizationOU = mailboxInfo.OrganizationOU };
            // Every distribution group the shell can see is read, with no filter on
            // OrganizationOU, which is only copied into the result. One member query then runs per
            // group, so the cost grows with the number of groups.
            foreach (PSObject group in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-DistributionGroup", "ResultSize", "Unlimited")) ?? new PSObject[0])
            {
                ICollection<PSObject> members = m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-DistributionGroupMember", "Identity", HCRemotePowerShell.Prop(group, "Identity")));
                // A group matches when any direct member's PrimarySmtpAddress or Name equals the
                // user's, ignoring case. Get-DistributionGroupMember lists direct members only, so
                // nested groups are not followed.
                if ((members ?? new PSObject[0]).Any(m => string.Equals(HCRemotePowerShell.Prop(m, "PrimarySmtpAddress"), user.EmailAddress, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(HCRemotePowerShell.Prop(m, "Name"), user.Name, StringComparison.OrdinalIgnoreCase)))
                    lists.ExchangeRecipients.Add(new ExchangeRecipientPDto(HCRemotePowerShell.Prop(group, "PrimarySmtpAddress"), HCRemotePowerShell.Prop(group, "DisplayName"))
                        { Name = HCRemotePowerShell.Prop(group, "Name"), RecipientType = "MailUniversalDistributionGroup" });
            }
            lists.Count = lists.ExchangeRecipients.Count;
            return lists;
        }
        public virtual ExchangeSyncMailboxesListPDto GetMalboxesForSync(ExchangeOrganizationPDto orgDrtails)
        {
            // The organization's mailboxes as the server holds them (Samba's directory has no Exchange attributes to read).
            ExchangeSyncMailboxesListPDto list = new ExchangeSyncMailboxesListPDto { SyncMailboxes = new List<ExchangeSyncMailboxesPDto>() };
            if (!m_PowerShell.Connected)
                return Failed(list, m_PowerShell.ErrorMsg);
            // The OU comes from OrganizationOU, and ResultSize Unlimited returns all mailboxes in
            // it. A null result gives an empty list.
            foreach (PSObject mailbox in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-Mailbox", "OrganizationalUnit", OrganizationOU(orgDrtails, AD(orgDrtails)), "ResultSize", "Unlimited")) ?? new PSObject[0])
            {
                string type = HCRemotePowerShell.Prop(mailbox, "RecipientTypeDetails");
                string archive = HCRemotePowerShell.Prop(mailbox, "ArchiveDatabase");
                list.SyncMailboxes.Add(new ExchangeSyncMailboxesPDto
                {
                    UserName = HCRemotePowerShell.Prop(mailbox, "Alias"),
                    SamAccountName = HCRemotePowerShell.Prop(mailbox, "SamAccountName"),
                    DisplayName = HCRemotePowerShell.Prop(mailbox, "DisplayName"),
                    EmailAddress = HCRemotePowerShell.Prop(mailbox, "PrimarySmtpAddress"),
                    MailboxDatabase = HCRemotePowerShell.Prop(mailbox, "Database"),
                    MailboxType = type,
                    IsSharedMailbox = type == "SharedMailbox",
                    MailboxSize = HCRemotePowerShell.Prop(mailbox, "ProhibitSendReceiveQuota"),
                    MailboxGuid = HCRemotePowerShell.Prop(mailbox, "ExchangeGuid"),
                    OfficeLocation = HCRemotePowerShell.Prop(mailbox, "Office"),
                    IsArchiveMailbox = archive != null,
                    ArchiveMailboxDatabase = archive,
                    ArchiveQuota = HCRemotePowerShell.Prop(mailbox, "ArchiveQuota")
                });
            }
            list.Count = list.SyncMailboxes.Count;
            return list;
        }
        public virtual ExchangeRecipientListPDto GetUserListWithAS(ExchangeMailboxAdditionalSetingsPDto mailboxAdditionalSetingsPDto)
        {
            // The shell's answer is returned as it is. Unlike most getters here, a null is not
            // turned into a failure DTO.
            return m_PowerShell.GetMailboxListWithAS(mailboxAdditionalSetingsPDto.OrganizationOU, mailboxAdditionalSetingsPDto.SearchCritera,
                mailboxAdditionalSetingsPDto.SearchCriteraValue);
        }

        protected string CalculateSamAccountName(string szOUDn, string szName)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so every server version shares it: the AD account's expiry (accountExpires).
        /// </summary>
        public StatusPDto SetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto)
        {
            // SetToNeverExpire picks the branch, and ExpiryDateTime is used only when it is false.
            // The account is found by OU plus SMTP address.
            ADManager ad = AD(null);
            bool ok = accountExpiryDatePDto.SetToNeverExpire
                ? ad.SetAccountExpiryDateToNever(accountExpiryDatePDto.OU, accountExpiryDatePDto.SmtpAddress)
                : ad.SetAccountExpiryDate(accountExpiryDatePDto.OU, accountExpiryDatePDto.SmtpAddress, accountExpiryDatePDto.ExpiryDateTime);
            return ok ? new StatusPDto() : Failed(new StatusPDto(), ad.ErrorAD);
        }

        public ExchangeUpdateAccountExpiryDatePDto GetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto)
        {
            ADManager ad = AD(null);
            // The same OU, address and ExpiryDateTime go to the getter. A null result becomes a
            // failure with ErrorAD.
            return ad.GetAccountExpiryDate(accountExpiryDatePDto.OU, accountExpiryDatePDto.SmtpAddress, accountExpiryDatePDto.ExpiryDateTime)
                ?? Failed(new ExchangeUpdateAccountExpiryDatePDto(), ad.ErrorAD);
        }

        public StatusPDto SetUserAccountControl(ExchangeUpdateAccountControlPDto accountControlPDto)
        {
            ADManager ad = AD(null);
            // The UserAccountControl value is written as given; no bits are combined here.
            return ad.SetUserAccountControl(accountControlPDto.OU, accountControlPDto.SmtpAddress, accountControlPDto.UserAccountControl)
                ? new StatusPDto() : Failed(new StatusPDto(), ad.ErrorAD);
        }
        /// <summary>
        /// The organization's mailboxes nobody has logged on to for inactiveDays days.
        /// </summary>
        public InactiveUserListPDto GetInActiveMailboxes(ExchangeOrganizationPDto orgOU, int inactiveDays)
        {
            // The organization's OU is computed first, and the shell's list is returned unwrapped,
            // null included.
            return m_PowerShell.GetInActiveMailboxes(OrganizationOU(orgOU, AD(orgOU)), inactiveDays);
        }
        public StatusPDto CheckDisabledMbxExists(string szUserIdentity)
        {
            // Passes no mailbox database. Count is 1 when a disabled mailbox exists, else 0.
            return new StatusPDto { Count = CheckDisabledMailboxExists(szUserIdentity, null) ? 1 : 0 };
        }
        public virtual ExchangeMailboxDetailsPDto DisableMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The mailbox must exist before Disable is run. The identity is worked out again with
            // IdentityOf on each use.
            if (!m_PowerShell.CheckMailboxExists(IdentityOf(mailboxInfo)))
                return Failed(new ExchangeMailboxDetailsPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
            // Success returns an empty details DTO; no details are read back.
            return m_PowerShell.DisableUserMailbox(IdentityOf(mailboxInfo)) ? new ExchangeMailboxDetailsPDto() : Failed(new ExchangeMailboxDetailsPDto(), m_PowerShell.ErrorMsg);
        }
        public virtual StatusPDto EnableMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // A disconnected mailbox of the user is connected again; else the user gets a new one.
            if (CheckDisabledMailboxExists(IdentityOf(mailboxInfo), mailboxInfo.MailboxDatabase))
                return Done(m_PowerShell.ConnectMailbox(IdentityOf(mailboxInfo), IdentityOf(mailboxInfo), mailboxInfo.MailboxDatabase, mailboxInfo.MailboxType, mailboxInfo.UserName));
            // Success here means the shell returned a non-null object. Note that the
            // linked-account arguments go in a different order from CreateUser's.
            return Done(m_PowerShell.EnableExistingUserMailbox(IdentityOf(mailboxInfo), mailboxInfo.MailDomainName, null, mailboxInfo.MailboxDatabase,
                mailboxInfo.IsSharedMailbox, mailboxInfo.IsLinkedMailbox, mailboxInfo.IsLinkedRoom, mailboxInfo.LinkedDomainAdmin,
                mailboxInfo.LinkedDomainAdminPassword, mailboxInfo.LinkedDomainController, mailboxInfo.LinkedMasterAccount) != null);
        }
        /// <summary>
        /// Whether the server holds a disconnected (disabled) mailbox of that identity.
        /// </summary>
        public virtual bool CheckDisabledMailboxExists(string szDisabledMailboxIdentity, string szMailboxDatabase)
        {
            // Exchange 2010 uses its own lookup. Every other version uses the common one, both
            // forwarding identity and database unchanged.
            return IsExchange2010
                ? m_PowerShell.CheckDisabledMailboxExistsExchange2010(szDisabledMailboxIdentity, szMailboxDatabase)
                : m_PowerShell.CheckDisabledMailboxExists(szDisabledMailboxIdentity, szMailboxDatabase);
        }
        public virtual ExchangeMailboxDetailsPDto GetDisabledMailboxDetails(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The lookup uses the request's database as well as the identity.
            if (!CheckDisabledMailboxExists(IdentityOf(mailboxInfo), mailboxInfo.MailboxDatabase))
                return Failed(new ExchangeMailboxDetailsPDto(), "No disabled mailbox " + IdentityOf(mailboxInfo));
            // Only the identity and Count 1 are returned. Nothing else about the disabled mailbox
            // is read.
            return new ExchangeMailboxDetailsPDto { Count = 1, ReturnedObject = IdentityOf(mailboxInfo) };
        }
        public virtual EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // A null answer from the shell is reported as a missing mailbox.
            return m_PowerShell.GetMailboxEmailAddresses(IdentityOf(mailboxInfo), mailboxInfo.OrganizationOU)
                ?? Failed(new EmailAddressListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
        }
        public virtual StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // EmailAddress is the address added; UserName names the mailbox.
            if (m_PowerShell.IsEmailExists(mailboxInfo.EmailAddress))
                return Failed(new StatusPDto(), "The address " + mailboxInfo.EmailAddress + " is in use");
            // Only the address is checked for use. The mailbox is named by UserName alone, not
            // IdentityOf.
            return Done(m_PowerShell.AddMailboxEmailAddress(mailboxInfo.UserName, mailboxInfo.EmailAddress, mailboxInfo.OrganizationOU));
        }
        public virtual StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The mailbox is named by UserName alone, and the address to remove by EmailAddress.
            return Done(m_PowerShell.DeleteMailboxEmailAddress(mailboxInfo.UserName, mailboxInfo.EmailAddress));
        }
        public virtual StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The mailbox is named by UserName alone, and EmailAddress becomes its primary
            // address.
            return Done(m_PowerShell.SetAsPrimaryEmailAddress(mailboxInfo.UserName, mailboxInfo.EmailAddress));
        }
        public virtual ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // A null answer is reported as a missing mailbox, like the other sender-list getters.
            return m_PowerShell.GetMailboxAcceptedSenders(IdentityOf(mailboxInfo), mailboxInfo.OrganizationOU)
                ?? Failed(new ExchangeRecipientListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
        }

        public virtual StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            ExchangeRecipientListPDto users = toUsers;
            // The whole list is passed in one call, each sender named by address, else by name.
            return Done(m_PowerShell.AddMailboxAcceptedSenders(IdentityOf(mailboxInfo), Identities(users)));
        }

        public virtual StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            ExchangeRecipientListPDto users = toUsers;
            // Removal names senders the same way as the add call.
            return Done(m_PowerShell.RemoveMailboxAcceptedSenders(IdentityOf(mailboxInfo), Identities(users)));
        }
        public virtual ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return m_PowerShell.GetMailboxRejectedSenders(IdentityOf(mailboxInfo), mailboxInfo.OrganizationOU)
                ?? Failed(new ExchangeRecipientListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
        }

        public virtual StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            ExchangeRecipientListPDto users = toUsers;
            // Rejected senders use the same naming as accepted ones.
            return Done(m_PowerShell.AddMailboxRejectedSenders(IdentityOf(mailboxInfo), Identities(users)));
        }

        public virtual StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            ExchangeRecipientListPDto users = toUsers;
            return Done(m_PowerShell.RemoveMailboxRejectedSenders(IdentityOf(mailboxInfo), Identities(users)));
        }
        public virtual ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return m_PowerShell.GetMailboxSendOnBehalfToUsers(IdentityOf(mailboxInfo), mailboxInfo.OrganizationOU)
                ?? Failed(new ExchangeRecipientListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
        }
        public virtual StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers)
        {
            ExchangeRecipientListPDto users = ToUsers;
            // The delegates are named by Identities, address first, as in the sender lists.
            return Done(m_PowerShell.AddMailboxSendOnBehalfToUsers(IdentityOf(mailboxInfo), Identities(users)));
        }
        public virtual StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers)
        {
            ExchangeRecipientListPDto users = ToUsers;
            return Done(m_PowerShell.RemoveMailboxSendOnBehalfToUsers(IdentityOf(mailboxInfo), Identities(users)));
        }
        public virtual ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The existence check comes first. Otherwise the shell's list, or its null, is
            // returned unchanged.
            if (!m_PowerShell.CheckMailboxExists(IdentityOf(mailboxInfo)))
                return Failed(new ExchangePermissionUserListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
            return m_PowerShell.GetMailboxFullAccessPermission(IdentityOf(mailboxInfo), mailboxInfo.OrganizationOU);
        }

        /// <summary>
        /// Add takes ExchangePermissionUserListPDto while remove takes ExchangeRecipientListPDto,
        /// so a list read from GetUserFullAccessPermission cannot be passed straight to the remove
        /// call. Each user is named by its e-mail address.
        /// </summary>
        public virtual StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers)
        {
            // Stops at the first failure, and grants made before it stay in place.
            foreach (ExchangePermissionUserPDto user in permissionUsers.ExchangePermissionUsers)
                if (!m_PowerShell.AddMailboxPermission(IdentityOf(mailboxInfo), user.EmailAddress, "FullAccess", !string.Equals(user.AutoMapping, "false", StringComparison.OrdinalIgnoreCase)))
                    return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto();
        }

        public virtual StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            // Each user is named by EmailAddress only, without the name fallback that Identities
            // uses. The loop stops at the first failure.
            foreach (ExchangeRecipientPDto user in permissionUsers.ExchangeRecipients)
                if (!m_PowerShell.RemoveMailboxPermission(IdentityOf(mailboxInfo), user.EmailAddress, "FullAccess"))
                    return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto();
        }

        public virtual StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            // Send-As goes through the AD permission call, not the mailbox permission call used
            // for FullAccess.
            foreach (ExchangeRecipientPDto user in permissionUsers.ExchangeRecipients)
                if (!m_PowerShell.AddMailboxADPermission(IdentityOf(mailboxInfo), user.EmailAddress, "Send-As"))
                    return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto();
        }

        public virtual StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            // Removal mirrors the add call and likewise stops at the first failure.
            foreach (ExchangeRecipientPDto user in permissionUsers.ExchangeRecipients)
                if (!m_PowerShell.RemoveMailboxADPermission(IdentityOf(mailboxInfo), user.EmailAddress, "Send-As"))
                    return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto();
        }
        public virtual ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Existence is checked first, and the shell's list is returned as it is.
            if (!m_PowerShell.CheckMailboxExists(IdentityOf(mailboxInfo)))
                return Failed(new ExchangePermissionUserListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
            return m_PowerShell.GetMailboxSendAsPermission(IdentityOf(mailboxInfo), mailboxInfo.OrganizationOU);
        }
        #region Litigation hold methods

        public virtual LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // GetOne returns a single object, and null is read as a missing mailbox.
            PSObject mailbox = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-Mailbox", "Identity", IdentityOf(mailboxInfo)));
            if (mailbox == null)
                return Failed(new LitigationHoldSettingsPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
            return new LitigationHoldSettingsPDto
            {
                LitigationHoldEnabled = HCRemotePowerShell.Prop(mailbox, "LitigationHoldEnabled") == "True",
                LitigationHoldDuration = HCRemotePowerShell.Prop(mailbox, "LitigationHoldDuration"),
                RetentionComment = HCRemotePowerShell.Prop(mailbox, "RetentionComment"),
                RetentionUrl = HCRemotePowerShell.Prop(mailbox, "RetentionUrl")
            };
        }

        public virtual StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings)
        {
            // An empty duration is passed as null. The enabled flag, comment and URL go as given.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-Mailbox", "Identity", IdentityOf(mailboxInfo),
                "LitigationHoldEnabled", settings.LitigationHoldEnabled, "LitigationHoldDuration", string.IsNullOrEmpty(settings.LitigationHoldDuration) ? null : settings.LitigationHoldDuration,
                "RetentionComment", settings.RetentionComment, "RetentionUrl", settings.RetentionUrl)));
        }

        #endregion

        // Archive mailbox methods
        public virtual StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The archive is enabled on the mailbox. An empty archive database is passed as null.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Enable-Mailbox", "Identity", IdentityOf(mailboxInfo), "Archive", true,
                "ArchiveDatabase", string.IsNullOrEmpty(mailboxInfo.ArchiveMailboxDatabase) ? null : mailboxInfo.ArchiveMailboxDatabase)));
        }

        /// <summary>
        /// isEnabled selects enabling or disabling the archive.
        /// </summary>
        public virtual StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled)
        {
            // Enabling reuses CreateArchiveMailbox, so both paths build the same Enable-Mailbox
            // call.
            if (isEnabled)
                return CreateArchiveMailbox(mailboxInfo);
            // Confirm false is passed so the cmdlet does not ask before disabling the archive.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Disable-Mailbox", "Identity", IdentityOf(mailboxInfo), "Archive", true, "Confirm", false)));
        }

        public virtual ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            PSObject mailbox = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-Mailbox", "Identity", IdentityOf(mailboxInfo)));
            if (mailbox == null)
                return Failed(new ExchangeArchiveMailboxListPDto(), "The mailbox " + IdentityOf(mailboxInfo) + " does not exist");
            ExchangeArchiveMailboxListPDto list = new ExchangeArchiveMailboxListPDto { ArchiveMailboxes = new List<ExchangeArchiveMailboxPDto>() };
            // An archive is listed only when ArchiveDatabase is non-empty. Otherwise the list is
            // empty with Count 0, and that is still a success.
            if (!string.IsNullOrEmpty(HCRemotePowerShell.Prop(mailbox, "ArchiveDatabase")))
            {
                // Archive statistics give the size. If none are returned, ArchiveMailboxSize stays
                // null.
                ExchangeMailboxStatsPDto stats = m_PowerShell.GetMailboxStatistics(IdentityOf(mailboxInfo), true);
                list.ArchiveMailboxes.Add(new ExchangeArchiveMailboxPDto
                {
                    UserName = mailboxInfo.UserName,
                    ArchiveDatabase = HCRemotePowerShell.Prop(mailbox, "ArchiveDatabase"),
                    ArchiveName = HCRemotePowerShell.Prop(mailbox, "ArchiveName"),
                    ArchiveQuota = HCRemotePowerShell.Prop(mailbox, "ArchiveQuota"),
                    ArchiveWarningQuota = HCRemotePowerShell.Prop(mailbox, "ArchiveWarningQuota"),
                    ArchiveMailboxSize = stats == null ? null : stats.TotalItemSize
                });
            }
            list.Count = list.ArchiveMailboxes.Count;
            return list;
        }
        public virtual StatusPDto UpdateArchiveMailboxQuota(ExchangeArchiveMailboxPDto mailboxInfo)
        {
            // Names the mailbox by UserName, else EmailAddress, and writes both quota values as
            // given.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-Mailbox", "Identity", string.IsNullOrEmpty(mailboxInfo.UserName) ? mailboxInfo.EmailAddress : mailboxInfo.UserName,
                "ArchiveQuota", mailboxInfo.ArchiveQuota, "ArchiveWarningQuota", mailboxInfo.ArchiveWarningQuota)));
        }
        protected bool CleanMailboxDatabaseForDisabledArchive(string szUserName)
        {
            return true;
        }
        /// <summary>
        /// Says for each user whether its mailbox can be made (Feasible).
        /// </summary>
        public virtual ExchangeBulkUserListPDto GetBulkUserCreationFeasibility(ExchangeRecipientListPDto bulkUsers)
        {
            ExchangeBulkUserListPDto list = new ExchangeBulkUserListPDto { ExchangeBulkUsers = new List<ExchangeBulkUserPDto>() };
            foreach (ExchangeRecipientPDto user in bulkUsers.ExchangeRecipients)
            {
                // The address is checked first, and the name only when it is non-empty; || skips
                // the name query once the address is taken. Only lookups run, so nothing is
                // created.
                bool exists = m_PowerShell.IsEmailExists(user.EmailAddress) || (!string.IsNullOrEmpty(user.Name) && m_PowerShell.CheckMailboxExists(user.Name));
                // Feasible is the inverse of exists. An empty Feasibility text means the entry can
                // be created.
                list.ExchangeBulkUsers.Add(new ExchangeBulkUserPDto { UserName = user.Name, EmailAddress = user.EmailAddress, Feasible = !exists,
                    Feasibility = exists ? "The mailbox exists already" : string.Empty });
            }
            list.Count = list.ExchangeBulkUsers.Count;
            return list;
        }

        /// <summary>
        /// Creates one user from a bulk entry inside the OU given by szOrgOU.
        /// </summary>
        public virtual ExchangeBulkUserPDto CreateSingleUserUsingBulk(ExchangeBulkUserPDto userToCreate, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU)
        {
            // mailboxInfo carries the settings the bulk shares; the entry its user name, address and password.
            mailboxInfo.UserName = userToCreate.UserName;
            // The shared mailboxInfo is changed in place. CreateUsersInBulk passes the same object
            // for every entry, so afterwards it holds the last entry's values.
            mailboxInfo.EmailAddress = userToCreate.EmailAddress;
            mailboxInfo.UserPassword = userToCreate.Password;
            // An empty szOrgOU keeps whatever OrganizationOU mailboxInfo already carries.
            if (!string.IsNullOrEmpty(szOrgOU))
                mailboxInfo.OrganizationOU = szOrgOU;
            // CreateUser runs its own connection and duplicate checks for this entry.
            MailboxStatusPDto created = CreateUser(mailboxInfo);
            // The creation result is copied onto the entry before any failure is returned, so
            // IsCreated and SamAccountName stay readable.
            userToCreate.IsCreated = created.IsSuccess;
            userToCreate.SamAccountName = created.SamAccountName;
            if (!created.IsSuccess)
                return Failed(userToCreate, created.ErrorDesc);
            // A supplied oGProperties is reused and overwritten for each entry. Any other update
            // flags the caller set stay on for every user.
            ExchGeneralPropertiesPDto properties = oGProperties ?? new ExchGeneralPropertiesPDto();
            properties.FirstName = userToCreate.FirstName;
            properties.LastName = userToCreate.LastName;
            // The flags are assigned, not combined, so an earlier entry's names do not carry over.
            // Example: FirstName "A" with an empty LastName sets only the first-name flag.
            properties.m_bFirstNameUpdated = !string.IsNullOrEmpty(userToCreate.FirstName);
            properties.m_bLastNameUpdated = !string.IsNullOrEmpty(userToCreate.LastName);
            // The non-null properties make UpdateUserSettings write through the shell, naming the
            // mailbox by the UserName just set.
            StatusPDto updated = UpdateUserSettings(mailboxInfo, properties);
            // The mailbox remains even when the name update fails, so an entry can show IsCreated
            // true together with an error.
            return updated.IsSuccess ? userToCreate : Failed(userToCreate, updated.ErrorDesc);
        }
        /// <summary>
        /// Returns the input list, each entry marked IsCreated or failed.
        /// </summary>
        public virtual ExchangeBulkUserListPDto CreateUsersInBulk(ExchangeBulkUserListPDto bulkUsers, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU)
        {
            // Every entry is tried, whatever happened to earlier ones. Each failed one raises
            // UsersNotCreated.
            foreach (ExchangeBulkUserPDto user in bulkUsers.ExchangeBulkUsers)
                if (!CreateSingleUserUsingBulk(user, mailboxInfo, oGProperties, szOrgOU).IsSuccess)
                    bulkUsers.UsersNotCreated++;
            // The input list comes back with each entry marked by CreateSingleUserUsingBulk.
            return bulkUsers;
        }
    }
}
