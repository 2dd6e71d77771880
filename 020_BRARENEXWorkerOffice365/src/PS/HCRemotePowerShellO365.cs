/*
 * Manages Exchange Online and Office 365 tenant objects through two PowerShell sessions: a remote
 * Exchange runspace and a local runspace that loads MSOnline and connects with the same
 * credentials. The constructor opens both sessions once, and the resulting flags decide whether
 * later calls run at all. Exchange operations build a Command with Cmd, run it through RunCommand
 * or GetSingleObject, and read the returned PSObjects with Text, Strings and MapInto. MSOnline
 * operations go through Msol, which reads the output that RunCommandEx left in a shared field.
 * Failures come back as null or false, with the error text kept in ErrorMsg. Updates are driven by
 * reflection: SetUpdated sends only DTO properties whose companion "Updated" flag is set, and
 * Change sends Add or Remove hashtables for multi-valued properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Security;
using System.DirectoryServices;
using System.Collections;
using System.Management.Automation;
using BRARENEX.Worker.ExchangeServer.PS;
using System.Management.Automation.Runspaces;
using System.Text.RegularExpressions;

using Newtonsoft.Json.Linq;
using BRARENEX.Worker.Office365.Generic;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Worker.Office365.PS
{
    /// <summary>
    /// Holds both engines for the whole lifetime of the object; Dispose releases them. Calls are
    /// not serialized, so one instance should not run commands from several threads at once:
    /// ErrorMsg, m_O365Result and the engine's szError are shared between calls.
    /// </summary>
    public class HCRemotePowerShellO365 : ExchangeBase
    {
        /// <summary>
        /// Remote Exchange engine, created in InitializeExchangeSession. Every RunCommand call, and
        /// so every Get-/Set- Exchange cmdlet in this class, goes through it.
        /// </summary>
        private HCRemotePowerShellEngine m_ExchangeEngine;
        /// <summary>
        /// Local engine whose runspace (myRunSpace) has the MSOnline module imported and connected.
        /// Only the session setup and Msol use it.
        /// </summary>
        private HCPowerShellEngine  m_O365Engine;
        /// <summary>
        /// Host name given to the constructor. The same value also forms m_EXCHUri.
        /// </summary>
        private string m_EXCHProxy;
        /// <summary>
        /// Filled from the constructor's szTenantId argument.
        /// </summary>
        private string m_TargetDomain;
        private string m_UserName;
        private string m_Password;
        private string m_MailDatabase;
        private string m_EXCHUri;
        /// <summary>
        /// True only if the remote runspace opened in the constructor. RunCommand and
        /// ExcecutePSCommand check it and return failure without touching the engine when it is
        /// false.
        /// </summary>
        private bool m_bExchangeSession;
        /// <summary>
        /// True only if both Import-Module MSOnline and Connect-MsolService succeeded. Msol checks
        /// it before running anything.
        /// </summary>
        private bool m_bO365Session;
        /// <summary>
        /// Output of the last RunCommandEx(cmd, engine) call, stored even when that call failed.
        /// Msol reads it right after the call, so the value only has meaning until the next such
        /// call overwrites it.
        /// </summary>
        private ICollection<PSObject> m_O365Result;
        /// <summary>
        /// Backing field for ErrorMsg. Failed commands overwrite it; successful commands leave it
        /// unchanged, so it can hold the text of an older failure.
        /// </summary>
        private string m_ErrorMsg;

        /// <summary>
        /// Copied from the constructor argument.
        /// </summary>
        public bool m_bImportSessionLocally;
        public string[] CommandList;

        /// <summary>
        /// The error text of the last command that failed (or of a session that could not be opened).
        /// </summary>
        public string ErrorMsg
        {
            get { return m_ErrorMsg; }
            set { m_ErrorMsg = value; }
        }

        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="szHost"></param>
        /// <param name="szUser"></param>
        /// <param name="szPwd"></param>
        public HCRemotePowerShellO365(string szHost, string szUser, string szPwd, bool bImportSessionLocally, string szTenantId)
        {
            m_EXCHProxy = szHost;
            m_UserName = szUser;
            m_Password = szPwd;
            m_bImportSessionLocally = bImportSessionLocally;
            m_TargetDomain = szTenantId;
            m_EXCHUri = "https://" + szHost + "/powershell";
            // Both sessions are tried in order, and each is tried even if the other fails. A
            // failed Exchange session writes its message to ErrorMsg. The MSOnline attempt on the
            // next line overwrites that message only if it fails too, so after a double failure
            // ErrorMsg holds the MSOnline errors.
            m_bExchangeSession = InitializeExchangeSession(szHost, szUser, szPwd);
            m_bO365Session = InitializeO365Session(szHost, szUser, szPwd);
        }

        /// <summary>
        ///  Dispose resources
        /// </summary>
        public void Dispose()
        {
            // Each engine is released on its own, so disposing still works when only one of them
            // was ever assigned.
            if (m_ExchangeEngine != null)
                m_ExchangeEngine.Dispose();
            if (m_O365Engine != null)
                m_O365Engine.Dispose();
        }

        private bool InitializeExchangeSession(string szHost, string szUser, string szPwd)
        {
            // The engine is created before the connection attempt and stays assigned even if the
            // attempt fails, so Dispose can still release it.
            m_ExchangeEngine = new HCRemotePowerShellEngine();
            if (m_ExchangeEngine.InitializeRemoteRunspace(szUser, szPwd, szHost))
                return true;
            ErrorMsg = "Could not open the Exchange Online session at " + m_EXCHUri + " as " + szUser + ".";
            return false;
        }

        private bool InitializeO365Session(string szHost, string szUser, string szPwd)
        {
            // The local engine's runspace is what RunCommandEx(cmd, engine) binds each new
            // PowerShell instance to.
            m_O365Engine = new HCPowerShellEngine();
            // The && short-circuits, so Connect-MsolService runs only after the module imports
            // cleanly. Either failure leaves ErrorMsg holding the joined error stream and makes
            // the session flag false. The password becomes a SecureString through ToSecure; a null
            // password gives an empty one.
            return RunCommandEx(Cmd("Import-Module", Parameters.Name, "MSOnline"), m_O365Engine)
                && RunCommandEx(Cmd("Connect-MsolService", "Credential", new PSCredential(szUser, ToSecure(szPwd))), m_O365Engine);
        }

        /// <summary>
        /// Check if Exchange Remote Powershell server is available https://outlook.office365.com/ps
        /// 
        /// </summary>
        /// <returns></returns>
        public bool CheckRpsServerConnectivity()
        {
            // Reports the flag computed once in the constructor. The connection is not re-tested,
            // so a session that drops later still reports true.
            return m_bExchangeSession;
        }


        public bool CheckO365Connectivity()
        {
            // Same rule as CheckRpsServerConnectivity, for the MSOnline connection made in the
            // constructor.
            return m_bO365Session;
        }

        /// <summary>
        /// Set usage location of the user 
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <param name="usageLocation"></param>
        /// <returns></returns>
        public bool SetUsageLocation(string emailAddress, string usageLocation)
        {
            // Msol returns null when the MSOnline session is down or the cmdlet wrote errors. Any
            // other result, even an empty collection, counts as success.
            return Msol(Cmd(Commands.SetMsolUser, Parameters.UserPrincipalName, emailAddress, Parameters.UsageLocation, usageLocation)) != null;
        }

        /// <summary>
        /// Set user license
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <param name="licenseSkuId"></param>
        /// <returns></returns>
        public bool SetLicense(string emailAddress, string licenseSkuId)
        {
            // The SKU id is passed as the AddLicenses value. Success follows the same null or
            // non-null rule as SetUsageLocation.
            return Msol(Cmd(Commands.SetMsolUserLicense, Parameters.UserPrincipalName, emailAddress, Parameters.AddLicenses, licenseSkuId)) != null;
        }

        /// <summary>
        /// Set user password 
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <param name="password"></param>
        /// <param name="forcePwdChangeOnLogon"></param>
        /// <returns></returns>
        public bool SetUserPassword(string emailAddress, string password, bool forcePwdChangeOnLogon)
        {
            // forcePwdChangeOnLogon is boxed, so it is never null and Cmd always sends it, whether
            // it is true or false.
            return Msol(Cmd(Commands.SetMsolUserPassword, Parameters.UserPrincipalName, emailAddress, Parameters.NewPassword, password, Parameters.ForceChangePassword, forcePwdChangeOnLogon)) != null;
        }

        /// <summary>
        /// Create a new mailbox
        /// </summary>
        /// <param name="szFirstName"></param>
        /// <param name="szLastName"></param>
        /// <param name="szEmailAddress"></param>
        /// <param name="szMailboxPassword"></param>
        /// <param name="szCategory"></param>
        /// <returns></returns>
        public bool CreateMailbox(string szFirstName, string szLastName, string szEmailAddress, string szMailboxPassword, bool bIsShared, out PSObject mailbox)
        {

            mailbox = null;
            return true;
        }

        /// <summary>
        /// DEELTE a mailbox from O365 Online
        /// </summary>
        /// <param name="szName"></param>
        /// <param name="bPermanent"></param>
        /// <returns></returns>
        public bool DeleteMailbox(string szName, bool bPermanent)
        {
            // PermanentlyDelete is sent only when bPermanent is true; false becomes null, and Cmd
            // leaves the switch out. Confirm false stops the cmdlet from asking for confirmation
            // in the remote session.
            return RunCommandEx(Cmd(Commands.RemoveMailbox, Parameters.Identity, szName, "PermanentlyDelete", bPermanent ? (object)true : null, Parameters.Confirm, false));
        }

        public bool CheckMailboxExists(string szUserIdentity)
        {
            // Any failure of Get-Mailbox, including an unknown identity, gives null and so false.
            // Unlike CheckRecipientExists, this check does not restore ErrorMsg afterwards.
            return GetSingleObject(Cmd(Commands.GetMailbox, Parameters.Identity, szUserIdentity)) != null;
        }

        /// <summary>
        /// Get all mailbox list by searchole and criteriavalue
        /// </summary>
        /// <param name="szMailDomainName"></param>
        /// <param name="szCanonicalOU"></param>
        /// <param name="szSearchCriteria"></param>
        /// <param name="szCriteriaValue"></param>
        /// <returns></returns>
        public ExchangeMailboxListPDto GetMailboxList(string szMailDomainName, string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

        /// <summary>
        /// Get getting concatenated result sucha as alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public string GetMailboxSettingList(string szOU)
        {
            return null;
        }
            
        private string ConvertPath(string szPath)
        {
            return null;
        }

        /// <summary>
        /// Get getting concatenated result sucha as alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public ArrayList GetMailboxUsers(string szOU)
        {
            return null;
        }

        /// <summary>
        ///  Get User Property by OU, requst alias type by alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <param name="key"></param>
        /// <param name="eType"></param>
        /// <returns></returns>
        public Hashtable GetMailboxUsers(string szOU, RecipientPropertyType key, RecipientPropertyType eType)
        {
            return null;
        }

        public ExchangeMailboxListPDto GetMailboxListWithAS(string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

        /// <summary>
        /// Get getting concatenated result sucha as alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public string GetRecipientList(string szOU)
        {
            return null;
        }

        /// <summary>
        /// GetMailboxSettingList.. 
        /// </summary>
        /// <param name="szOU"></param>
        /// <param name="szOrgName"></param>
        /// <returns></returns>
        public string GetRecipientListWithPFs(string szOU, string szOrgName)
        {

            return null;
        }

        /// <summary>
        /// Get all user mailbox count
        /// </summary>
        /// <returns></returns>
        public int GetMailboxCount()
        {

            return 0;
        }

        /// <summary>
        /// Get Mailbox general info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public string GetMailboxProperty(string szDoaminUserName, RecipientPropertyType eType)
        {

            return null;
        }

        /// <summary>
        /// Get Mailbox general info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchGeneralPropertiesPDto GetMailboxGeneralSettings(string szUserName)
        {
            // Reads the Get-User object and copies its properties into a new DTO, using
            // GeneralNames to translate the renamed fields. The result is null when the user is
            // not found, because MapInto returns null for a missing object.
            return MapInto(new ExchGeneralPropertiesPDto(), GetSingleObject(GetUserCommand(szUserName)), GeneralNames);
        }

        /// <summary>
        /// Get Mailbox Advanced info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(string szUserName)
        {
            // The DTO is filled in place by GetMBAdvancedSettings and returned only if the mailbox
            // was found.
            var properties = new ExchAdvancePropertiesPDto();
            return GetMBAdvancedSettings(szUserName, properties) ? properties : null;
        }

        /// <summary>
        /// Get Mailbox Advanced info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public bool GetMBAdvancedSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Without the mailbox nothing is mapped and the DTO stays untouched.
            var mailbox = GetSingleObject(GetMailboxCommand(szUserName));
            if (mailbox == null)
                return false;
            // Mailbox properties are copied first; the CAS mailbox copy on the next line then
            // overwrites any member whose name both objects share.
            MapInto(oProperties, mailbox, null);
            // If the Get-CASMailbox lookup fails, MapInto returns null and leaves the values
            // already copied from the mailbox. The method still reports true, because only the
            // mailbox lookup decides the result.
            MapInto(oProperties, GetSingleObject(GetCasMailboxCommand(szUserName, null)), null);
            return true;
        }

        public bool UpdateMailboxGeneralSettings(string szUserName, ExchGeneralPropertiesPDto oProperties)
        {
            // Only the general properties flagged as updated are sent to Set-User, renamed through
            // GeneralNames, for example State becomes StateOrProvince. With no flags set, Set-User
            // runs with just Identity.
            return RunCommandEx(SetUpdated("Set-User", szUserName, oProperties, GeneralNames));
        }

        /// <summary>
        ///  Update Mailbox advanced settings
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public bool UpdateMailboxAdvancedSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Passes straight to UpdateMBAdvanceSettings, which does the work.
            return UpdateMBAdvanceSettings(szUserName, oProperties);
        }

        public bool UpdateMBAdvanceSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Builds Set-Mailbox from the flagged properties of the advanced DTO, using the DTO
            // property names as they are.
            return RunCommandEx(SetUpdated(Commands.SetMailbox, szUserName, oProperties, null));
        }

        public ExchangeMailboxForwardingPDto GetMailboxForwardingAdress(string szUserName)
        {
            // One Get-Mailbox call supplies both forwarding fields; a missing mailbox gives null.
            var mailbox = GetSingleObject(GetMailboxCommand(szUserName));
            // DeliverToMailboxAndForward is true only when the property's text is "True", which is
            // how Text renders a boolean true. A missing or false value gives false.
            return mailbox == null ? null : new ExchangeMailboxForwardingPDto
            {
                UserIdentity = szUserName,
                MailboxForwardAddress = Text(mailbox, "ForwardingSmtpAddress"),
                DeliverToMailboxAndForward = Text(mailbox, "DeliverToMailboxAndForward") == bool.TrueString
            };
        }

        /// <summary>
        ///  Set email forwarding destination
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szForwardTargetEmail"></param>
        /// <returns></returns>
        public bool SetMailboxForwardingAdress(string szUserName, string szMailboxForwardAddress, bool bDeliverToMailboxAndForward)
        {
            // A null address is sent as an empty string, so the parameter still reaches
            // Set-Mailbox instead of being dropped by Cmd. The delivery flag is always sent.
            return RunCommandEx(Cmd(Commands.SetMailbox, Parameters.Identity, szUserName, "ForwardingSmtpAddress", szMailboxForwardAddress ?? string.Empty, "DeliverToMailboxAndForward", bDeliverToMailboxAndForward));
        }

        /// <summary>
        /// Get the primary SMTP address of the given recipient
        /// </summary>
        /// <param name="szCanonicalRecipientID"></param>
        /// <returns></returns>
        public string GetPrimaryEmailAddress(string szCanonicalRecipientID)
        {
            // Text returns null when the recipient lookup fails or the object has no primary SMTP
            // address.
            return Text(GetSingleObject(GetRecipientCommand(szCanonicalRecipientID)), Parameters.PrimarySmtpAddress);
        }

        /// <summary>
        /// Check Disabled mailbox exists
        /// </summary>
        /// <param name="szMailboxUserName"></param>
        /// <param name="szMailboxDatabase"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckDisabledMailboxExists(string szIdentity, string szMailboxDatabase)
        {
            return true;
        }

        /// <summary>
        /// Get disabled mailbox detail 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public string GetMailboxDetails(string szIdentity)
        {

            return null;
        }

        /// <summary>
        /// Connect mailbox to target user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szUserName"></param>
        /// <param name="szMailboxDatabase"></param>
        /// <param name="szMailboxType"></param>
        /// <returns></returns>
        public bool ConnectMailbox(string szIdentity, string szUserName, string szMailboxDatabase, string szMailboxType)
        {
            return true;
        }

        #region Mailbox statictics 

        public ExchangeMailboxStatsPDto GetMailboxStatistics(string szUserName, bool bIsArchive)
        {
            // Archive is sent as a switch only when bIsArchive is true. Without a statistics
            // object, MapInto returns null.
            return MapInto(new ExchangeMailboxStatsPDto(), GetSingleObject(Cmd(Commands.GetMailboxStatistics, Parameters.Identity, szUserName, Parameters.Archive, bIsArchive ? (object)true : null)), null);
        }

        /// <summary>
        /// Get mailbox size report for all  mailboxes
        /// </summary>
        /// <returns></returns>
        public string GetMailboxSizeReport()
        {
            return null;
        }

        #endregion
        /// <summary>
        ///  distribution groups
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeRecipientListPDto GetUserDistributionGroups(string szUserEmailId)
        {
            // Fetches every distribution group in one call and filters locally, so the cost grows
            // with the number of groups in the tenant.
            var groups = RunCommand(Cmd(Commands.GetDistributionGroup));
            // A group is kept when its Members values contain the supplied address, compared
            // case-insensitively as whole strings. Groups with no Members property give an empty
            // list and are dropped. A failed fetch gives null rather than an empty list.
            return groups == null ? null : new ExchangeRecipientListPDto
            {
                ExchangeRecipients = groups.Where(g => Strings(g.Properties["Members"]?.Value).Contains(szUserEmailId, StringComparer.OrdinalIgnoreCase)).Select(ToRecipient).ToList()
            };
        }

        /// <summary>
        ///  distribution groups
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeSyncMailboxesListPDto GetMailboxSettingsForSync()
        {

            return null;
        }

        #region MailboxSendOnBehalf
        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeRecipientListPDto GetMailboxSendOnBehalfToUsers(string szUserName)
        {
            // RecipientList reads the mailbox once, then resolves each GrantSendOnBehalfTo entry
            // with its own Get-Recipient call.
            return RecipientList(GetMailboxCommand(szUserName), Parameters.GrantSendOnBehalfTo);
        }

        /// <summary>
        ///  Get permission settings ex
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public List<string> GetMailboxSendOnBehalfToUsersEx(string szUserName)
        {
            // The raw GrantSendOnBehalfTo values, without resolving them. A missing mailbox gives
            // Strings(null), so the result is an empty list, not null.
            return Strings(GetSingleObject(GetMailboxCommand(szUserName))?.Properties[Parameters.GrantSendOnBehalfTo]?.Value);
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            // Change wraps the senders in @{Add=...}, so existing entries are kept and the new
            // ones are appended on the server.
            return Change(Commands.SetMailbox, szUserName, Parameters.GrantSendOnBehalfTo, true, alSenders);
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            // Same call as the add, with @{Remove=...}, so only the listed senders are taken off.
            return Change(Commands.SetMailbox, szUserName, Parameters.GrantSendOnBehalfTo, false, alSenders);
        }

        #endregion

        #region MailboxFullAccessPermission

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangePermissionUserListPDto GetMailboxFullAccessPermission(string szIdentity, string szOUDn)
        {
            // Keeps only the permission entries whose AccessRights include FullAccess
            // (case-insensitive) and reports each entry's User value.
            return PermissionUsers(Cmd("Get-MailboxPermission", Parameters.Identity, szIdentity), Parameters.User, "FullAccess");
        }

        /// <summary>
        /// Add full access permission to another mailbox
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool AddMailboxPermission(string szUserName, string szToUser, string Permission, bool bAutoMapUser)
        {
            // AutoMapping is boxed and always sent. The access right is passed through unchanged.
            return RunCommandEx(Cmd("Add-MailboxPermission", Parameters.Identity, szUserName, Parameters.User, szToUser, Parameters.AccessRights, Permission, "AutoMapping", bAutoMapUser));
        }

        /// <summary>
        ///  Remove permission
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool RemoveMailboxPermission(string szUserName, string szToUser, string Permission)
        {
            // Confirm false lets the removal run without a confirmation prompt in the remote
            // session.
            return RunCommandEx(Cmd("Remove-MailboxPermission", Parameters.Identity, szUserName, Parameters.User, szToUser, Parameters.AccessRights, Permission, Parameters.Confirm, false));
        }

        #endregion

        #region Email Addresses
        /// <summary>
        ///  Get email addresses
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetMailboxEmailAddresses(string szUserName)
        {
            // Addresses reads the mailbox's EmailAddresses, keeps only SMTP entries and makes sure
            // the primary one appears in the list.
            return Addresses(GetMailboxCommand(szUserName));
        }

        /// <summary>
        ///  Add email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailId"></param>
        /// <returns></returns>
        public bool AddMailboxEmailAddress(string szUserName, string szEmailID)
        {
            // true means add: ChangeAddress sends @{Add="smtp:<address>"}, and the lowercase
            // prefix adds it as a secondary address.
            return ChangeAddress("Mailbox", szUserName, szEmailID, true);
        }

        /// <summary>
        /// Delete smtp mail address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailSMTPAddress"></param>
        /// <returns></returns>
        public bool DeleteMailboxEmailAddress(string szUserName, string szEmailID)
        {
            // false means remove: the address is sent with the "smtp:" prefix inside
            // @{Remove=...}.
            return ChangeAddress("Mailbox", szUserName, szEmailID, false);
        }

        /// <summary>
        ///  Set as primary email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="atrSMTPEmailAddress"></param>
        /// <returns></returns>
        public bool SetAsPrimaryEmailAddress(string szUserName, string szEmailID)
        {
            // null means promote: ChangeAddress rewrites the whole address list with this address
            // first, marked "SMTP:".
            return ChangeAddress("Mailbox", szUserName, szEmailID, null);
        }

        /// <summary>
        /// Check email address exist
        /// </summary>
        /// <param name="szEmailAddress"></param>
        /// <returns></returns>
        public bool CheckEmailIDExists(string szEmailID)
        {
            // Uses Get-Recipient, so an address held by any recipient type counts, not only
            // mailboxes. ErrorMsg is preserved.
            return CheckRecipientExists(szEmailID);
        }
        #endregion

        #region MailboxAcceptedSenders
        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeRecipientListPDto GetMailboxAcceptedSenders(string szUserName)
        {
            // Each AcceptMessagesOnlyFromSendersOrMembers entry is resolved with Recipient.
            // Entries the server cannot resolve stay in the list as raw text.
            return RecipientList(GetMailboxCommand(szUserName), AcceptedSenders);
        }

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public List<string> GetMailboxAcceptedSendersEx(string szUserName)
        {
            // Raw values of the accepted-senders property. A missing mailbox gives an empty list.
            return Strings(GetSingleObject(GetMailboxCommand(szUserName))?.Properties[AcceptedSenders]?.Value);
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            // Appends the senders to the accepted list with @{Add=...}; null items in the
            // ArrayList are skipped by Strings.
            return Change(Commands.SetMailbox, szUserName, AcceptedSenders, true, alSenders);
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            // Removes only the listed senders from the accepted list and leaves the rest.
            return Change(Commands.SetMailbox, szUserName, AcceptedSenders, false, alSenders);
        }
        #endregion

        #region MailboxRejectedSenders

        public ExchangeRecipientListPDto GetMailboxRejectedSenders(string szUserName)
        {
            // Same resolution as the accepted list, applied to RejectMessagesFromSendersOrMembers.
            return RecipientList(GetMailboxCommand(szUserName), RejectedSenders);
        }

        /// <summary>
        ///  Get rejectsender list 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public List<string> GetMailboxRejectedSendersEx(string szUserName)
        {
            // Raw rejected-sender values, or an empty list when there is no mailbox.
            return Strings(GetSingleObject(GetMailboxCommand(szUserName))?.Properties[RejectedSenders]?.Value);
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            // Appends the senders to the rejected list on the server.
            return Change(Commands.SetMailbox, szUserName, RejectedSenders, true, alSenders);
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            // Removes the listed senders from the rejected list.
            return Change(Commands.SetMailbox, szUserName, RejectedSenders, false, alSenders);
        }

        #endregion

        public LitigationHoldSettingsPDto GetMailboxLitigationHold(string szUserIdentity)
        {
            // Maps every litigation-hold member of the DTO whose name matches a Get-Mailbox
            // property. The result is null when there is no mailbox.
            return MapInto(new LitigationHoldSettingsPDto(), GetSingleObject(GetMailboxCommand(szUserIdentity)), null);
        }

        public bool SetMailboxLitigationHoldSettings(string szUserIdentity, LitigationHoldSettingsPDto settings)
        {
            // Any setting that is null is left out by Cmd, so it keeps its current server value.
            // The settings object itself must not be null, because its members are read directly.
            return RunCommandEx(Cmd(Commands.SetMailbox, Parameters.Identity, szUserIdentity, "LitigationHoldEnabled", settings.LitigationHoldEnabled, "RetentionUrl", settings.RetentionUrl, "RetentionComment", settings.RetentionComment, "LitigationHoldDuration", settings.LitigationHoldDuration));
        }

        #region Exchange Online Protection

        /// <summary>
        /// Update Archive Mailbox storage quotas
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szArchiveQuota"></param>
        /// <param name="szArchiveWarnQuota"></param>
        /// <returns></returns>
        public bool UpdateArchiveMailboxStorageQuotas(string szUserName, string szArchiveQuota, string szArchiveWarningQuota)
        {
            // A null quota is dropped by Cmd, so each of the two quotas can be changed on its own.
            return RunCommandEx(Cmd(Commands.SetMailbox, Parameters.Identity, szUserName, "ArchiveQuota", szArchiveQuota, "ArchiveWarningQuota", szArchiveWarningQuota));
        }

        public ExchangeArchiveMailboxListPDto GetArchiveMailboxSettings(string szUserName)
        {
            var mailbox = GetSingleObject(GetMailboxCommand(szUserName));
            // Always a list with exactly one entry: the DTO keeps the requested user name, then
            // MapInto fills the rest from the mailbox.
            return mailbox == null ? null : new ExchangeArchiveMailboxListPDto { ArchiveMailboxes = new List<ExchangeArchiveMailboxPDto> { MapInto(new ExchangeArchiveMailboxPDto { UserName = szUserName }, mailbox, null) } };
        }

        public bool GetDisableArchiveSettings(string szIdentity, string szMailboxDatabase, ref bool disabledArchiveExists, ref bool isArchiveMailbox, ref string archiveSize)
        {
            return true;
        }

        /// <summary>
        /// Verify if we can connect to the O365 archive mailbox
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public bool TestArchiveConnectivity(string szIdentity)
        {

            return true;
        }

        #endregion

        private bool ValidateUserName(string szUserName)
        {
            return true;
        }


        private Hashtable GetMultipleUserProperty(RecipientPropertyType key)
        {
            return null;
        }


        #region ResourceMailbox
        /// <summary>
        /// RecipientTypeDetails : RoomMailbox, EquipmentMailbox
        /// </summary>
        /// <param name="szName"></param>
        /// <param name="szDisplayName"></param>
        /// <param name="szPassword"></param>
        /// <param name="szFirstName"></param>
        /// <param name="szLastName"></param>
        /// <param name="szEmailId"></param>
        /// <param name="szMailboxType"></param>
        /// <returns></returns>
        public PSObject CreateUserResourceMailbox(string szName, string szDisplayName, string szPassword, string szFirstName, string szLastName, string szEmailId, string szMailboxType)
        {
            // Only "Room" and "Equipment", compared case-insensitively, set the matching switch.
            // Any other type creates a regular user mailbox.
            var room = string.Equals(szMailboxType, "Room", StringComparison.OrdinalIgnoreCase);
            var equipment = string.Equals(szMailboxType, "Equipment", StringComparison.OrdinalIgnoreCase);
            // An empty or null password becomes null, so Cmd leaves Password out of New-Mailbox.
            var password = string.IsNullOrEmpty(szPassword) ? null : ToSecure(szPassword);
            // MicrosoftOnlineServicesID is sent only for non-resource mailboxes, and takes the
            // primary address. Room and Equipment are sent as true only when selected. Any other
            // null argument is simply left out.
            var created = RunCommand(Cmd(Commands.NewMailbox, Parameters.Name, szName, Parameters.DisplayName, szDisplayName, Parameters.FirstName, szFirstName, Parameters.LastName, szLastName,
                Parameters.PrimarySmtpAddress, szEmailId, Parameters.MicrosoftOnlineServicesID, room || equipment ? null : szEmailId, Parameters.Password, password, "Room", room ? (object)true : null, "Equipment", equipment ? (object)true : null));
            // Returns the first object New-Mailbox produced. If the cmdlet succeeded with no
            // output, it looks the mailbox up by its address, or by name when the address is null.
            // A failed creation (created is null) returns null without the lookup.
            return created?.FirstOrDefault() ?? (created == null ? null : GetSingleObject(GetMailboxCommand(szEmailId ?? szName)));
        }

        public ResourceMailboxListPDto GetResourceMailboxList(string szSearchCriteria, string szCriteriaValue)
        {
            // Lists all mailboxes and filters on the client, so large tenants mean a large
            // transfer.
            var mailboxes = RunCommand(Cmd(Commands.GetMailbox));
            if (mailboxes == null)
                return null;
            // Keeps only mailboxes with a resource type. A non-empty criteria value must appear as
            // a case-insensitive substring of the named property, which defaults to Name. For
            // example, criteria DisplayName with value "conf" keeps "Conference Room 2". A missing
            // property counts as an empty string and never matches a non-empty value.
            var resources = mailboxes.Where(m => ResourceType(m) != null && (string.IsNullOrEmpty(szCriteriaValue) || (Text(m, szSearchCriteria ?? Parameters.Name) ?? string.Empty).IndexOf(szCriteriaValue, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(m => new ResourceMailboxPDto { PrimarySmtpAddress = Text(m, Parameters.PrimarySmtpAddress), DisplayName = Text(m, Parameters.DisplayName), MailboxType = ResourceType(m), SamAccName = Text(m, Parameters.Name) }).ToList();
            // RecordCount equals the number of mailboxes left after filtering, not the total
            // fetched.
            return new ResourceMailboxListPDto { ResourceMailboxes = resources, RecordCount = resources.Count };
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ResourceDelegateListPDto GetResourceDelegates(string szUserName)
        {
            // A single Get-CalendarProcessing object holds the delegate list; null means the
            // lookup failed.
            var processing = GetSingleObject(Cmd(GetCalendarProcessing, Parameters.Identity, szUserName));
            if (processing == null)
                return null;
            // Each ResourceDelegates value is resolved through Recipient, which costs one
            // Get-Recipient call per delegate. Unknown values keep the raw text as both address
            // and display name.
            var delegates = Strings(processing.Properties["ResourceDelegates"]?.Value).Select(Recipient).Select(r => new ResourceDelegatePDto { EmailAddress = r.EmailAddress, DisplayName = r.DisplayName }).ToList();
            return new ResourceDelegateListPDto { Username = szUserName, ExchangeRecipients = delegates, RecordCount = delegates.Count };
        }

        /// <summary>
        /// AddDelegates for as resource calender...
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alDelegates"></param>
        /// <returns></returns>
        public bool AddDelegatesForResourceMailbox(string szUserName, IList<ExchangeRecipientPDto> alDelegates)
        {
            // Only each delegate's EmailAddress is sent, inside @{Add=...} on ResourceDelegates. A
            // null list throws before any command runs.
            return Change(SetCalendarProcessing, szUserName, "ResourceDelegates", true, alDelegates.Select(r => r.EmailAddress));
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDelegates(string szUserName, IList<ExchangeRecipientPDto> alDelegates)
        {
            // Same as the add, with @{Remove=...}.
            return Change(SetCalendarProcessing, szUserName, "ResourceDelegates", false, alDelegates.Select(r => r.EmailAddress));
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public PolicyUserListPDto GetBookInPolicyUsers(string szUserName)
        {
            // PolicyUsers reads BookInPolicy from Get-CalendarProcessing and resolves each entry.
            return PolicyUsers(szUserName, "BookInPolicy");
        }

        /// <summary>
        /// Add BookInPolicyUsers for auto accepted 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool AddResourceBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            // Adds the users' addresses to BookInPolicy without replacing the entries already
            // there.
            return Change(SetCalendarProcessing, szUserName, "BookInPolicy", true, alUsers.Select(r => r.EmailAddress));
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool RemoveBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            // Removes the listed addresses from BookInPolicy.
            return Change(SetCalendarProcessing, szUserName, "BookInPolicy", false, alUsers.Select(r => r.EmailAddress));
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public PolicyUserListPDto GetRequestInPolicyUsers(string szUserName)
        {
            // Resolves the RequestInPolicy entries of the resource's calendar processing.
            return PolicyUsers(szUserName, "RequestInPolicy");
        }

        /// <summary>
        /// Add BookInPolicyUsers for auto accepted 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool AddRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            // Adds the addresses to RequestInPolicy.
            return Change(SetCalendarProcessing, szUserName, "RequestInPolicy", true, alUsers.Select(r => r.EmailAddress));
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            // Removes the addresses from RequestInPolicy.
            return Change(SetCalendarProcessing, szUserName, "RequestInPolicy", false, alUsers.Select(r => r.EmailAddress));
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public PolicyUserListPDto GetOutPolicyUsers(string szUserName)
        {
            // Reads RequestOutOfPolicy, the third calendar-processing list handled here.
            return PolicyUsers(szUserName, "RequestOutOfPolicy");
        }

        /// <summary>
        /// Add BookInPolicyUsers for auto accepted 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool AddOutPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            // Adds the addresses to RequestOutOfPolicy.
            return Change(SetCalendarProcessing, szUserName, "RequestOutOfPolicy", true, alUsers.Select(r => r.EmailAddress));
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveOutPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            // Removes the addresses from RequestOutOfPolicy.
            return Change(SetCalendarProcessing, szUserName, "RequestOutOfPolicy", false, alUsers.Select(r => r.EmailAddress));
        }

        public bool UpdateResourceMailboxSettings(string szUserName, ResourceMailboxPropertiesPDto oProperties)
        {
            // Sends only the flagged properties of the resource DTO to Set-CalendarProcessing,
            // using the property names as they are.
            return RunCommandEx(SetUpdated(SetCalendarProcessing, szUserName, oProperties, null));
        }

        /// <summary>
        /// Get resoure mailbox settings
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool GetResourceMailboxPolicySettings(string szUserName, ResourceMailboxPropertiesPDto oProperties)
        {
            // MapInto is called even when the lookup fails; it then returns null and leaves the
            // DTO untouched, and the method reports false.
            var processing = GetSingleObject(Cmd(GetCalendarProcessing, Parameters.Identity, szUserName));
            MapInto(oProperties, processing, null);
            return processing != null;
        }
        #endregion

        #region ActiveSyncMailboxPolicy

        /// <summary>
        /// Get all supported active mailbox policies list
        /// </summary>
        /// <returns></returns>
        public List<ActiveSyncPolicyPDto> GetAllActiveSyncMailboxPoliciesSettings()
        {
            // Every mobile device mailbox policy becomes its own DTO. The result is null, not an
            // empty list, when the command fails.
            return RunCommand(Cmd(GetMobilePolicy))?.Select(p => MapInto(new ActiveSyncPolicyPDto(), p, null)).ToList();
        }


        public bool UpdateMailboxActiveSyncSettings(string szUserName, string szOrgName, bool bIsActivated, string szActiveSyncMailboxPolicy)
        {
            // ActiveSyncEnabled is always sent. A null policy name is dropped by Cmd, so only the
            // enabled flag changes.
            return RunCommandEx(Cmd("Set-CASMailbox", Parameters.Identity, szUserName, "ActiveSyncEnabled", bIsActivated, "ActiveSyncMailboxPolicy", szActiveSyncMailboxPolicy));
        }

        public MailboxActiveSyncSettingsPDto GetMailboxActiveSyncSettings(string szUserName, string szOrgName)
        {
            var cas = GetSingleObject(GetCasMailboxCommand(szUserName, szOrgName));
            // IsActivated is true only for the text "True". ActivesyncEnabled keeps the raw text,
            // so a missing property gives false and null respectively.
            return cas == null ? null : new MailboxActiveSyncSettingsPDto { UserName = szUserName, IsActivated = Text(cas, "ActiveSyncEnabled") == bool.TrueString, ActivesyncEnabled = Text(cas, "ActiveSyncEnabled"), ActiveSyncMailboxPolicy = Text(cas, "ActiveSyncMailboxPolicy"), DisplayName = Text(cas, Parameters.DisplayName) };
        }

        public MailboxActiveSyncSettingsListPDto GetAllActiveSyncMailboxPolicies()
        {
            var policies = RunCommand(Cmd(GetMobilePolicy));
            // DisplayName is filled from Name as well. IsDefault stays as text, for example "True"
            // or "False".
            return policies == null ? null : new MailboxActiveSyncSettingsListPDto { ActiveSyncSettings = policies.Select(p => new MailboxActiveSyncSettingsPDto { Name = Text(p, Parameters.Name), Identity = Text(p, Parameters.Identity), IsDefault = Text(p, "IsDefault"), DisplayName = Text(p, Parameters.Name) }).ToList() };
        }
        public string GetAllActiveSyncMailboxPolicies2()
        {
            return null;
        }

        public bool CheckActiveSyncMailboxPolicyExists(string szPolicyName)
        {
            return true;
        }

        public bool GetActiveSyncMailboxPolicySettings(string szPolicyName, ActiveSyncPolicyPDto asProperties)
        {
            // Looks the policy up by identity; the DTO is filled only when it exists, and the
            // return value says whether it was found.
            var policy = GetSingleObject(Cmd(GetMobilePolicy, Parameters.Identity, szPolicyName));
            MapInto(asProperties, policy, null);
            return policy != null;
        }

        public bool UpdateActiveSyncMailboxPolicySettings(string szPolicyName, ASyncPolicyProperties asProperties)
        {
            return true;
        }

        public bool CreateActiveSyncMailboxPolicy(string szPolicyName , ASyncPolicyProperties asProperties)
        {
            return true;
        }

        /// <summary>
        /// Delete active sync mailbox policy with the specified name
        /// </summary>
        /// <param name="szPolicyName"></param>
        /// <returns></returns>
        public bool DeleteActiveSyncMailboxPolicy(string szPolicyName)
        {
            return true;
        }

        /// <summary>
        /// Set the specified active sync mailbox policy as the organz default
        /// </summary>
        /// <param name="szPolicyName"></param>
        /// <returns></returns>
        public bool SetActiveSyncPolicyAsDefault(string szPolicyName)
        {
            return true;
        }

        #endregion

        #region Mail Group 

        public bool CreateDistributionGroup(string szGroupName, string szModeratorAddress, bool bIsDistribution, string szEmailID)
        {
            // Passes null for the organizational unit and SAM account name; Cmd drops both, so
            // only name, address, manager and type are sent.
            return CreateDistributionGroup(szGroupName, null, szModeratorAddress, bIsDistribution, szEmailID, null);
        }

        public bool CreateDistributionGroup(string szGroupName, string szOrganizationalUnit, string szModeratorAddress, bool bIsDistribution, string szEmailID, string szSamAccountName)
        {
            // An empty manager address is turned into null and left out. Type is "Distribution"
            // when bIsDistribution is true, otherwise "Security".
            return RunCommandEx(Cmd(Commands.NewDistributionGroup, Parameters.Name, szGroupName, Parameters.PrimarySmtpAddress, szEmailID, Parameters.ManagedBy, string.IsNullOrEmpty(szModeratorAddress) ? null : szModeratorAddress, "Type", bIsDistribution ? "Distribution" : "Security", Parameters.OrganizationalUnit, szOrganizationalUnit, Parameters.SamAccountName, szSamAccountName));
        }

        public bool EnableMailGroup(string szGroupName, string szEmailID)
        {
            return true;
        }

        /// <summary>
        /// Remove mailgroup
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public bool DeleteDistributionGroup(string szIdentity)
        {
            // Confirm false stops the prompt. The group-manager check bypass is always sent as
            // true.
            return RunCommandEx(Cmd(Commands.RemoveDistributionGroup, Parameters.Identity, szIdentity, Parameters.BypassSecurityGroupManagerCheck, true, Parameters.Confirm, false));
        }

        /// <summary>
        /// Add member
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szMemberEmail"></param>
        /// <returns></returns>
        public bool AddMemberToDistributionGroup(string szIdentity, string szMemberEmail)
        {
            // The member is given by address in the Member parameter; success means the cmdlet
            // reported no error text.
            return RunCommandEx(Cmd(Commands.AddDistributionGroupMember, Parameters.Identity, szIdentity, "Member", szMemberEmail, Parameters.BypassSecurityGroupManagerCheck, true));
        }

        /// <summary>
        /// Remove member
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szMemberEmail"></param>
        /// <returns></returns>
        public bool RemoveMemberFromDistributionGroup(string szIdentity, string szMemberEmail)
        {
            // Mirrors the add, with Confirm false so the removal runs without a prompt.
            return RunCommandEx(Cmd(Commands.RemoveDistributionGroupMember, Parameters.Identity, szIdentity, "Member", szMemberEmail, Parameters.BypassSecurityGroupManagerCheck, true, Parameters.Confirm, false));
        }

        /// <summary>
        ///  Get list of members 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public MemberListPDto GetAllDistributionGroupMembers(string szIdentity)
        {
            var members = RunCommand(Cmd(Commands.GetDistributionGroupMember, Parameters.Identity, szIdentity));
            // Each member is reported by primary SMTP address, or by Identity when it has none. A
            // failed lookup gives null.
            return members == null ? null : new MemberListPDto { Members = members.Select(m => Text(m, Parameters.PrimarySmtpAddress) ?? Text(m, Parameters.Identity)).ToList() };
        }

        public bool CheckDistributionGroupExists(string szIdentity)
        {
            // An unknown group makes the Get- command fail, which gives false and leaves the error
            // text in ErrorMsg.
            return GetSingleObject(Cmd(Commands.GetDistributionGroup, Parameters.Identity, szIdentity)) != null;
        }

        public bool IsUserMemberOfGroup(string szUserEmail, string szGroup)
        {
            var members = RunCommand(Cmd(Commands.GetDistributionGroupMember, Parameters.Identity, szGroup));
            // A member matches when its PrimarySmtpAddress, Name or Identity equals the given
            // value, compared case-insensitively. A failed member lookup gives false.
            return members != null && members.Any(m => new[] { Parameters.PrimarySmtpAddress, Parameters.Name, Parameters.Identity }.Any(p => string.Equals(Text(m, p), szUserEmail, StringComparison.OrdinalIgnoreCase)));
        }

        public ExchangeDistributionGroupListPDto GetAllDistributionGroups(string szSearchCriteria, string szCriteriaValue, string szManagedBy)
        {
            // ManagedBy filters on the server only when a manager is given; otherwise every group
            // is fetched.
            var groups = RunCommand(Cmd(Commands.GetDistributionGroup, Parameters.ManagedBy, string.IsNullOrEmpty(szManagedBy) ? null : szManagedBy));
            return groups == null ? null : new ExchangeDistributionGroupListPDto
            {
                GroupList = groups.Where(g => string.IsNullOrEmpty(szCriteriaValue) || (Text(g, szSearchCriteria ?? Parameters.Name) ?? string.Empty).IndexOf(szCriteriaValue, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(g => MapInto(new ExchangeDistributionGroupPDto { ListName = Text(g, Parameters.Name), EmailAddress = Text(g, Parameters.PrimarySmtpAddress), ListAdmin = string.Join(";", Strings(g.Properties[Parameters.ManagedBy]?.Value)) }, g, null)).ToList()
            };
        }

        public int GetDistributionGroupCount()
        {
            // -1 marks a failed command, so it can be told apart from a tenant with 0 groups.
            return RunCommand(Cmd(Commands.GetDistributionGroup))?.Count ?? -1;
        }
        public bool GetDistributionGroupSettings(string szIdentity, ExchAdvancePropertiesPDto oProperties)
        {
            // The return value says whether the group was found; the DTO is filled only in that
            // case.
            var group = GetSingleObject(Cmd(Commands.GetDistributionGroup, Parameters.Identity, szIdentity));
            MapInto(oProperties, group, null);
            return group != null;
        }

        public bool UpdateDistributionGroupSettings(string szIdentity, ExchAdvancePropertiesPDto oProperties)
        {
            // Only the flagged properties of the DTO are sent to Set-DistributionGroup.
            return RunCommandEx(SetUpdated(Commands.SetDistributionGroup, szIdentity, oProperties, null));
        }
        public bool UpdateDistributionGroupAdministrator(string szIdentity, string szModeratorAddress)
        {
            // Sets ManagedBy to the single given address, replacing the whole list rather than
            // adding to it.
            return RunCommandEx(Cmd(Commands.SetDistributionGroup, Parameters.Identity, szIdentity, Parameters.ManagedBy, szModeratorAddress, Parameters.BypassSecurityGroupManagerCheck, true));
        }
        #endregion

        #region DistributionGroupEmailAddresses


        /// <summary>
        /// Get email addresses
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetDistributionGroupEmailAddresses(string szIdentity)
        {
            // Reads the group's SMTP addresses, with the primary one guaranteed to appear in the
            // list.
            return Addresses(Cmd(Commands.GetDistributionGroup, Parameters.Identity, szIdentity));
        }

        /// <summary>
        /// Add email address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool AddDistributionGroupEmailAddress(string szIdentity, string szEmailID)
        {
            // The noun "DistributionGroup" makes ChangeAddress send Set-DistributionGroup with
            // @{Add=...}.
            return ChangeAddress("DistributionGroup", szIdentity, szEmailID, true);
        }

        /// <summary>
        /// Delete smtp mail address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool DeleteDistributionGroupEmailAddress(string szIdentity, string szEmailID)
        {
            // Removes the secondary address "smtp:<address>" from the group.
            return ChangeAddress("DistributionGroup", szIdentity, szEmailID, false);
        }

        /// <summary>
        ///  Set as primary email address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="atrSMTPEmailAddress"></param>
        /// <returns></returns>
        public bool SetAsListPrimaryEmailAddress(string szIdentity, string szEmailID)
        {
            // Reads the group's addresses, then writes them all back with this one marked primary.
            return ChangeAddress("DistributionGroup", szIdentity, szEmailID, null);
        }
        #endregion

        #region DistributionGroupAcceptedSenders

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public List<string> GetDistributionGroupAcceptedSendersEx(string szIdentity)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetDistributionGroupAcceptedSenders(string szIdentity)
        {
            // Resolves each AcceptMessagesOnlyFromSendersOrMembers entry of the group with
            // Recipient.
            return RecipientList(Cmd(Commands.GetDistributionGroup, Parameters.Identity, szIdentity), AcceptedSenders);
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddDistributionGroupAcceptedSenders(string szIdentity, ArrayList alSenders)
        {
            // Appends the senders to the group's accepted list.
            return Change(Commands.SetDistributionGroup, szIdentity, AcceptedSenders, true, alSenders);
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDistributionGroupAcceptedSenders(string szIdentity, ArrayList alSenders)
        {
            // Removes the listed senders from the group's accepted list.
            return Change(Commands.SetDistributionGroup, szIdentity, AcceptedSenders, false, alSenders);
        }
        #endregion

        #region DistributionGroupRejectedSenders

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public List<string> GetDistributionGroupRejectedSendersEx(string szIdentity)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetDistributionGroupRejectedSenders(string szIdentity)
        {
            // Resolves each RejectMessagesFromSendersOrMembers entry of the group.
            return RecipientList(Cmd(Commands.GetDistributionGroup, Parameters.Identity, szIdentity), RejectedSenders);
        }

        /// <summary>
        /// Add SendAs Perms to a Group
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddDistributionGroupRejectedSenders(string szIdentity, ArrayList alSenders)
        {
            // Appends the senders to the group's rejected list.
            return Change(Commands.SetDistributionGroup, szIdentity, RejectedSenders, true, alSenders);
        }
        /// <summary>
        /// Add SendAs Perms to a Group
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDistributionGroupRejectedSenders(string szIdentity, ArrayList alSenders)
        {
            // Removes the listed senders from the group's rejected list.
            return Change(Commands.SetDistributionGroup, szIdentity, RejectedSenders, false, alSenders);
        }

        #endregion

        #region DistributionGroupSendAsPermission

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public List<string> GetDistributionGroupSendOnBehalfToUsersEx(string szIdentity)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetDistributionGroupSendOnBehalfToUsers(string szIdentity)
        {
            // Resolves each GrantSendOnBehalfTo entry of the group.
            return RecipientList(Cmd(Commands.GetDistributionGroup, Parameters.Identity, szIdentity), Parameters.GrantSendOnBehalfTo);
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddDistributionGroupSendOnBehalfToUsers(string szIdentity, ArrayList alSenders)
        {
            // Adds delegates to the group's GrantSendOnBehalfTo list.
            return Change(Commands.SetDistributionGroup, szIdentity, Parameters.GrantSendOnBehalfTo, true, alSenders);
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDistributionGroupSendOnBehalfToUsers(string szIdentity, ArrayList alSenders)
        {
            // Removes the listed delegates from the group's GrantSendOnBehalfTo list.
            return Change(Commands.SetDistributionGroup, szIdentity, Parameters.GrantSendOnBehalfTo, false, alSenders);
        }

        #endregion

        #region Mail Contact 

        public bool EnableMailContact(string szMailDomainName, string szContactName, string szIdentity, string szExternalEmailAddress, string szAlias, string szInternalEmailAddress)
        {
            return true;
        }

        public bool CreateMailContact(string szMailDomainName, string szOU, string szName, string szExternalEmail, string szFirstName, string szLastName, string szAlias, string szInternalEmailAddress)
        {
            // Any argument that is null, including the organizational unit, is left out of
            // New-MailContact by Cmd.
            return RunCommandEx(Cmd("New-MailContact", Parameters.Name, szName, "ExternalEmailAddress", szExternalEmail, Parameters.FirstName, szFirstName, Parameters.LastName, szLastName, Parameters.Alias, szAlias, Parameters.OrganizationalUnit, szOU));
        }

        public bool CheckMailContactExists(string szAlias)
        {
            // Looked up by Identity, so an alias, name or address the server accepts as an
            // identity all count.
            return GetSingleObject(Cmd(GetMailContact, Parameters.Identity, szAlias)) != null;
        }

        public bool DeleteMailContact(string szAlias)
        {
            // Removes the contact without a confirmation prompt.
            return RunCommandEx(Cmd(Commands.RemoveMailContact, Parameters.Identity, szAlias, Parameters.Confirm, false));
        }

        public bool DisableMailContact(string szAlias)
        {
            // Disables the contact without a confirmation prompt.
            return RunCommandEx(Cmd("Disable-MailContact", Parameters.Identity, szAlias, Parameters.Confirm, false));
        }

        public ExchangeContactsListPDto GetMailContactList(string szOrganizationOU)
        {
            // Null criteria keep every contact, so this returns the whole contact list for the OU.
            return GetMailContactList(szOrganizationOU, null, null);
        }

        public ExchangeContactsListPDto GetMailContactList(string szOrganizationOU, string szSearchCriteria, string szCriteriaValue)
        {
            // An empty OU becomes null and is dropped, so contacts from the whole tenant are
            // listed.
            var contacts = RunCommand(Cmd(GetMailContact, Parameters.OrganizationalUnit, string.IsNullOrEmpty(szOrganizationOU) ? null : szOrganizationOU));
            if (contacts == null)
                return null;
            // The same case-insensitive substring filter as the group and resource lists, with
            // Name as the default property.
            var list = contacts.Where(c => string.IsNullOrEmpty(szCriteriaValue) || (Text(c, szSearchCriteria ?? Parameters.Name) ?? string.Empty).IndexOf(szCriteriaValue, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(c => MapInto(new ExchangeContactPDto { ContactName = Text(c, Parameters.Name), PrimaryEmailAddress = Text(c, Parameters.PrimarySmtpAddress) ?? Text(c, "ExternalEmailAddress") }, c, null)).ToList();
            // RecordCount is sent as text and counts only the contacts left after filtering.
            return new ExchangeContactsListPDto { ContactsList = list, RecordCount = list.Count.ToString() };
        }

        public bool UpdateMailContactSettings(string szAlias, ExchAdvancePropertiesPDto oProperties)
        {
            // Flagged advanced properties go to Set-MailContact, the mail-specific half of a
            // contact.
            return RunCommandEx(SetUpdated("Set-MailContact", szAlias, oProperties, null));
        }

        public bool GetMailContactSettings(string szAlias, ExchAdvancePropertiesPDto oProperties)
        {
            // Reads the mail-contact object; the return value says whether it exists.
            var contact = GetSingleObject(Cmd(GetMailContact, Parameters.Identity, szAlias));
            MapInto(oProperties, contact, null);
            return contact != null;
        }

        public bool UpdateMailContactSettings(string szAlias, ExchGeneralPropertiesPDto oProperties)
        {
            // Flagged general properties go to Set-Contact, renamed through GeneralNames.
            return RunCommandEx(SetUpdated("Set-Contact", szAlias, oProperties, GeneralNames));
        }

        public bool GetMailContactSettings(string szAlias, ExchGeneralPropertiesPDto oProperties)
        {
            // Get-Contact, not Get-MailContact, carries the general fields that GeneralNames maps.
            var contact = GetSingleObject(Cmd("Get-Contact", Parameters.Identity, szAlias));
            MapInto(oProperties, contact, GeneralNames);
            return contact != null;
        }
        #endregion

        #region MailContactAcceptedSenders

        public bool AddMailContactAcceptedSenders(string szAlias, ArrayList alSenders)
        {
            // Appends the senders to the contact's accepted list.
            return Change("Set-MailContact", szAlias, AcceptedSenders, true, alSenders);
        }

        public bool RemoveMailContactAcceptedSenders(string szAlias, ArrayList alSenders)
        {
            // Removes the listed senders from the contact's accepted list.
            return Change("Set-MailContact", szAlias, AcceptedSenders, false, alSenders);
        }

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szAlias"></param>
        /// <returns></returns>
        public List<string> GetMailContactAcceptedSendersEx(string szContactName)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetMailContactAcceptedSenders(string szContactName)
        {
            // Resolves each accepted-sender entry of the contact.
            return RecipientList(Cmd(GetMailContact, Parameters.Identity, szContactName), AcceptedSenders);
        }
        #endregion

        #region MailContactRejectedSenders
        /// <summary>
        /// Add  rejected senders
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="alSenders"></param>
        /// <returns></returns>
        public bool AddMailContactRejectedSenders(string szAlias, ArrayList alSenders)
        {
            // Appends the senders to the contact's rejected list.
            return Change("Set-MailContact", szAlias, RejectedSenders, true, alSenders);
        }
        /// <summary>
        /// Remove rejected senders
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="alSenders"></param>
        /// <returns></returns>
        public bool RemoveMailContactRejectedSenders(string szAlias, ArrayList alSenders)
        {
            // Removes the listed senders from the contact's rejected list.
            return Change("Set-MailContact", szAlias, RejectedSenders, false, alSenders);
        }

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szAlias"></param>
        /// <returns></returns>
        public List<string> GetMailContactRejectedSendersEx(string szContactName)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetMailContactRejectedSenders(string szContactName)
        {
            // Resolves each rejected-sender entry of the contact.
            return RecipientList(Cmd(GetMailContact, Parameters.Identity, szContactName), RejectedSenders);
        }
        #endregion

        #region MailContactEmailAddresses

        /// <summary>
        /// Get email addresses
        /// </summary>
        /// <param name="szAlias"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetMailContactEmailAddresses(string szAlias)
        {
            // Reads the contact's SMTP addresses through Addresses.
            return Addresses(Cmd(GetMailContact, Parameters.Identity, szAlias));
        }
        /// <summary>
        /// Add Contact email address, MC:xxxx, Also Classified SMTP:xxxx
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool AddMailContactEmailAddress(string szAlias, string szEmailID)
        {
            // Adds "smtp:<address>" to the contact's EmailAddresses.
            return ChangeAddress("MailContact", szAlias, szEmailID, true);
        }
        /// <summary>
        /// Delete contact smtp/mail address
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool RemoveMailContactEmailAddress(string szAlias, string szEmailID)
        {
            // Removes "smtp:<address>" from the contact's EmailAddresses.
            return ChangeAddress("MailContact", szAlias, szEmailID, false);
        }
        /// <summary>
        /// Set as primary contact email address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool SetAsMailContactPrimaryEmailAddress(string szIdentity, string szEmailID)
        {
            // Rewrites the contact's address list with this address first, marked "SMTP:".
            return ChangeAddress("MailContact", szIdentity, szEmailID, null);
        }
        /// <summary>
        /// Set as contact external email address
        /// 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool SetAsMailContactExternalEmailAddress(string szIdentity, string szEmailID)
        {

            return true;
        }

        #endregion

        #region PublicFolder

        public bool CheckPublicFolderExists(string szPFName, string szParentPath)
        {
            // FolderPath joins parent and name into a backslash path that is used as the folder
            // identity.
            return GetSingleObject(Cmd("Get-PublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath))) != null;
        }

        public bool CreatePublicFolder(string szPFName, string szParentPath, string szPFMailbox)
        {
            // An empty parent path creates the folder under the root "\". The content mailbox is
            // sent only when one is named.
            return RunCommandEx(Cmd("New-PublicFolder", Parameters.Name, szPFName, "Path", string.IsNullOrEmpty(szParentPath) ? "\\" : szParentPath, "Mailbox", string.IsNullOrEmpty(szPFMailbox) ? null : szPFMailbox));
        }

        public bool DeletePublicFolder(string szPFName, string szParentPath, bool bDeleteChildren)
        {
            // Recurse is sent only when children should go too. Without it, the removal of a
            // folder with children is left to the server to decide.
            return RunCommandEx(Cmd("Remove-PublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath), "Recurse", bDeleteChildren ? (object)true : null, Parameters.Confirm, false));
        }

        public bool MailEnablePublicFolder(string szPFName, string szParentPath)
        {
            // Mail-enables the folder addressed by its full path.
            return RunCommandEx(Cmd("Enable-MailPublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath)));
        }

        public bool MailDisablePublicFolder(string szPFName, string szParentPath)
        {
            // Mail-disables the folder without a confirmation prompt.
            return RunCommandEx(Cmd("Disable-MailPublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath), Parameters.Confirm, false));
        }
        public int GetPublicFolderImediateChildrenCount(string szPFName, string szParentPath)
        {

            return 0;
        }

        /// <summary>
        /// Get single public folder
        /// </summary>
        /// <param name="szPFName"></param>
        /// <param name="szPFParent"></param>
        /// <param name="szOrg"></param>
        /// <returns></returns>
        public ExchangePublicFolderPDto GetPFType(string szPFName, string szParentPath)
        {
            // The folder is looked up by its full path; null means no folder was found or the
            // command failed.
            var folder = GetSingleObject(Cmd("Get-PublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath)));
            // The type is "MailEnabled" only when MailEnabled reads "True", otherwise "Normal".
            // Quota is the ProhibitPostQuota text as the server formats it.
            return folder == null ? null : new ExchangePublicFolderPDto { Identity = Text(folder, Parameters.Identity), PublicFolderType = Text(folder, "MailEnabled") == bool.TrueString ? "MailEnabled" : "Normal", Quota = Text(folder, "ProhibitPostQuota") };
        }

        /// <summary>
        /// Get public folder quotas
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        public ExchangePublicFoldersListPDto GetPublicFoldersQuotas(string szPFName, string szParentPath)
        {
            // Recurse returns the folder together with all its descendants. TotalCount, sent as
            // text, counts every folder returned.
            var folders = RunCommand(Cmd("Get-PublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath), "Recurse", true));
            return folders == null ? null : new ExchangePublicFoldersListPDto { PFList = folders.Select(f => new ExchangePublicFolderPDto { Identity = Text(f, Parameters.Identity), Quota = Text(f, "ProhibitPostQuota") }).ToList(), TotalCount = folders.Count.ToString() };
        }

        public Hashtable GetMultiplePFsProperty(string szCmd, RecipientPropertyType eType)
        {
            return null;
        }
        public Hashtable GetMultipleMailPFsProperty(string szCmd, RecipientPropertyType eType)
        {
            return null;
        }

        public bool UpdatePublicFolderSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {
            // Flagged properties go to Set-PublicFolder, with the folder path as identity.
            return RunCommandEx(SetUpdated("Set-PublicFolder", FolderPath(szPFName, szParentPath), oProperties, null));
        }

        public bool GetPublicFolderSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {
            // Reports whether the folder exists; the DTO is filled only when it does.
            var folder = GetSingleObject(Cmd("Get-PublicFolder", Parameters.Identity, FolderPath(szPFName, szParentPath)));
            MapInto(oProperties, folder, null);
            return folder != null;
        }

        public bool GetPublicFolderMailSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {
            // Reads the mail-enabled side of the folder; it fails for folders that are not
            // mail-enabled.
            var folder = GetSingleObject(Cmd(Commands.GetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath)));
            MapInto(oProperties, folder, null);
            return folder != null;
        }

        public bool UpdatePublicFolderMailSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {
            // Flagged properties go to the mail public folder Set- cmdlet.
            return RunCommandEx(SetUpdated(Commands.SetMailPublicFolder, FolderPath(szPFName, szParentPath), oProperties, null));
        }

        /// <summary>
        /// Add full access permission to another mailbox
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool AddPublicFolderClientPermission(string szPFName, string szParentPath, string szUser, string szAccessRight)
        {
            // Grants the access right to the user on the folder at the joined path.
            return RunCommandEx(Cmd("Add-PublicFolderClientPermission", Parameters.Identity, FolderPath(szPFName, szParentPath), Parameters.User, szUser, Parameters.AccessRights, szAccessRight));
        }

        public bool RemovePublicFolderClientPermission(string szPFName, string szParentPath, string szUser)
        {
            // Removes all of the user's client permission on the folder, without a prompt.
            return RunCommandEx(Cmd("Remove-PublicFolderClientPermission", Parameters.Identity, FolderPath(szPFName, szParentPath), Parameters.User, szUser, Parameters.Confirm, false));
        }

        public ExchangePFUsersListPDto GetPFClientPermission(string szPFName, string szParentPath)
        {
            var entries = RunCommand(Cmd("Get-PublicFolderClientPermission", Parameters.Identity, FolderPath(szPFName, szParentPath)));
            // UserName and DisplayName both take the entry's User text. Permission joins every
            // access right with ",", for example "ReadItems,CreateItems".
            return entries == null ? null : new ExchangePFUsersListPDto { PFUsersList = entries.Select(e => new ExchangePFUserPDto { PFName = szPFName, UserName = Text(e, Parameters.User), DisplayName = Text(e, Parameters.User), Permission = string.Join(",", Strings(e.Properties[Parameters.AccessRights]?.Value)) }).ToList(), TotalCount = entries.Count.ToString() };
        }

        /// <summary>
        ///  Get email addresess
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public EmailAddressPDto GetPFPrimarySMTPEmail(string szPFName, string szParentPath)
        {
            var folder = GetSingleObject(Cmd(Commands.GetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath)));
            // The single address comes back flagged as primary; it is null when the folder has no
            // primary SMTP address.
            return folder == null ? null : new EmailAddressPDto(Text(folder, Parameters.PrimarySmtpAddress), true);
        }

        public string GetPFEmailAddress(string szPFName, string szParentPath, string szServer, string szMailDomain)
        {
            return null;
        }

        /// <summary>
        ///  Get email addresess
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetPFEmailAddresses(string szPFName, string szParentPath)
        {
            // Reads the SMTP addresses of the mail-enabled folder.
            return Addresses(Cmd(Commands.GetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath)));
        }

        /// <summary>
        ///  Add email address email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailId"></param>
        /// <returns></returns>
        public bool AddPFEmailAddress(string szPFName, string szParentPath, string szEmailID)
        {
            // The noun "MailPublicFolder" turns into Set-MailPublicFolder, with the joined path as
            // identity.
            return ChangeAddress("MailPublicFolder", FolderPath(szPFName, szParentPath), szEmailID, true);
        }

        public bool DeletePFEmailAddress(string szPFName, string szParentPath, string szEmailID)
        {
            // Removes "smtp:<address>" from the folder.
            return ChangeAddress("MailPublicFolder", FolderPath(szPFName, szParentPath), szEmailID, false);
        }

        public bool SetAsPFPrimaryEmailAddress(string szPFName, string szParentPath, string szEmailID)
        {
            // Promotes the address on the folder by rewriting its whole address list.
            return ChangeAddress("MailPublicFolder", FolderPath(szPFName, szParentPath), szEmailID, null);
        }

        /// <summary>
        /// Rename the public folder
        /// </summary>
        /// <param name="szPFName"></param>
        /// <param name="szParentPath"></param>
        /// <param name="szNewName"></param>
        /// <returns></returns>
        public bool RenamePublicFolder(string szPFName, string szParentPath, string szNewName)
        {
            return true;
        }

        public List<string> GetPFAcceptedSendersEx(string szPFName, string szParentPath)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetPFAcceptedSenders(string szPFName, string szParentPath)
        {
            // Resolves each accepted-sender entry of the mail-enabled folder.
            return RecipientList(Cmd(Commands.GetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath)), AcceptedSenders);
        }

        /// <summary>
        ///  Add email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailId"></param>
        /// <returns></returns>
        public bool AddPFAcceptedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {
            // Appends the senders to the folder's accepted list.
            return Change(Commands.SetMailPublicFolder, FolderPath(szPFName, szParentPath), AcceptedSenders, true, alSenders);
        }

        public bool RemovePFAcceptedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {
            // Removes the listed senders from the folder's accepted list.
            return Change(Commands.SetMailPublicFolder, FolderPath(szPFName, szParentPath), AcceptedSenders, false, alSenders);
        }

        public List<string> GetPFRejectedSendersEx(string szPFName, string szParentPath)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetPFRejectedSenders(string szPFName, string szParentPath, string szOUPath)
        {
            // Resolves each rejected-sender entry of the mail-enabled folder.
            return RecipientList(Cmd(Commands.GetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath)), RejectedSenders);
        }

        public bool AddPFRejectedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {
            // Appends the senders to the folder's rejected list.
            return Change(Commands.SetMailPublicFolder, FolderPath(szPFName, szParentPath), RejectedSenders, true, alSenders);
        }

        public bool RemovePFRejectedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {
            // Removes the listed senders from the folder's rejected list.
            return Change(Commands.SetMailPublicFolder, FolderPath(szPFName, szParentPath), RejectedSenders, false, alSenders);
        }

        #region PublicFolderEmailForwarding

        public PfForwardingListPDto GetPFForwardingAdress(string szPFName, string szParentPath)
        {
            // Looks the folder up by its path; null when it is not mail-enabled or does not exist.
            var folder = GetSingleObject(Cmd(Commands.GetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath)));
            // Reads ForwardingAddress, where mailboxes use ForwardingSmtpAddress. The list always
            // holds exactly one entry, with the folder path as UserIdentity, so TotalCount is the
            // fixed text "1".
            return folder == null ? null : new PfForwardingListPDto { PfForwardingList = new List<ExchangeMailboxForwardingPDto> { new ExchangeMailboxForwardingPDto { UserIdentity = FolderPath(szPFName, szParentPath), MailboxForwardAddress = Text(folder, "ForwardingAddress"), DeliverToMailboxAndForward = Text(folder, "DeliverToMailboxAndForward") == bool.TrueString } }, TotalCount = "1" };
        }

        /// <summary>
        /// Set Pulic folder forwarding
        /// </summary>
        /// <param name="szPFName"></param>
        /// <param name="szParentPath"></param>
        /// <param name="szTargetAddress"></param>
        /// <returns></returns>
        public bool SetPFForwardingAdress(string szPFName, string szParentPath,string szForwardType, string szMailboxForwardAddress, bool bDeliverToMailboxAndForward)
        {
            // A null target is sent as an empty string instead of being dropped; the delivery flag
            // is always sent.
            return RunCommandEx(Cmd(Commands.SetMailPublicFolder, Parameters.Identity, FolderPath(szPFName, szParentPath), "ForwardingAddress", szMailboxForwardAddress ?? string.Empty, "DeliverToMailboxAndForward", bDeliverToMailboxAndForward));
        }

        #endregion

        #region Public folder mailbox
        //############################## Exchange multiple Public folder mailbox 
        /// <summary>
        /// Check is public folder mailbox exists
        /// </summary>
        /// <param name="szDisplayName"></param>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public bool CheckPublicFolderMailboxExists(string szEmailID)
        {
            // The PublicFolder switch limits the lookup to public folder mailboxes, so a regular
            // mailbox with the same identity does not count.
            return GetSingleObject(Cmd(Commands.GetMailbox, Parameters.Identity, szEmailID, "PublicFolder", true)) != null;
        }
        public bool CreatePublicFolderMailbox(string szName, bool bIsExcludedFromServingHierarchy)
        {
            // IsExcludedFromServingHierarchy is always sent, as true or false.
            return RunCommandEx(Cmd(Commands.NewMailbox, Parameters.Name, szName, "PublicFolder", true, "IsExcludedFromServingHierarchy", bIsExcludedFromServingHierarchy));
        }

        public bool DeletePublicFolderMailbox(string szIdentity)
        {
            // Removes the public folder mailbox without a prompt.
            return RunCommandEx(Cmd(Commands.RemoveMailbox, Parameters.Identity, szIdentity, "PublicFolder", true, Parameters.Confirm, false));
        }

        public ExchangeRecipientListPDto GetPFMailboxes()
        {
            // Same result as GetPFMailboxesEx.
            return GetPFMailboxesEx();
        }

        public ExchangeRecipientListPDto GetPFMailboxesEx()
        {
            // Asks the server for public folder mailboxes only.
            var mailboxes = RunCommand(Cmd(Commands.GetMailbox, "PublicFolder", true));
            // The results are filtered again on the client: an object is kept if PublicFolder
            // reads "True" or its RecipientTypeDetails is "PublicFolderMailbox". Each recipient
            // also records whether it is excluded from serving the hierarchy.
            return mailboxes == null ? null : new ExchangeRecipientListPDto { ExchangeRecipients = mailboxes.Where(m => Text(m, "PublicFolder") == bool.TrueString || Text(m, "RecipientTypeDetails") == "PublicFolderMailbox")
                .Select(m => { var r = ToRecipient(m); r.IsExcludedFromServingHierarchy = Text(m, "IsExcludedFromServingHierarchy") == bool.TrueString; return r; }).ToList() };
        }
        #endregion

        #endregion

        #region Recipient Permissions [Seudo_AD permissions]
        /// <summary>
        /// Add Recipient permission
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool AddRecipientPermission(string szIdentity, string szToUser, string Permission)
        {
            // The user is passed as Trustee, the parameter the recipient-permission cmdlets use in
            // place of User.
            return RunCommandEx(Cmd("Add-RecipientPermission", Parameters.Identity, szIdentity, "Trustee", szToUser, Parameters.AccessRights, Permission, Parameters.Confirm, false));
        }

        /// <summary>
        /// Remove Recipient permission
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool RemoveRecipientPermission(string szIdentity, string szToUser, string Permission)
        {
            // Mirrors the add, with Confirm false so no prompt appears.
            return RunCommandEx(Cmd("Remove-RecipientPermission", Parameters.Identity, szIdentity, "Trustee", szToUser, Parameters.AccessRights, Permission, Parameters.Confirm, false));
        }

        /// <summary>
        ///  Get sendas permission settings 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public ExchangePermissionUserListPDto GetRecipientSendAsPermission(string szIdentity)
        {
            // Keeps only the entries whose AccessRights include SendAs, and reports the Trustee of
            // each.
            return PermissionUsers(Cmd("Get-RecipientPermission", Parameters.Identity, szIdentity), "Trustee", "SendAs");
        }
        #endregion

        public ExchangeMailDomainListPDto GetDomains(string status)
        {
            // The status filter is sent to Get-MsolDomain only when one is given.
            var domains = Msol(Cmd(Commands.GetMsolDomain, Parameters.Status, string.IsNullOrEmpty(status) ? null : status));
            return domains == null ? null : new ExchangeMailDomainListPDto
            {
                MailDomains = domains.Where(d => string.IsNullOrEmpty(status) || string.Equals(Text(d, Parameters.Status), status, StringComparison.OrdinalIgnoreCase))
                    .Select(d => new ExchangeMailDomainPDto { MailDomain = Text(d, Parameters.Name), MailDomainType = Text(d, "Authentication"), StatusValue = Text(d, Parameters.Status), IsDisable = Text(d, Parameters.Status) != "Verified" }).ToList()
            };
        }

        /// <summary>
        /// Get unverified domains included by MsolAcknowedDomain
        /// </summary>
        /// <param name="szUnverifiedDomain"></param>
        /// <returns></returns>
        public ExchangeMailDomainListPDto GetUnverifiedDomains()
        {
            // Runs GetDomains with status "Unverified".
            return GetDomains("Unverified");
        }

        public bool AddDomain(string domainName)
        {
            // Adds the domain through MSOnline; success is a non-null result from Msol.
            return Msol(Cmd(Commands.NewMsolDomain, Parameters.Name, domainName)) != null;
        }

        /// <summary>
        /// Remove the  domain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public bool RemoveDomain(string domainName)
        {
            // Force suppresses the confirmation of the MSOnline removal.
            return Msol(Cmd(Commands.RemoveMsolDomain, Parameters.DomainName, domainName, "Force", true)) != null;
        }

        /// <summary>
        /// Confirm Domain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public bool ConfirmDomain(string domainName)
        {
            // Asks MSOnline to verify the domain; a failed verification gives false with its
            // errors in ErrorMsg.
            return Msol(Cmd(Commands.ConfirmMsolDomain, Parameters.DomainName, domainName)) != null;
        }

        public bool CheckDomainExists(string domainName)
        {
            // The earlier error text is saved and restored, so a lookup that fails because the
            // domain does not exist leaves ErrorMsg unchanged.
            var error = ErrorMsg;
            // A null result makes the lifted comparison null > 0 false, so both a failure and an
            // empty answer count as not found.
            var found = Msol(Cmd(Commands.GetMsolDomain, Parameters.DomainName, domainName))?.Count > 0;
            ErrorMsg = error;
            return found;
        }

        /// <summary>
        /// Get the government provided host record for the indicated unverified domain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public string GetUnverifiedDomainDnsRecord(string domainName)
        {
            // Takes the Text property of the first DNS TXT verification record, or null when there
            // is none or the call fails.
            return Text(Msol(Cmd(Commands.GetMsolDomainVerificationDns, Parameters.DomainName, domainName, Parameters.Mode, "DnsTxtRecord"))?.FirstOrDefault(), Parameters.Text);
        }



        #region PowerShell 
        /// <summary>
        /// Ex Powershell ...
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public bool ExcecutePSCommand(string szPipelinedCmd)
        {
            // Without an Exchange session, the command text is not run and the result is false.
            return m_bExchangeSession && m_ExchangeEngine.RunPowerShellCommand(szPipelinedCmd);
        }

        /// <summary>
        /// Tested O365
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public bool ExcecutePSCommand2(string szPipelinedCmd)
        {
            // Same call as ExcecutePSCommand.
            return ExcecutePSCommand(szPipelinedCmd);
        }

        /// <summary>
        /// Run a given command asynchronously
        /// </summary>
        /// <param name="szCmd"></param>
        public ICollection<PSObject> RunCommand(Command cmd)
        {
            // Runs the single command as a one-element list.
            return RunCommand(new List<Command> { cmd });
        }

        /// <summary>
        /// Run all set commands
        /// </summary>
        /// <param name="commands"></param>
        /// <returns></returns>
        public ICollection<PSObject> RunCommand(List<Command> commands)
        {
            // Without the remote session it returns null at once, and ErrorMsg keeps whatever it
            // already held.
            if (!m_bExchangeSession)
                return null;
            // The engine's error text is cleared first, so only errors from this run are seen.
            m_ExchangeEngine.szError = string.Empty;
            var result = m_ExchangeEngine.RunPowerShellGetCommand(commands);
            // Any error text at all counts as failure, even if output also came back; ErrorMsg
            // gets the trimmed text and the output is thrown away.
            if (!string.IsNullOrEmpty(m_ExchangeEngine.szError))
            {
                ErrorMsg = m_ExchangeEngine.szError.Trim();
                return null;
            }
            // A successful run always gives a collection, empty when nothing matched. This lets
            // callers tell a failure (null) from an empty answer.
            return result ?? new List<PSObject>();
        }

        public bool RunCommandEx(Command cmd)
        {
            // Success means RunCommand returned a collection, however small.
            return RunCommand(cmd) != null;
        }

        public bool RunCommandEx(Command cmd, HCPowerShellEngine PowerShellEngine)
        {
            // Each call creates a fresh PowerShell instance bound to the engine's shared runspace,
            // so the imported module and the connection carry over between calls.
            using (var ps = PowerShell.Create())
            {
                ps.Runspace = PowerShellEngine.myRunSpace;
                ps.Commands.AddCommand(cmd);
                // The output is stored before the error check, so even a failed call replaces the
                // previous m_O365Result.
                m_O365Result = ps.Invoke();
                // HadErrors is also true for non-terminating errors, so a cmdlet that wrote any
                // error record counts as failed.
                if (!ps.HadErrors)
                    return true;
                // Every error record is joined with CRLF into ErrorMsg.
                ErrorMsg = string.Join("\r\n", ps.Streams.Error.Select(e => e.ToString()));
                return false;
            }
        }

        /// <summary>
        /// Run single command and return list of pc object
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public ICollection<PSObject> RunCommand(string szCmd)
        {

            return null;
        }

        /// <summary>
        /// Run single command and return list of pc object
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public ICollection<PSObject> RunScript(string szCmd)
        {

            return null;
        }

        /// <summary>
        /// Run command get single user / mailbox servr object ...
        /// </summary>
        /// <param name="szCmd"></param>
        /// <returns></returns>
        public PSObject GetSingleObject(string szCmd)
        {

            return null;
        }

        public PSObject GetSingleObject(Command szCmd)
        {
            // Returns the first object, or null when the command failed or returned nothing. Extra
            // matches are ignored silently.
            return RunCommand(szCmd)?.FirstOrDefault();
        }

        /// <summary>
        /// Run powershell get single user / mailbox servr object ...
        /// </summary>
        /// <param name="szCmd"></param>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public PSObject GetSingleObject(string szCmd, string szIdentity)
        {

            return null;
        }


        /// <summary>
        ///  Get User object 
        /// </summary>
        /// <param name="szCmd"></param>
        /// <returns></returns>
        public PSObject GetRecipientObject(string szCmd)
        {

            return null;
        }
        public PSObject GetRecipientObject(Command szCmd)
        {
            // Same as GetSingleObject.
            return GetSingleObject(szCmd);
        }

        public string GetPSObjectProperty(PSObject obj, string szProperty)
        {
            // Same as Text: unwrapped, list values joined with ",", and null for empty values.
            return Text(obj, szProperty);
        }
        /// <summary>
        /// Run powershell get single user / mailbox servr object ...
        /// </summary>
        /// <param name="szCmd"></param>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public string GetSingleObjectProperty(string szCmd, RecipientPropertyType eType)
        {

            return null;
        }
        public string GetSingleObjectProperty(Command szCmd, RecipientPropertyType eType)
        {

            return null;
        }
        /// <summary>
        ///  Get User property
        /// </summary>
        /// <param name="szCmd"></param>
        /// <returns></returns>
        public string GetRecipientProperty(string szCmd, RecipientPropertyType eType)
        {

            return null;
        }
        public string GetRecipientProperty(Command szCmd, RecipientPropertyType eType)
        {
            return null;
        }
        #endregion
        private Command GetMailboxCommand(string szIdentity)
        {
            // Lookup by Identity. A null identity is dropped by Cmd, so Get-Mailbox would run with
            // no filter.
            return Cmd(Commands.GetMailbox, Parameters.Identity, szIdentity);
        }
        private Command GetUserCommand(string szIdentity)
        {
            // Get-User holds the general fields that GeneralNames maps.
            return Cmd("Get-User", Parameters.Identity, szIdentity);
        }

        private Command GetCasMailboxCommand(string szIdentity, string szOrgName)
        {
            // Get-CASMailbox supplies the client access settings used by the advanced and
            // ActiveSync reads.
            return Cmd("Get-CASMailbox", Parameters.Identity, szIdentity);
        }

        private Command GetRecipientCommand(string szIdentity)
        {
            // Get-Recipient covers every recipient type, so it serves as the generic existence
            // check.
            return Cmd(Commands.GetRecipient, Parameters.Identity, szIdentity);
        }

        private Command SetCasMailboxCommand(string szIdentity, string szOrgName)
        {
            // Builds Set-CASMailbox with Identity only.
            return Cmd("Set-CASMailbox", Parameters.Identity, szIdentity);
        }

        #region Recipients Exists
        /// <summary>
        /// Check if recipeint / user-account / mailboox group /... exists
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public bool CheckRecipientExists(string szIdentity)
        {
            // ErrorMsg is saved and restored around the lookup, so checking a name that does not
            // exist does not hide an earlier failure.
            var error = ErrorMsg;
            var found = GetSingleObject(GetRecipientCommand(szIdentity)) != null;
            ErrorMsg = error;
            return found;
        }
        #endregion

        #region GetArchiveMailbox
        private ArchiveMailbox ToArchiveMailbox(PSObject e)
        {
            return null;
        }
        #endregion

        #region Licensing

        public List<string> GetLicenseSKUs()
        {
            // Lists each AccountSkuId of the tenant's subscriptions; null when the MSOnline call
            // fails.
            return Msol(Cmd(Commands.GetMsolAccountSku))?.Select(s => Text(s, Parameters.AccountSkuId)).ToList();
        }
        #endregion

        #region Migrations
        public string GetExchangeWebServiceURL()
        {

            return null;
        }

        public bool CreateMigrationEndpoint(string endpointName, string remoteServer, string emailAddress, string privilegedUserLogin, 
            string privilegedUserPassword, int maxConcurrentMigrations, int maxConcurrentIncrementalSyncs)
        {
            // The privileged password becomes a SecureString inside the credential that
            // New-MigrationEndpoint receives.
            var credentials = new PSCredential(privilegedUserLogin, ToSecure(privilegedUserPassword));
            // An empty remote server switches the endpoint to Autodiscover mode.
            var autodiscover = string.IsNullOrEmpty(remoteServer);
            // With autodiscover, Autodiscover and EmailAddress are sent and RemoteServer is not;
            // without it, the reverse. Limits of 0 or less are left out. For example, server ""
            // with limits 0 and 0 sends Name, ExchangeRemoteMove, Autodiscover, EmailAddress and
            // Credentials only.
            return RunCommandEx(Cmd(Commands.NewMigrationEndpoint, Parameters.Name, endpointName, "ExchangeRemoteMove", true, Parameters.RemoteServer, autodiscover ? null : remoteServer,
                "Autodiscover", autodiscover ? (object)true : null, Parameters.EmailAddress, autodiscover ? emailAddress : null, Parameters.Credentials, credentials,
                Parameters.MaxConcurrentMigrations, maxConcurrentMigrations > 0 ? (object)maxConcurrentMigrations : null, Parameters.MaxConcurrentIncrementalSyncs, maxConcurrentIncrementalSyncs > 0 ? (object)maxConcurrentIncrementalSyncs : null));
        }

        public MigrationBatchListPDto GetMigrationBatches(string endpointName)
        {
            // The endpoint filter goes to the server only when a name is given.
            var batches = RunCommand(Cmd(Commands.GetMigrationBatch, Parameters.Endpoint, string.IsNullOrEmpty(endpointName) ? null : endpointName));
            // Batches are checked again on the client by SourceEndpoint, case-insensitively.
            // MigrationNames maps the DTO's "EndPoint" names to the output's "Endpoint" spelling.
            return batches == null ? null : new MigrationBatchListPDto { MigrationBatches = batches.Where(b => string.IsNullOrEmpty(endpointName) || string.Equals(Text(b, "SourceEndpoint"), endpointName, StringComparison.OrdinalIgnoreCase)).Select(b => MapInto(new MigrationBatchInfoPDto(), b, MigrationNames)).ToList() };
        }

        public MigrationBatchInfoPDto GetMigrationBatchDetail(string batchName)
        {
            var batch = GetSingleObject(Cmd(Commands.GetMigrationBatch, Parameters.Identity, batchName));
            // Maps the single batch, or returns null when it is not found.
            return batch == null ? null : MapInto(new MigrationBatchInfoPDto(), batch, MigrationNames);
        }

        public bool StartMigrationBatch(string batchName)
        {
            // Starts the named batch; success means no error text came back.
            return RunCommandEx(Cmd(Commands.StartMigrationBatch, Parameters.Identity, batchName));
        }

        public bool CompleteMigrationBatch(string batchName)
        {
            // Completes the batch without a confirmation prompt.
            return RunCommandEx(Cmd(Commands.CompleteMigrationBatch, Parameters.Identity, batchName, Parameters.Confirm, false));
        }

        public bool RemoveMigrationBatch(string batchName)
        {
            // Removes the batch without a confirmation prompt.
            return RunCommandEx(Cmd(Commands.RemoveMigrationBatch, Parameters.Identity, batchName, Parameters.Confirm, false));
        }

        public StatusPDto CreateMigrationBatch(NewMigrationBatchPDto batch)
        {
            // CSV source in order of precedence: raw bytes, then the user list when no file path
            // is set, then the file. For example, users ["u1","u2"] give UTF-8 bytes of
            // "EmailAddress\r\nu1\r\nu2", and a null list gives the header alone.
            var csv = batch.CsvBytes ?? (string.IsNullOrEmpty(batch.UserCsvFilePath) ? Encoding.UTF8.GetBytes("EmailAddress\r\n" + string.Join("\r\n", batch.UsersToMigrate ?? new List<string>())) : File.ReadAllBytes(batch.UserCsvFilePath));
            // The CSV bytes go in as CSVData; the endpoint name is the SourceEndpoint.
            var created = RunCommandEx(Cmd(Commands.NewMigrationBatch, Parameters.Name, batch.Name, "SourceEndpoint", batch.EndpointName, "TargetDeliveryDomain", batch.TargetDeliveryDomain, "CSVData", csv));
            // Success returns an empty status object; failure returns error code "1001" with the
            // current ErrorMsg text.
            return created ? new StatusPDto() : new StatusPDto { ErrorCode = "1001", ErrorDesc = ErrorMsg };
        }

        public MigrationUserListPDto GetMigrationUsers(string batchName)
        {
            // Lists the users of the batch through BatchId.
            var users = RunCommand(Cmd("Get-MigrationUser", "BatchId", batchName));
            // Username comes from Identity, then any DTO member that matches a migration-user
            // property is filled by MapInto.
            return users == null ? null : new MigrationUserListPDto { MigrationUsers = users.Select(u => MapInto(new MigrationUserPDto { Username = Text(u, Parameters.Identity) }, u, null)).ToList() };
        }

        public bool RemoveMigrationUser(string migrationUser)
        {
            // Removes the migration user without a prompt.
            return RunCommandEx(Cmd(Commands.RemoveMigrationUser, Parameters.Identity, migrationUser, Parameters.Confirm, false));
        }
        #endregion
            #region Table-driven routines
        /// <summary>
        /// Names of the multi-valued sender properties and of the cmdlets that several methods
        /// share; they are passed to Cmd and Change as given.
        /// </summary>
        private const string AcceptedSenders = "AcceptMessagesOnlyFromSendersOrMembers";
        private const string RejectedSenders = "RejectMessagesFromSendersOrMembers";
        private const string GetCalendarProcessing = "Get-CalendarProcessing";
        private const string SetCalendarProcessing = "Set-CalendarProcessing";
        private const string GetMobilePolicy = "Get-MobileDeviceMailboxPolicy";
        private const string GetMailContact = "Get-MailContact";

        /// <summary>The DTO's general properties whose cmdlet parameter (Get-/Set-User, Get-/Set-Contact) has another name.</summary>
        private static readonly Dictionary<string, string> GeneralNames = new Dictionary<string, string>
        {
            ["OfficeLocation"] = "Office", ["State"] = "StateOrProvince", ["ZipCode"] = "PostalCode", ["Country"] = "CountryOrRegion",
            ["JobTitle"] = "Title", ["BusinessPhone"] = "Phone"
        };

        /// <summary>
        /// Maps DTO member names to the property names used by the migration batch output; every
        /// other member is read under its own name.
        /// </summary>
        private static readonly Dictionary<string, string> MigrationNames = new Dictionary<string, string>
        {
            ["SourceEndPoint"] = "SourceEndpoint", ["TargetEndPoint"] = "TargetEndpoint"
        };

        /// <summary>A command with the named parameters (name, value, name, value...) whose value is not null.</summary>
        private static Command Cmd(string name, params object[] parameters)
        {
            // Reads the array as name and value pairs. A trailing unpaired element is ignored, and
            // each name must be a string or the cast throws.
            var command = new Command(name);
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                if (parameters[i + 1] != null)
                    command.Parameters.Add((string)parameters[i], parameters[i + 1]);
            return command;
        }

        /// <summary>The objects an MSOnline command answers, or null when it failed (ErrorMsg says why).</summary>
        private ICollection<PSObject> Msol(Command cmd)
        {
            // Without the MSOnline session nothing runs and the result is null. On success it
            // returns the collection RunCommandEx just stored, which may be empty.
            return m_bO365Session && RunCommandEx(cmd, m_O365Engine) ? m_O365Result : null;
        }

        private static SecureString ToSecure(string text)
        {
            // Copies the text character by character into a SecureString; null is treated as
            // empty.
            var secure = new SecureString();
            foreach (char c in text ?? string.Empty)
                secure.AppendChar(c);
            return secure;
        }

        /// <summary>A property of the object as text, or null when it has none.</summary>
        private static string Text(PSObject obj, string property)
        {
            // A missing object or property gives null. The PSObject wrapper is removed so the real
            // value is converted.
            var value = obj?.Properties[property]?.Value;
            value = value is PSObject o ? o.BaseObject : value;
            // Lists, but not strings, are joined with ","; scalars are converted with invariant
            // culture. For example ["a","b"] gives "a,b", and a boolean true gives "True", which
            // is why callers compare with bool.TrueString.
            var text = value is IEnumerable list && !(value is string) ? string.Join(",", Strings(list)) : Convert.ToString(value, CultureInfo.InvariantCulture);
            // An empty result becomes null, so callers can use ?? to fall back to another
            // property.
            return string.IsNullOrEmpty(text) ? null : text;
        }

        /// <summary>The values of a multi-valued property (one value, a list, or none).</summary>
        private static List<string> Strings(object value)
        {
            // Unwraps a PSObject so the list check sees the real collection.
            value = value is PSObject o ? o.BaseObject : value;
            if (value == null)
                return new List<string>();
            // Each non-null item is unwrapped and converted with invariant culture; null items are
            // skipped. A string is treated as one value, not as a list of characters.
            if (value is IEnumerable list && !(value is string))
                return list.Cast<object>().Where(v => v != null).Select(v => Convert.ToString(v is PSObject p ? p.BaseObject : v, CultureInfo.InvariantCulture)).ToList();
            // A single scalar becomes a one-element list. For example, one address yields ["u1"].
            return new List<string> { Convert.ToString(value, CultureInfo.InvariantCulture) };
        }

        /// <summary>Fills the DTO's properties from the object's properties of the same (or the mapped) name; null when there is no object.</summary>
        private static T MapInto<T>(T dto, PSObject obj, Dictionary<string, string> names) where T : class
        {
            // Returns null when there is nothing to map, which is what the get methods return to
            // mean "not found".
            if (obj == null || dto == null)
                return null;
            // Collects the writable public properties, except those declared on StatusPDto, and
            // also every public field, each paired with a setter.
            var members = dto.GetType().GetProperties().Where(p => p.CanWrite && p.DeclaringType != typeof(StatusPDto))
                .Select(p => (p.Name, p.PropertyType, (Action<object>)(v => p.SetValue(dto, v))))
                .Concat(dto.GetType().GetFields().Select(f => (f.Name, f.FieldType, (Action<object>)(v => f.SetValue(dto, v)))));
            foreach (var (member, memberType, set) in members)
            {
                // Property names are looked up through the optional names map. For example, with
                // GeneralNames the member State reads StateOrProvince.
                var text = Text(obj, names != null && names.TryGetValue(member, out var name) ? name : member);
                var type = Nullable.GetUnderlyingType(memberType) ?? memberType;
                // Only string, bool and int members, or their nullable forms, are filled. Other
                // types, and properties that are missing or empty, keep their current value. A
                // bool is true only for "True", and text that is not an integer makes int.Parse
                // throw FormatException.
                if (text != null && (type == typeof(string) || type == typeof(bool) || type == typeof(int)))
                    set(type == typeof(string) ? text : type == typeof(bool) ? (object)(text == bool.TrueString) : int.Parse(text, CultureInfo.InvariantCulture));
            }
            return dto;
        }

        /// <summary>A Set- command with the DTO's properties whose flag (m_bXUpdated, bIsXUpdated or XUpdated) is set.</summary>
        private static Command SetUpdated(string cmdlet, string identity, object dto, Dictionary<string, string> names)
        {
            // The command starts with Identity, so a null identity leaves it out altogether.
            var command = Cmd(cmdlet, Parameters.Identity, identity);
            var properties = dto.GetType().GetProperties();
            foreach (var property in properties.Where(p => p.DeclaringType != typeof(StatusPDto)))
            {
                // For each property, the flag is a bool property named "m_b" + name + "Updated",
                // "bIs" + name + "Updated" or name + "Updated". For example, Office is sent when
                // OfficeUpdated is true.
                var flag = properties.FirstOrDefault(f => f.PropertyType == typeof(bool) && new[] { "m_b" + property.Name + "Updated", "bIs" + property.Name + "Updated", property.Name + "Updated" }.Contains(f.Name));
                // Only flagged properties are added, renamed through the map if given. The value
                // is sent as it is, even when null, and properties without any flag are never
                // sent.
                if (flag != null && (bool)flag.GetValue(dto))
                    command.Parameters.Add(names != null && names.TryGetValue(property.Name, out var name) ? name : property.Name, property.GetValue(dto));
            }
            return command;
        }

        /// <summary>Adds the values to (or removes them from) a multi-valued property: -Property @{Add=...} / @{Remove=...}.</summary>
        private bool Change(string cmdlet, string identity, string property, bool add, IEnumerable values)
        {
            // Wraps the values in a Hashtable, such as -AcceptMessagesOnlyFromSendersOrMembers
            // @{Add=["u1","u2"]}. The server then edits the multi-valued property instead of
            // replacing it. Strings flattens the input and drops null items.
            return RunCommandEx(Cmd(cmdlet, Parameters.Identity, identity, property, new Hashtable { { add ? "Add" : "Remove", Strings(values).ToArray() } }));
        }

        private static ExchangeRecipientPDto ToRecipient(PSObject obj)
        {
            // The address falls back to Identity when there is no primary SMTP address.
            return new ExchangeRecipientPDto(Text(obj, Parameters.PrimarySmtpAddress) ?? Text(obj, Parameters.Identity), Text(obj, Parameters.DisplayName))
            {
                Name = Text(obj, Parameters.Name), DistinguishedName = Text(obj, "DistinguishedName")
            };
        }

        /// <summary>The recipient the server knows by that name or address, else the name alone.</summary>
        private ExchangeRecipientPDto Recipient(string identity)
        {
            // ErrorMsg is saved so that an unresolved entry does not replace an earlier error.
            var error = ErrorMsg;
            var found = GetSingleObject(GetRecipientCommand(identity));
            ErrorMsg = error;
            // An unknown identity is kept as its own address, display name and name, so no list
            // entry is lost.
            return found == null ? new ExchangeRecipientPDto(identity, identity) { Name = identity } : ToRecipient(found);
        }

        /// <summary>The recipients a multi-valued property of the object names; null when there is no object.</summary>
        private ExchangeRecipientListPDto RecipientList(Command get, string property)
        {
            // One read of the object, then one Get-Recipient per property value. A missing
            // property gives an empty list; a missing object gives null.
            var obj = GetSingleObject(get);
            return obj == null ? null : new ExchangeRecipientListPDto { ExchangeRecipients = Strings(obj.Properties[property]?.Value).Select(Recipient).ToList() };
        }

        private PolicyUserListPDto PolicyUsers(string identity, string property)
        {
            // Reads the policy list from calendar processing and resolves each entry.
            var users = RecipientList(Cmd(GetCalendarProcessing, Parameters.Identity, identity), property);
            // Only address and display name are kept. RecordCount equals the number of resolved
            // entries.
            return users == null ? null : new PolicyUserListPDto
            {
                Username = identity, RecordCount = users.ExchangeRecipients.Count,
                ExchangeRecipients = users.ExchangeRecipients.Select(r => new PolicyUserPDto { EmailAddress = r.EmailAddress, DisplayName = r.DisplayName }).ToList()
            };
        }

        /// <summary>The users of the permission entries that carry the right (User or Trustee).</summary>
        private ExchangePermissionUserListPDto PermissionUsers(Command get, string userProperty, string right)
        {
            // Gets every permission entry of the object in one call.
            var entries = RunCommand(get);
            return entries == null ? null : new ExchangePermissionUserListPDto
            {
                ExchangePermissionUsers = entries.Where(e => Strings(e.Properties[Parameters.AccessRights]?.Value).Contains(right, StringComparer.OrdinalIgnoreCase))
                    .Select(e => new ExchangePermissionUserPDto { EmailAddress = Text(e, userProperty), SamAccName = Text(e, userProperty), Name = Text(e, userProperty), AutoMapping = Text(e, "AutoMapping") }).ToList()
            };
        }

        /// <summary>The SMTP addresses of the object: "SMTP:" marks the primary one (else PrimarySmtpAddress).</summary>
        private EmailAddressListPDto Addresses(Command get)
        {
            // Null when the object is not found, so callers such as ChangeAddress can stop.
            var obj = GetSingleObject(get);
            if (obj == null)
                return null;
            var primary = Text(obj, Parameters.PrimarySmtpAddress);
            // Keeps entries with the "smtp:" prefix in any case, plus entries with no prefix at
            // all; other prefixed types are dropped. Substring(5) strips the five-character
            // prefix, and an uppercase "SMTP:" marks the primary. Entries without a prefix are
            // primary when they equal PrimarySmtpAddress.
            var addresses = Strings(obj.Properties[Parameters.EmailAddresses]?.Value).Where(a => !a.Contains(":") || a.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase))
                .Select(a => a.Contains(":") ? new EmailAddressPDto(a.Substring(5), a.StartsWith("SMTP:", StringComparison.Ordinal)) : new EmailAddressPDto(a, string.Equals(a, primary, StringComparison.OrdinalIgnoreCase))).ToList();
            // When no entry is marked primary, any copy of the primary address is removed first,
            // so the insert below does not duplicate it.
            if (primary != null && !addresses.Any(a => a.IsPrimary))
                addresses.RemoveAll(a => string.Equals(a.EmailAddress, primary, StringComparison.OrdinalIgnoreCase));
            // Puts the primary address first. For example, ["smtp:a","smtp:b"] with primary a
            // becomes [a (primary), b].
            if (primary != null && !addresses.Any(a => a.IsPrimary))
                addresses.Insert(0, new EmailAddressPDto(primary, true));
            return new EmailAddressListPDto { EmailAddresses = addresses };
        }

        /// <summary>Adds (true) or removes (false) an SMTP address of the object, or (null) makes it the primary one.</summary>
        private bool ChangeAddress(string noun, string identity, string address, bool? add)
        {
            // Adding or removing sends only the one address, with the lowercase "smtp:" prefix so
            // it is secondary, through Set-<noun> with @{Add}/@{Remove}.
            if (add.HasValue)
                return Change("Set-" + noun, identity, Parameters.EmailAddresses, add.Value, new[] { "smtp:" + address });
            // Promoting needs the full current list, read through Get-<noun>; without the object
            // it stops with false.
            var addresses = Addresses(Cmd("Get-" + noun, Parameters.Identity, identity));
            if (addresses == null)
                return false;
            // Every other address is written back as "smtp:" (secondary), so the old primary
            // becomes a secondary address.
            var list = addresses.EmailAddresses.Where(a => !string.Equals(a.EmailAddress, address, StringComparison.OrdinalIgnoreCase)).Select(a => "smtp:" + a.EmailAddress).ToList();
            // The new primary is inserted first with uppercase "SMTP:", which marks it as primary.
            list.Insert(0, "SMTP:" + address);
            // The whole list is sent as the EmailAddresses value, replacing the stored one. For
            // example, promoting b over [a (primary), b] sends ["SMTP:b", "smtp:a"].
            return RunCommandEx(Cmd("Set-" + noun, Parameters.Identity, identity, Parameters.EmailAddresses, list.ToArray()));
        }

        /// <summary>Room or Equipment for a resource mailbox, else null.</summary>
        private static string ResourceType(PSObject mailbox)
        {
            // Prefers the ResourceType text. Without it, a Room of "True" gives "Room" and an
            // Equipment of "True" gives "Equipment"; anything else gives null.
            return Text(mailbox, "ResourceType") ?? (Text(mailbox, "Room") == bool.TrueString ? "Room" : Text(mailbox, "Equipment") == bool.TrueString ? "Equipment" : null);
        }

        /// <summary>The identity of a public folder: its parent path and name.</summary>
        private static string FolderPath(string name, string parentPath)
        {
            // Trailing backslashes on the parent are trimmed before joining. For example, parent
            // "\Sales\" and name "Q1" give "\Sales\Q1", and an empty parent gives "\Q1".
            return (string.IsNullOrEmpty(parentPath) ? string.Empty : parentPath.TrimEnd('\\')) + "\\" + name;
        }
        #endregion
    }
}
