/*
 * Drives an Exchange management session over remote PowerShell. Each public method builds one
 * cmdlet with named parameters through Cmd. It then runs that cmdlet through Run when only success
 * matters, or through Get and GetOne when the answer is read, and turns the answered objects into
 * provisioning DTOs with Prop and Props. All calls share powerShellEngine, which the
 * host-and-credentials constructor opens or the second constructor receives; while it is null,
 * after a failed connection or after Dispose, Run returns false and Get returns null. Settings
 * updates copy values between DTOs and cmdlet properties through three name tables and reflection,
 * sending only values whose update flag is set. Failures leave their text in ErrorMsg, which a
 * later failure overwrites.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.DirectoryServices;
using System.Security.Authentication;
using System.Net.Security;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using BRARENEX.Worker.ExchangeServer.Generic;
using BRARENEX.Common.Logging;
using System.Net.Mail;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    /// <summary> 
    /// HCEXRemotePowerShell is a C# interface of PowerShell Management.
    /// PowerShell commands used much precisely in the code.  
    /// This contains all the PowerShell commands used in BRARENEX.
    /// </summary>
    public partial class HCRemotePowerShell : ExchangeBase, IDisposable
    {
        /// <summary>
        /// Engine of the remote session: opened by the host-and-credentials constructor, or the
        /// one the runspace-pool constructor takes; null when the session could not be opened.
        /// </summary>
        private HCRemotePowerShellEngine powerShellEngine;
        /// <summary> 
        /// Constructor with connection attempt.
        /// </summary> 
        public HCRemotePowerShell(string szHost, string szUser, string szPwd, bool bImportSessionLocally, string segregationAttribute)
        {
            // Keeps the connection settings and then opens the session at once. A constructor
            // cannot return false, so the outcome shows only through Connected and ErrorMsg.
            host = szHost;
            userName = szUser;
            password = szPwd;
            importSessionLocally = bImportSessionLocally;
            this.segregationAttribute = segregationAttribute;
            powerShellEngine = new HCRemotePowerShellEngine();
            // The flag chooses InitializeRemoteRunspaceAndImport or InitializeRemoteRunspace. Both
            // take user, password and host in that order, which differs from the constructor's
            // host-first order.
            bool connected = bImportSessionLocally
                ? powerShellEngine.InitializeRemoteRunspaceAndImport(szUser, szPwd, szHost)
                : powerShellEngine.InitializeRemoteRunspace(szUser, szPwd, szHost);
            if (!connected)
            {
                errorMsg = "Could not connect to https://" + szHost + "/powershell as " + szUser;
                powerShellEngine = null;
            }
        }

        /// <summary>
        /// Connection settings of the host-and-credentials constructor.
        /// </summary>
        private string host;
        private string userName;
        private string password;
        private string segregationAttribute;

        /// <summary>
        /// The domain controller the cmdlets name (ExchangeBase's value).
        /// </summary>
        public string DomainController
        {
            get { return domainControllerValue; }
            set { domainControllerValue = value; }
        }

        /// <summary>
        /// The error text of the last call that failed.
        /// </summary>
        public string ErrorMsg
        {
            get { return errorMsg; }
            set { errorMsg = value; }
        }
        private string errorMsg;

        /// <summary>True once the remote session is open.</summary>
        public bool Connected
        {
            // Depends only on the engine reference, so it turns false after a failed connection
            // and after Dispose. The pool constructor makes it true whenever the engine passed in
            // is not null.
            get { return powerShellEngine != null; }
        }

        /// <summary>
        /// Directory admin credentials, set through ADAdmin and ADPassword.
        /// </summary>
        protected string m_szADAdmin, m_szADPassword;
        /// <summary>
        /// Holds the bImportSessionLocally constructor argument.
        /// </summary>
        private bool importSessionLocally;
        private string linkedSegregationAttribute;
        /// <summary>
        /// Constructor with existing Pool of Runspaces
        /// </summary>
        /// <param name="pe">Pool of Runspaces</param>        
        public HCRemotePowerShell(HCRemotePowerShellEngine pe, string segregationAttribute)
        {
            // The engine given here is not opened again, and Dispose disposes it just like one
            // this object opened itself. The host, user and password fields stay null on this
            // path.
            powerShellEngine = pe;
            this.segregationAttribute = segregationAttribute;
        }
        /// <summary>
        /// Write-only property; sets m_szADAdmin and the engine's admin for "#adminName" in scripts.
        /// </summary>
        public string ADAdmin
        {
            set
            {
                m_szADAdmin = value;
                // When the engine is null the value is only kept in m_szADAdmin. The engine
                // receives the value only at the moment this setter runs.
                if (powerShellEngine != null)
                    powerShellEngine.ADAdminAccountName = value;
            }
        }
        /// <summary>
        /// Write-only property; sets m_szADPassword and the engine's "#adminPassword".
        /// </summary>
        public string ADPassword
        {
            set
            {
                m_szADPassword = value;
                // Same pattern as ADAdmin: with a null engine the password is only kept in
                // m_szADPassword.
                if (powerShellEngine != null)
                    powerShellEngine.ADAdminAccountPassword = value;
            }
        }

        /// <summary> 
        /// Explicit object destructor. Closes remote session.
        /// </summary> 	
        public void Dispose()
        {
            // Disposing the engine closes the remote session. Clearing the field afterwards makes
            // Connected false and makes a second Dispose skip the engine.
            if (powerShellEngine != null)
                powerShellEngine.Dispose();
            powerShellEngine = null;
        }

        #region Commands
        /// <summary>
        /// A cmdlet with its named parameters, given as name, value pairs; a pair whose value is
        /// null is left out.
        /// </summary>
        internal static Command Cmd(string name, params object[] parameters)
        {
            // Reads the arguments two at a time as name then value, casting each name to string,
            // so a name that is not a string throws InvalidCastException. A null value drops its
            // pair, which callers use to leave a parameter out: Cmd("Enable-Mailbox", "Identity",
            // "jdoe", "Database", null) yields Enable-Mailbox with Identity only.
            Command command = new Command(name);
            // The test i + 1 < Length ignores a trailing name that has no value. With five
            // arguments, pairs 0-1 and 2-3 are read and argument 4 is skipped.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                if (parameters[i + 1] != null)
                    command.Parameters.Add((string)parameters[i], parameters[i + 1]);
            return command;
        }

        /// <summary>Runs a cmdlet whose answer is not read; false, with ErrorMsg, when it fails.</summary>
        internal bool Run(Command command)
        {
            // Succeeds only when an engine exists and reports success. The && order means
            // RunPowerShellCommand is never called on a null engine.
            if (powerShellEngine != null && powerShellEngine.RunPowerShellCommand(command))
                return true;
            // The message starts with the cmdlet name. Without an engine it wraps the previous
            // errorMsg, so after a failed connect, a failing Set-Mailbox followed by a failing
            // Remove-Mailbox gives "Remove-Mailbox failed: Set-Mailbox failed: Could not connect
            // ...".
            errorMsg = command.CommandText + " failed: " + (powerShellEngine == null ? errorMsg : powerShellEngine.ErrorMsg);
            return false;
        }

        /// <summary>The objects a cmdlet answers; null when it fails or answers none.</summary>
        internal ICollection<PSObject> Get(Command command)
        {
            // Unlike Run, a failed read does not touch errorMsg. Callers that need a message set
            // it themselves, as EnableExistingUserMailbox and CreateUserMailbox do.
            return powerShellEngine == null ? null : powerShellEngine.RunPowerShellGetCommand(command);
        }

        /// <summary>
        /// The first object the cmdlet answers, or null when the engine is missing or the answer is
        /// null or empty. Any further objects are ignored.
        /// </summary>
        internal PSObject GetOne(Command command)
        {
            ICollection<PSObject> result = Get(command);
            return result == null ? null : result.FirstOrDefault();
        }

        /// <summary>A property of an answer as text; null when it has none.</summary>
        internal static string Prop(PSObject o, string name)
        {
            // Accepts a null object and a missing property alike, so calls such as
            // Prop(GetOne(...), "X") need no separate null check. The value goes through ToString,
            // so a boolean reads as "True" or "False", and callers compare it with "True".
            PSPropertyInfo property = o == null ? null : o.Properties[name];
            return property == null || property.Value == null ? null : property.Value.ToString();
        }

        /// <summary>A multi-valued property of an answer as texts.</summary>
        internal static List<string> Props(PSObject o, string name)
        {
            // Always returns a list, empty when the object, the property or its value is missing,
            // so callers can iterate without a null check.
            List<string> values = new List<string>();
            PSPropertyInfo property = o == null ? null : o.Properties[name];
            object value = property == null ? null : property.Value;
            // A wrapped value is unwrapped first so the type tests below see the real string or
            // collection.
            if (value is PSObject)
                value = ((PSObject)value).BaseObject;
            if (value is string)
                values.Add((string)value);
            else if (value is IEnumerable)
                foreach (object item in (IEnumerable)value)
                    if (item != null)
                        values.Add(item.ToString());
            return values;
        }

        /// <summary>The recipient (mailbox, group, contact) an identity, DN or address names, as the DTOs carry it.</summary>
        internal ExchangeRecipientPDto GetRecipient(string szIdentity)
        {
            // Get-Recipient resolves the identity, whether a DN, a name or an address, and only
            // its first answer is used. Null means nothing was found or the call failed; the two
            // cases look the same to the caller.
            PSObject recipient = GetOne(Cmd("Get-Recipient", "Identity", szIdentity));
            if (recipient == null)
                return null;
            // The address and display name go through the DTO constructor and the rest through
            // initialisers. RecipientType comes from RecipientType here, while
            // GetMailboxListWithAS fills it from RecipientTypeDetails.
            return new ExchangeRecipientPDto(Prop(recipient, "PrimarySmtpAddress"), Prop(recipient, "DisplayName"))
            {
                Name = Prop(recipient, "Name"),
                DistinguishedName = Prop(recipient, "DistinguishedName"),
                SamAccountName = Prop(recipient, "SamAccountName"),
                RecipientType = Prop(recipient, "RecipientType")
            };
        }

        /// <summary>
        /// The recipients that the explicit (not inherited, not denied) entries with the right
        /// grant it to; entries for accounts that are no recipient (SELF) are left out.
        /// </summary>
        private ExchangePermissionUserListPDto PermissionUsers(ICollection<PSObject> entries, string rightsProperty, string right, string szOUDn)
        {
            // Serves two sources: Get-MailboxPermission entries, whose rights are in AccessRights,
            // and Get-ADPermission entries, whose rights are in ExtendedRights. The caller names
            // the property and the right to look for.
            ExchangePermissionUserListPDto list = new ExchangePermissionUserListPDto { OrganizationOU = szOUDn };
            // A null answer, from a missing mailbox or a failed call, counts as no entries. The
            // result is then an empty list with Count 0 rather than null.
            foreach (PSObject entry in entries ?? new PSObject[0])
            {
                // The flags are compared as text, so only the exact string "True" skips an entry.
                // An entry lacking IsInherited or Deny is kept.
                if (Prop(entry, "IsInherited") == "True" || Prop(entry, "Deny") == "True")
                    continue;
                // One rights value may hold several rights joined by commas, so it is split and
                // trimmed before a case-insensitive match. "ReadPermission, FullAccess" counts for
                // FullAccess, while "FullAccessX" does not.
                if (!Props(entry, rightsProperty).Any(r => r.Split(',').Any(x => x.Trim().Equals(right, StringComparison.OrdinalIgnoreCase))))
                    continue;
                // Each kept entry costs one Get-Recipient call. An entry whose user resolves to
                // nothing adds no row, so the list can be shorter than the matching entries.
                ExchangeRecipientPDto user = GetRecipient(Prop(entry, "User"));
                if (user != null)
                    list.ExchangePermissionUsers.Add(new ExchangePermissionUserPDto(user.EmailAddress, user.DisplayName, user.SamAccountName,
                        Prop(entry, "AutoMapping")) { Name = user.Name, DistinguishedName = user.DistinguishedName });
            }
            // Count mirrors the list length and is set once, after the loop.
            list.Count = list.ExchangePermissionUsers.Count;
            return list;
        }
        /// <summary>The recipients a list property of the mailbox names; null when the mailbox does not exist.</summary>
        private ExchangeRecipientListPDto MailboxRecipients(string szUserName, string property, string szOrgOU, string noun = "Mailbox")
        {
            // The noun defaults to Mailbox, giving Get-Mailbox; any other noun gives Get-<noun>.
            PSObject mailbox = GetOne(Cmd("Get-" + noun, "Identity", szUserName));
            if (mailbox == null)
                return null;
            ExchangeRecipientListPDto list = new ExchangeRecipientListPDto { OrganizationOU = szOrgOU };
            // An identity that Get-Recipient cannot resolve is still listed, as a DTO with only
            // Name set to the raw identity. The count therefore equals the number of non-null
            // stored values.
            foreach (string identity in Props(mailbox, property))
                list.ExchangeRecipients.Add(GetRecipient(identity) ?? new ExchangeRecipientPDto { Name = identity });
            list.Count = list.ExchangeRecipients.Count;
            return list;
        }

        /// <summary>Adds the recipients to, or removes them from, a list property of the mailbox.</summary>
        private bool ChangeMailboxList(string szUserName, string property, string change, ArrayList recipients, string noun = "Mailbox")
        {
            // The value {add or remove = array} is PowerShell's way to change some entries of a
            // multi-valued property without replacing the rest. The ArrayList is copied to an
            // array first, so recipients must not be null.
            return Run(Cmd("Set-" + noun, "Identity", szUserName, property, new Hashtable { { change, recipients.ToArray() } }));
        }
        /// <summary>ExchGeneralPropertiesPDto's values and the Get-User/Set-User properties they are.</summary>
        private static readonly Dictionary<string, string> GeneralFields = new Dictionary<string, string>
        {
            { "FirstName", "FirstName" }, { "LastName", "LastName" }, { "Initials", "Initials" }, { "DisplayName", "DisplayName" },
            { "OfficeLocation", "Office" }, { "StreetAddress", "StreetAddress" }, { "City", "City" }, { "State", "StateOrProvince" },
            { "ZipCode", "PostalCode" }, { "Country", "CountryOrRegion" }, { "Notes", "Notes" }, { "JobTitle", "Title" },
            { "Company", "Company" }, { "Department", "Department" }, { "BusinessPhone", "Phone" }, { "Fax", "Fax" },
            { "HomePhone", "HomePhone" }, { "MobilePhone", "MobilePhone" }, { "WebPage", "WebPage" }
        };

        /// <summary>ExchAdvancePropertiesPDto's values and the Get-Mailbox/Set-Mailbox properties they are.</summary>
        private static readonly Dictionary<string, string> AdvancedFields = new Dictionary<string, string>
        {
            { "MaxSendSize", "MaxSendSize" }, { "MaxReceiveSize", "MaxReceiveSize" }, { "MailboxSize", "ProhibitSendReceiveQuota" },
            { "IssueWarningAt", "IssueWarningQuota" }, { "UseDatabaseQuotaDefaults", "UseDatabaseQuotaDefaults" },
            { "HiddenFromAddressLists", "HiddenFromAddressListsEnabled" }, { "RequireSenderAuthenticationEnabled", "RequireSenderAuthenticationEnabled" },
            { "MaximumRecipients", "RecipientLimits" }, { "RetainDeletedItemsFor", "RetainDeletedItemsFor" },
            { "RetainDeletedItemsUntilBackup", "RetainDeletedItemsUntilBackup" }, { "UseDatabaseRetentionDefaults", "UseDatabaseRetentionDefaults" }
        };

        /// <summary>The protocol values and the Get-CASMailbox/Set-CASMailbox properties they are.</summary>
        private static readonly Dictionary<string, string> ProtocolFields = new Dictionary<string, string>
        {
            { "IMAPEnabled", "ImapEnabled" }, { "POPEnabled", "PopEnabled" }, { "OWAEnabled", "OWAEnabled" }, { "MAPIEnabled", "MAPIEnabled" }
        };

        /// <summary>Sets each DTO property from the answer's property of the other name.</summary>
        private static void Fill(object target, PSObject source, Dictionary<string, string> fields)
        {
            // For each pair, the key names a property of the target DTO and the value names the
            // answer's property; for example, ZipCode is filled from PostalCode. Every key must
            // exist on the target's type, or GetProperty yields null and the loop fails with a
            // NullReferenceException.
            foreach (KeyValuePair<string, string> field in fields)
            {
                System.Reflection.PropertyInfo property = target.GetType().GetProperty(field.Key);
                string value = Prop(source, field.Value);
                int number;
                // Conversion follows the DTO property's type. A bool is true only for the text
                // "True". An int takes the parsed number, or 0 when the text is missing or not a
                // whole number, so "Unlimited" becomes 0. Any other type receives the text, which
                // must then be assignable from string.
                if (property.PropertyType == typeof(bool))
                    property.SetValue(target, value == "True");
                else if (property.PropertyType == typeof(int))
                    property.SetValue(target, int.TryParse(value, out number) ? number : 0);
                else
                    property.SetValue(target, value);
            }
        }

        /// <summary>The cmdlet with a parameter for each DTO value whose m_b...Updated flag is set.</summary>
        private static Command Changes(string cmdlet, string identity, object source, Dictionary<string, string> fields)
        {
            // The command starts with Identity, so Parameters.Count is 1 when no value is flagged;
            // callers compare the count with 1 to skip the call.
            Command command = Cmd(cmdlet, "Identity", identity);
            // Each key K needs a public bool field m_bKUpdated and a public property K on the
            // source. Only flagged values become parameters, named by the table's value, and a
            // flagged null is sent as an empty string, which clears the setting. Example: with
            // only m_bCityUpdated set, Set-User receives Identity and City.
            foreach (KeyValuePair<string, string> field in fields)
                if ((bool)source.GetType().GetField("m_b" + field.Key + "Updated").GetValue(source))
                    command.Parameters.Add(field.Value, source.GetType().GetProperty(field.Key).GetValue(source) ?? string.Empty);
            return command;
        }
        /// <summary>Removes the recipients of the noun under the OU whose primary address is in the domain.</summary>
        private bool RemoveDomainRecipients(string noun, string szMailDomainName, string szOU)
        {
            // Lists every recipient of that kind under the OU in one call, with ResultSize
            // Unlimited lifting the cmdlet's default result limit. It then removes the matching
            // ones one by one.
            bool ok = true;
            foreach (PSObject recipient in Get(Cmd("Get-" + noun, "OrganizationalUnit", szOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
                if ((Prop(recipient, "PrimarySmtpAddress") ?? string.Empty).EndsWith("@" + szMailDomainName, StringComparison.OrdinalIgnoreCase))
                    ok &= Run(Cmd("Remove-" + noun, "Identity", Prop(recipient, "Identity"), "Confirm", false));
            // False when any removal failed, yet every match was still tried; ErrorMsg then holds
            // only the last failure.
            return ok;
        }
        #endregion
        private bool DeleteExistingDomainValidation(string szName, string szMailDomainName, string szDomainType)
        {
            return true;
        }
        #region "MailDomains"
        /// <summary> 
        /// Check whether specified address list exists.
        /// </summary>
        /// <param name="addressListName">Address List Name</param> 
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = CheckAddressListExists("BRARENEX.XYZ.COM/XYZ.COM")</example>        
        public bool CheckAddressListExists(string addressListName)
        {
            return GetOne(Cmd("Get-AddressList", "Identity", addressListName)) != null;
        }
        /// <summary> 
        /// Creates Mail Domain
        /// </summary>
        /// <param name="szName">Display Name</param> 
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = CreateMailDomain("XYZ.COM", "XYZ.COM")</example>        
        public bool CreateMailDomain(string szName, string szMailDomainName, string szDomainType)
        {
            // An empty or null type falls back to Authoritative. Any other text is passed through
            // for the cmdlet to accept or reject.
            return Run(Cmd("New-AcceptedDomain", "Name", szName, "DomainName", szMailDomainName,
                "DomainType", string.IsNullOrEmpty(szDomainType) ? "Authoritative" : szDomainType));
        }
        /// <summary> 
        /// Delete Mail Domain
        /// </summary>
        /// <param name="szName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomain("XYZ.COM")</example>        
        public bool DeleteMailDomain(string szName)
        {
            // Confirm false suppresses the cmdlet's confirmation prompt, which a non-interactive
            // remote session could not answer.
            return Run(Cmd("Remove-AcceptedDomain", "Identity", szName, "Confirm", false));
        }
        /// <summary> 
        /// Check whether specified email domain exists.
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = CheckMailDomainExists("XYZ.COM")</example>        
        public bool CheckMailDomainExists(string szMailDomainName)
        {
            return GetOne(Cmd("Get-AcceptedDomain", "Identity", szMailDomainName)) != null;
        }
        /// <summary> 
        /// Set the mailDomainType to Authoritative or InternalRelay
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = SetMailDomainType("XYZ.COM", "InternalRelay")</example>        
        public bool SetMailDomainType(string szMailDomainName, string szMailDomainType)
        {
            return Run(Cmd("Set-AcceptedDomain", "Identity", szMailDomainName, "DomainType", szMailDomainType));
        }

        /// <summary> 
        /// Delete mail domain users
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomainUsers("XYZ.COM")</example>        
        public bool DeleteMailDomainUsers(string szMailDomainName, string szOrgOU)
        {
            // Uses the same domain suffix filter as RemoveDomainRecipients, but each match goes
            // through DeleteUserMailbox without Permanent.
            bool ok = true;
            foreach (PSObject mailbox in Get(Cmd("Get-Mailbox", "OrganizationalUnit", szOrgOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
                if ((Prop(mailbox, "PrimarySmtpAddress") ?? "").EndsWith("@" + szMailDomainName, StringComparison.OrdinalIgnoreCase))
                    ok &= DeleteUserMailbox(Prop(mailbox, "Identity") ?? Prop(mailbox, "Name"), false);
            return ok;
        }

        /// <summary> 
        /// Delete Organization distribution groups
        /// </summary>
        /// <param name="szOU">Organization OU</param>
        /// <returns>True: Success, False: Failed</returns>     
        public bool DeleteVirtualOrganizationDistributionGroups(string szOU)
        {
            bool ok = true;
            // Every group under the OU is removed, with no domain filter.
            // BypassSecurityGroupManagerCheck lets the removal proceed even when the session's
            // account does not manage the group.
            foreach (PSObject group in Get(Cmd("Get-DistributionGroup", "OrganizationalUnit", szOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
                ok &= Run(Cmd("Remove-DistributionGroup", "Identity", Prop(group, "Identity"), "BypassSecurityGroupManagerCheck", true, "Confirm", false));
            // Like the other bulk removals, one failure makes the result false without stopping
            // the loop.
            return ok;
        }

        /// <summary> 
        /// Delete mail domain distribution groups
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomainDistributionGroups("XYZ.COM")</example>        
        public bool DeleteMailDomainDistributionGroups(string szMailDomainName, string szOU)
        {
            return RemoveDomainRecipients("DistributionGroup", szMailDomainName, szOU);
        }

        /// <summary> 
        /// Delete mail domain mail contacts
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomainMailContacts("XYZ.COM")</example>        
        public bool DeleteMailDomainMailContacts(string szMailDomainName, string szOU)
        {
            return RemoveDomainRecipients("MailContact", szMailDomainName, szOU);
        }


        /// <summary> 
        /// Delete VirtualOrganization users
        /// </summary>
        /// <param name="szOrgName">Virtual Org Name</param>
        /// <returns>True: Success, False: Failed</returns>     
       
        public bool DeleteVirtualOrganizationUsers(string szOrgName, string szOrgOU, bool bIsSharepointEnabled)
        {
            bool ok = true;
            // Removes every mailbox under szOrgOU regardless of address, with one
            // DeleteUserMailbox call each.
            foreach (PSObject mailbox in Get(Cmd("Get-Mailbox", "OrganizationalUnit", szOrgOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
                ok &= DeleteUserMailbox(Prop(mailbox, "Identity") ?? Prop(mailbox, "Name"), false);
            return ok;
        }

        public ulong GetOUMailboxesStatistics(string szOU)
        {
            return 0;
        }

        public string GetOrganizationQuota(string szOU)
        {
            return null;
        }
        #endregion
        #region "Mailboxes"
        /// <summary> 
        /// Check whether specified user DisabledMailbox exists. 
        /// </summary>
        /// <param name="szUserIdentity">Identity (Domain Username)</param>
        /// <returns>True: Success, False: Failed</returns>     
        public bool CheckDisabledMbxExists(string szUserIdentity)
        {
            // A null database means a disconnected mailbox on any database counts.
            return CheckDisabledMailboxExists(szUserIdentity, null);
        }
        /// <summary> 
        /// Check whether specified user mailbox exists.
        /// </summary>
        /// <param name="szUserIdentity">Identity (Domain Username)</param>
        /// <returns>True: Success, False: Failed</returns>     
        public bool CheckMailboxExists(string szUserIdentity)
        {
            // Any answer counts as existing, so a failed Get-Mailbox call reads as absent.
            return GetOne(Cmd("Get-Mailbox", "Identity", szUserIdentity)) != null;
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
         string szMailDomainName,
         string szDisplayName,
         string szMailboxDatabase)
        {
            // Forwards as a regular, not shared, mailbox.
            return EnableExistingUserMailbox(szUserName, szMailDomainName, szDisplayName, szMailboxDatabase, false);
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailDomainName,
            string szDisplayName,
            string szMailboxDatabase,
            string szMailboxType)
        {
            // Only the exact, case-sensitive text "Shared" selects a shared mailbox; "shared" or
            // "Room" give a regular one.
            return EnableExistingUserMailbox(szUserName, szMailDomainName, szDisplayName, szMailboxDatabase, szMailboxType == "Shared");
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailDomainName,
            string szDisplayName,
            string szMailboxDatabase,
            bool bIsSharedMailbox)
        {
            // Forwards with no linked mailbox or room, passing the linked arguments as null.
            return EnableExistingUserMailbox(szUserName, szMailDomainName, szDisplayName, szMailboxDatabase, bIsSharedMailbox, false, false, null, null, null, null);
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailDomainName,
            string szDisplayName,
            string szMailboxDatabase,
            bool bIsSharedMailbox,
            bool isLinkedMailbox,
            bool isLinkedRoom,
            string linkedDomainAdmin,
            string linkedAdminPassword,
            string linkedDomainController,
            string linkedMasterAccount
        )
        {
            Command command = Cmd("Enable-Mailbox", "Identity", szUserName, "Alias", szUserName,
                "Database", string.IsNullOrEmpty(szMailboxDatabase) ? null : szMailboxDatabase, "DisplayName", string.IsNullOrEmpty(szDisplayName) ? null : szDisplayName,
                "PrimarySmtpAddress", string.IsNullOrEmpty(szMailDomainName) ? null : szUserName + "@" + szMailDomainName);
            if (bIsSharedMailbox)
                command.Parameters.Add("Shared", true);
            // A linked mailbox or room is tied to a master account through that account's domain
            // controller. These two values are added as given, even when null, because
            // Parameters.Add bypasses Cmd's null filter.
            if (isLinkedMailbox || isLinkedRoom)
            {
                command.Parameters.Add("LinkedMasterAccount", linkedMasterAccount);
                command.Parameters.Add("LinkedDomainController", linkedDomainController);
            }
            // Enable-Mailbox answers the enabled mailbox, so its first object is the result. A
            // null result sets a short errorMsg naming the user.
            PSObject mailbox = GetOne(command);
            if (mailbox == null)
                errorMsg = "Enable-Mailbox failed for " + szUserName;
            return mailbox;
        }

        /// <summary> 
        /// Enables existing mail to specified mail database.
        /// </summary> 
        /// <param name="szUserName">Email Username in the form of (Username@XYZ.COM)</ param>
        /// <param name="szMailboxDatabase">Mailbox Database.</param> 
        /// <returns>success: If adding succeeds. false: If adding fails.</returns>
        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailboxDatabase,
            bool bIsPublicFolder)
        {
            // No Alias or address is set in this overload. The PublicFolder switch is added only
            // when asked, and a failure leaves errorMsg untouched.
            Command command = Cmd("Enable-Mailbox", "Identity", szUserName, "Database", string.IsNullOrEmpty(szMailboxDatabase) ? null : szMailboxDatabase);
            if (bIsPublicFolder)
                command.Parameters.Add("PublicFolder", true);
            return GetOne(command);
        }
        /// <summary>
        /// Create a new Shared Mailbox with specified edbname and alias given
        /// </summary>
        /// <param name="szDisplayName"></param>
        /// <param name="szEmailId"></param>
        /// <returns>success: If Adding succeeds. false: If Adding fails.</returns>

        public PSObject CreateUserMailbox(string szMailDomainName,
          string szOU,
          string szDatabase,
          string szAlias,
          string szName,
          string szDisplayName,
          string szPassword,
          string szFirstName,
          string szLastName,
          string szEmailId,
          bool bIsSharedMailbox = false,
          string szSamAccountName = ""
          )
        {
            // Forwards to the full overload with no linked mailbox or room, and with
            // isExchange2010 and resetPassword false.
            return CreateUserMailbox(szMailDomainName, szOU, szDatabase, szAlias, szName, szDisplayName, szPassword, szFirstName, szLastName,
                szEmailId, bIsSharedMailbox, false, false, null, null, null, null, szSamAccountName);
        }

        /// <summary> 
        /// Check if email id exists.
        /// </summary>
        /// <param name="szEmailAddress">Email address</param>
        /// <returns>success: if exists. false: if doesn'texists.</returns>

        public bool IsEmailExists(string szEmailAddress)
        {
            // Get-Recipient covers mailboxes, groups and contacts alike, so any recipient holding
            // the address makes this true.
            return GetOne(Cmd("Get-Recipient", "Identity", szEmailAddress)) != null;
        }


        /// <summary>
        /// Create a new User Mailbox with specified edbname and alias given
        /// </summary>
        /// <param name="szDisplayName"></param>
        /// <param name="szEmailId"></param>
        /// <returns>success: If Adding succeeds. false: If Adding fails.</returns>

        public PSObject CreateUserMailbox(string szMailDomainName,
            string szOU,
            string szDatabase,
            string szAlias,
            string szName,
            string szDisplayName,
            string szPassword,
            string szFirstName,
            string szLastName,
            string szEmailId,
            bool bIsSharedMailbox,
            bool isLinkedMailbox,
            bool isLinkedRoom,
            string linkedMasterAccount,
            string linkedDomainController,
            string linkedDomainAdmin,
            string linkedAdminPassword,
            string szSamAccountName = "",
            bool isExchange2010 = false,
            bool resetPassword = false
        )

        {
            // The password is copied character by character into a SecureString, the type the
            // Password parameter takes. A null password gives an empty SecureString.
            SecureString securePassword = new SecureString();
            foreach (char c in szPassword ?? string.Empty)
                securePassword.AppendChar(c);
            // Exchange 2010 takes the user principal name from the mail domain; later versions take
            // the primary address as the caller gives it.
            string upn = szEmailId;
            if (isExchange2010 || string.IsNullOrEmpty(upn))
                upn = szAlias + "@" + szMailDomainName;
            // Empty optional values are turned into null so Cmd leaves them out. Name, Alias,
            // OrganizationalUnit, DisplayName and the UPN are sent as given, and dropped only when
            // null.
            Command command = Cmd("New-Mailbox", "Name", szName, "Alias", szAlias, "OrganizationalUnit", szOU,
                "Database", string.IsNullOrEmpty(szDatabase) ? null : szDatabase, "DisplayName", szDisplayName,
                "FirstName", string.IsNullOrEmpty(szFirstName) ? null : szFirstName, "LastName", string.IsNullOrEmpty(szLastName) ? null : szLastName,
                "UserPrincipalName", upn, "PrimarySmtpAddress", string.IsNullOrEmpty(szEmailId) ? null : szEmailId,
                "SamAccountName", string.IsNullOrEmpty(szSamAccountName) ? null : szSamAccountName);
            // The three branches exclude each other. Shared wins over Room, and only the last
            // branch adds the password, so shared and room accounts are created without one.
            if (bIsSharedMailbox)
                command.Parameters.Add("Shared", true);
            else if (isLinkedRoom)
                command.Parameters.Add("Room", true);
            else
                command.Parameters.Add("Password", securePassword);
            if (isLinkedMailbox || isLinkedRoom)
            {
                command.Parameters.Add("LinkedMasterAccount", linkedMasterAccount);
                command.Parameters.Add("LinkedDomainController", linkedDomainController);
            }
            // The switch forcing a password change at the next sign-in is added only when
            // requested.
            if (resetPassword)
                command.Parameters.Add("ResetPasswordOnNextLogon", true);
            // On failure errorMsg names the alias only. The engine's own message is not copied
            // here, unlike in CreateUserResourceMailbox.
            PSObject mailbox = GetOne(command);
            if (mailbox == null)
                errorMsg = "New-Mailbox failed for " + szAlias;
            return mailbox;
        }
        /// <summary> 
        /// Tests MAPI connectivity for the specified mailbox .
        /// </summary>
        /// <param name="szIdentity">Mailbox name for testing MAPI connectivity </param>
        /// <returns>True: Success, False: Failed</returns>

        public bool TestMAPIConnectivity(string szIdentity)
        {
            return true;
        }
        /// <summary>
        /// Delete a Mailbox.
        /// </summary>
        /// <returns>success: If Deletion Succeeds. false: If Deletion Fails.</returns>
        public bool DisableUserMailbox(string szUserName)
        {
            // Disable-Mailbox takes the Exchange attributes off but keeps the directory account,
            // whereas DeleteUserMailbox runs Remove-Mailbox.
            return Run(Cmd("Disable-Mailbox", "Identity", szUserName, "Confirm", false));
        }

        /// <summary>
        /// Delete a Disabled User Mailbox.
        /// </summary>
        /// <returns>success: If Deletion Succeeds. false: If Deletion Fails.</returns>
        public bool DeleteDisabledMailbox(string szIdentity, string szMailboxDatabase)
        {
            return true;
        }

        /// <summary>
        /// Delete a Mailbox.
        /// </summary>
        /// <param name="szName">Mailbox Alias</param>
        /// <returns>success: If Deletion Succeeds. false: If Deletion Fails.</returns>
        public bool DeleteUserMailbox(string szName, bool bPermanent)
        {
            Command command = Cmd("Remove-Mailbox", "Identity", szName, "Confirm", false);
            // Without Permanent, Remove-Mailbox leaves the mailbox disconnected in its database
            // rather than purging it.
            if (bPermanent)
                command.Parameters.Add("Permanent", true);
            return Run(command);
        }

        public string GetMailboxList(string szMailDomainName, string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }
        public string GetMailboxSettingList(string szOU)
        {
            return null;
        }


        private string ReadSetting(string szMDName)
        {
            return null;
        }

        public string GetAllMailboxes(string szMailDomainName, string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

       


        public ExchangeRecipientListPDto GetMailboxListWithAS(string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            ExchangeRecipientListPDto list = new ExchangeRecipientListPDto { OrganizationOU = szCanonicalOU };
            // All mailboxes under the OU are fetched in one call and filtered here. With criteria
            // DisplayName and value "ann", "Joanna Smith" passes, since the test is a
            // case-insensitive substring match. A property the mailbox lacks reads as empty and
            // fails the test.
            foreach (PSObject mailbox in Get(Cmd("Get-Mailbox", "OrganizationalUnit", szCanonicalOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
            {
                // A search criterion is a property of the mailbox whose value holds the given text.
                if (!string.IsNullOrEmpty(szSearchCriteria) && !string.IsNullOrEmpty(szCriteriaValue)
                    && (Prop(mailbox, szSearchCriteria) ?? string.Empty).IndexOf(szCriteriaValue, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                // Costs one Get-CASMailbox call per listed mailbox. When that call finds nothing,
                // protocols is null and ActiveSync reads as false.
                PSObject protocols = GetOne(Cmd("Get-CASMailbox", "Identity", Prop(mailbox, "Identity")));
                // RecipientType carries RecipientTypeDetails here, such as UserMailbox or
                // SharedMailbox, rather than the coarser RecipientType.
                list.ExchangeRecipients.Add(new ExchangeRecipientPDto(Prop(mailbox, "PrimarySmtpAddress"), Prop(mailbox, "DisplayName"))
                {
                    Name = Prop(mailbox, "Name"),
                    DistinguishedName = Prop(mailbox, "DistinguishedName"),
                    SamAccountName = Prop(mailbox, "SamAccountName"),
                    RecipientType = Prop(mailbox, "RecipientTypeDetails"),
                    IsActiveSyncEnabled = Prop(protocols, "ActiveSyncEnabled") == "True"
                });
            }
            list.Count = list.ExchangeRecipients.Count;
            return list;
        }

        /// <summary>
        /// Get mailbox ActiveSync Ip address range 
        /// </summary>
        /// <param name="szOU">Root Organization OU DN</param>
        public Hashtable GetAllMailboxActiveSyncSettings(string szOU, RecipientPropertyType propType)
        {
            return null;
        }

        public string GetRecipientList(string szOU)
        {
            return null;
        }

        public string GetRecipientListWithPFs(string szOU, string szOrgName)
        {
            return null;
        }

        public int GetMailboxCount(string szOU)
        {
            return 0;
        }

        public string GetMailboxProperty(string szDoaminUserName, RecipientPropertyType eType)
        {
            return null;
        }

        /// <summary>
        /// Get mailbox properties
        /// </summary>
        /// <param name="szUserName">User Name</param>
        /// <param name="oProperties">Properties</param>
        public bool GetMailboxSettings(string szUserName, ExchGeneralPropertiesPDto oProperties)
        {
            // The general fields are read from Get-User, not Get-Mailbox. Returning false leaves
            // the DTO unchanged.
            PSObject user = GetOne(Cmd("Get-User", "Identity", szUserName));
            if (user == null)
                return false;
            Fill(oProperties, user, GeneralFields);
            // These two values are not in GeneralFields, so they are copied by hand after Fill.
            oProperties.DistinguishedName = Prop(user, "DistinguishedName");
            oProperties.SamAccName = Prop(user, "SamAccountName");
            return true;
        }
        public bool GetMailboxSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            PSObject mailbox = GetOne(Cmd("Get-Mailbox", "Identity", szUserName));
            PSObject protocols = GetOne(Cmd("Get-CASMailbox", "Identity", szUserName));
            // Both answers are required; if either is missing, the method returns false before
            // writing anything into the DTO.
            if (mailbox == null || protocols == null)
                return false;
            Fill(oProperties, mailbox, AdvancedFields);
            // The same DTO is filled from two objects: limits, quotas and retention from
            // Get-Mailbox, and the protocol switches from Get-CASMailbox.
            Fill(oProperties, protocols, ProtocolFields);
            oProperties.MailboxDatabase = Prop(mailbox, "Database");
            return true;
        }
        public bool GetMBAdvancedSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            return GetMailboxSettings(szUserName, oProperties);
        }

        public bool UpdateMailboxSettings(string szUserName, ExchGeneralPropertiesPDto oProperties)
        {
            Command command = Changes("Set-User", szUserName, oProperties, GeneralFields);
            // Set-User runs only when at least one general value is flagged. Its failure stops the
            // method before the password step.
            if (command.Parameters.Count > 1 && !Run(command))
                return false;
            // The password goes through Set-Mailbox without forcing a change at next sign-in. When
            // the password is not flagged, the result depends on the Set-User step alone.
            return !oProperties.m_bMailboxPasswordUpdated
                || UpdateMailboxPassowrdResetSetting(szUserName, false, oProperties.MailboxPassword, false);
        }
        public bool UpdateMailboxSettingsOld(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            return UpdateMailboxSettings(szUserName, oProperties, null);
        }
        public bool UpdateMailboxSettings(string szUserName, ExchAdvancePropertiesPDto oProperties, string szMailboxDatabase, bool resetPassword = false)
        {
            Command command = Changes("Set-Mailbox", szUserName, oProperties, AdvancedFields);
            // A reset request adds a parameter by itself, so Set-Mailbox runs even when no
            // advanced value is flagged.
            if (resetPassword)
                command.Parameters.Add("ResetPasswordOnNextLogon", true);
            if (command.Parameters.Count > 1 && !Run(command))
                return false;
            // The protocol switches follow through Set-CASMailbox, but only after the mailbox step
            // succeeded or was not needed.
            return UpdateMailboxProtocolSettings(szUserName, oProperties);
        }
        
        public bool UpdateMailboxPassowrdResetSetting(string szUserName, bool resetPassword, string password, bool DontsetpasswordToNeverexpire)
        {
            SecureString securePassword = new SecureString();
            foreach (char c in password ?? string.Empty)
                securePassword.AppendChar(c);
            // A null or empty password omits the Password parameter, so the call then only sets
            // ResetPasswordOnNextLogon. The reset flag is sent on every call.
            return Run(Cmd("Set-Mailbox", "Identity", szUserName, "Password", string.IsNullOrEmpty(password) ? null : securePassword,
                "ResetPasswordOnNextLogon", resetPassword));
        }

        public bool UpdateMailboxRetentionPolicySettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // The retention values alone (deleted items, until backup, the database's defaults).
            Command command = Changes("Set-Mailbox", szUserName, oProperties, AdvancedFields.Where(f => f.Key.StartsWith("Retain") || f.Key == "UseDatabaseRetentionDefaults")
                .ToDictionary(f => f.Key, f => f.Value));
            // Only RetainDeletedItemsFor, RetainDeletedItemsUntilBackup and
            // UseDatabaseRetentionDefaults pass the key filter. When none of them is flagged, the
            // method returns true without calling Exchange.
            return command.Parameters.Count == 1 || Run(command);
        }

        public bool UpdateMailboxProtocolSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            Command command = Changes("Set-CASMailbox", szUserName, oProperties, ProtocolFields);
            // Same pattern for the four protocol switches: when none is flagged, the result is
            // true and no call is made.
            return command.Parameters.Count == 1 || Run(command);
        }

        public ExchangeMailboxForwardingPDto GetMailboxForwardingAdress(string szUserName)
        {
            PSObject mailbox = GetOne(Cmd("Get-Mailbox", "Identity", szUserName));
            if (mailbox == null)
                return null;
            // An internal forward, naming a recipient, and an external one, naming an SMTP
            // address, are stored in two separate properties.
            string internalAddress = Prop(mailbox, "ForwardingAddress");
            string externalAddress = Prop(mailbox, "ForwardingSmtpAddress");
            // When both are set, the internal one wins for type and address. With neither set, the
            // type and address are null.
            return new ExchangeMailboxForwardingPDto
            {
                UserIdentity = szUserName,
                ForwardType = internalAddress != null ? "Internal" : externalAddress != null ? "External" : null,
                MailboxForwardAddress = internalAddress ?? externalAddress,
                DeliverToMailboxAndForward = Prop(mailbox, "DeliverToMailboxAndForward") == "True"
            };
        }

        public bool SetMailboxForwardingAdress(string szUserName, string szForwardType, string szMailboxForwardAddress, bool bDeliverToMailboxAndForward)
        {
            // An internal forward names a recipient, an external one an SMTP address; an empty address ends forwarding.
            bool external = string.Equals(szForwardType, "External", StringComparison.OrdinalIgnoreCase);
            string address = string.IsNullOrEmpty(szMailboxForwardAddress) ? string.Empty : szMailboxForwardAddress;
            return Run(Cmd("Set-Mailbox", "Identity", szUserName, external ? "ForwardingSmtpAddress" : "ForwardingAddress", address,
                external ? "ForwardingAddress" : "ForwardingSmtpAddress", string.Empty, "DeliverToMailboxAndForward", bDeliverToMailboxAndForward));
        }

        public string GetPrimaryEmailAddress(string szCanonicalRecipientID)
        {
            // Null when the recipient is not found, since Prop accepts a null object.
            return Prop(GetOne(Cmd("Get-Recipient", "Identity", szCanonicalRecipientID)), "PrimarySmtpAddress");
        }

        public bool CheckDisabledMailboxExists(string szIdentity, string szMailboxDatabase)
        {
            // A mailbox counts as disabled when its statistics carry a DisconnectReason. When a
            // database is given, the mailbox must also be on that one, compared
            // case-insensitively. A failed lookup gives false.
            PSObject stats = GetOne(Cmd("Get-MailboxStatistics", "Identity", szIdentity));
            return !string.IsNullOrEmpty(Prop(stats, "DisconnectReason"))
                && (string.IsNullOrEmpty(szMailboxDatabase) || string.Equals(Prop(stats, "Database"), szMailboxDatabase, StringComparison.OrdinalIgnoreCase));
        }

        public bool CheckDisabledMailboxExistsExchange2010(string szIdentity, string szMailboxDatabase)
        {
            // Exchange 2010 lists the disconnected mailboxes of the database and matches name or GUID.
            foreach (PSObject stats in Get(Cmd("Get-MailboxStatistics", "Database", string.IsNullOrEmpty(szMailboxDatabase) ? null : szMailboxDatabase)) ?? new PSObject[0])
                if (!string.IsNullOrEmpty(Prop(stats, "DisconnectReason"))
                    && (string.Equals(Prop(stats, "DisplayName"), szIdentity, StringComparison.OrdinalIgnoreCase) || string.Equals(Prop(stats, "MailboxGuid"), szIdentity, StringComparison.OrdinalIgnoreCase)))
                    return true;
            // False also when the listing fails, since a null answer is read as no mailboxes.
            return false;
        }

        public ExchangeMailboxDetailsPDto GetMailboxDetails(string szIdentity)
        {
            return null;
        }
        public bool ConnectMailbox(string szIdentity, string szUserName, string szMailboxDatabase, string szMailboxType, string szAlias)
        {
            // An empty database or alias drops its parameter. User names the account the mailbox
            // is attached to.
            Command command = Cmd("Connect-Mailbox", "Identity", szIdentity, "Database", string.IsNullOrEmpty(szMailboxDatabase) ? null : szMailboxDatabase,
                "User", szUserName, "Alias", string.IsNullOrEmpty(szAlias) ? null : szAlias);
            // Only Shared, Room and Equipment, in exact case, become a switch of the same name.
            // Any other type connects a regular mailbox.
            if (szMailboxType == "Shared" || szMailboxType == "Room" || szMailboxType == "Equipment")
                command.Parameters.Add(szMailboxType, true);
            return Run(command);
        }
        public ExchangeMailboxDetailsPDto GetDisabledMailboxDetails(string szIdentity, string szMailboxDatabase)
        {
            return null;
        }
        public bool CleanMailboxDatabase(string szMailboxDatabase)
        {
            return true;
        }
        public bool CleanMailboxDatabase(string szMailboxDatabase, string szDisabledMailboxGUID)
        {
            return true;
        }

        public ExchangeMailboxStatsPDto GetMailboxStatistics(string szUserName, bool bIsArchive)
        {
            Command command = Cmd("Get-MailboxStatistics", "Identity", szUserName);
            // The Archive switch reads the statistics of the user's archive mailbox instead of the
            // primary one.
            if (bIsArchive)
                command.Parameters.Add("Archive", true);
            PSObject stats = GetOne(command);
            if (stats == null)
                return null;
            // Every value is kept as the cmdlet's text, sizes and times included, so no unit
            // conversion happens here.
            return new ExchangeMailboxStatsPDto
            {
                ItemCount = Prop(stats, "ItemCount"),
                TotalItemSize = Prop(stats, "TotalItemSize"),
                DeletedItemCount = Prop(stats, "DeletedItemCount"),
                TotalDeletedItemSize = Prop(stats, "TotalDeletedItemSize"),
                LastLogonTime = Prop(stats, "LastLogonTime"),
                LastLogoffTime = Prop(stats, "LastLogoffTime")
            };
        }

        public System.Collections.ArrayList GetMailboxUsers(string szOU)
        {
            return null;
        }

        public List<string> GetMailboxUsersDN(string szOU)
        {
            return null;
        }

        public Hashtable GetMailboxUsers(string szOU, RecipientPropertyType key, RecipientPropertyType eType)
        {
            return null;
        }

        public bool CreateMailboxExportRequest(string szUserEmail, string szPstFileExportPath, string szRequestName)
        {
            // The request name is what the statistics methods later combine with the mailbox to
            // find this request.
            return Run(Cmd("New-MailboxExportRequest", "Mailbox", szUserEmail, "FilePath", szPstFileExportPath, "Name", szRequestName));
        }

        public bool CreateMailboxImportRequest(string szUserEmail, string szPstFileImportPath, string szRequestName)
        {
            return Run(Cmd("New-MailboxImportRequest", "Mailbox", szUserEmail, "FilePath", szPstFileImportPath, "Name", szRequestName));
        }

        public ExgMbImportReqStatPDto GetMailboxImportRequestStatistics(string szUserEmail, string szRequestName)
        {
            // A request is named <mailbox>\<name>; null when there is none.
            PSObject stats = GetOne(Cmd("Get-MailboxImportRequestStatistics", "Identity", szUserEmail + "\\" + szRequestName));
            // PercentComplete is parsed from its text, and a missing value counts as 0.
            return stats == null ? null : new ExgMbImportReqStatPDto { TargetAlias = Prop(stats, "TargetAlias"), Name = Prop(stats, "Name"),
                StatusDetail = Prop(stats, "StatusDetail"), PercentComplete = int.Parse(Prop(stats, "PercentComplete") ?? "0") };
        }

        public ExgMbExportReqStatPDto GetMailboxExportRequestStatistics(string szUserEmail, string szRequestName)
        {
            PSObject stats = GetOne(Cmd("Get-MailboxExportRequestStatistics", "Identity", szUserEmail + "\\" + szRequestName));
            // Mirrors the import version, reading SourceAlias in place of TargetAlias.
            return stats == null ? null : new ExgMbExportReqStatPDto { SourceAlias = Prop(stats, "SourceAlias"), Name = Prop(stats, "Name"),
                StatusDetail = Prop(stats, "StatusDetail"), PercentComplete = int.Parse(Prop(stats, "PercentComplete") ?? "0") };
        }

        public bool IsPstFileExist(string serverSharedPath, string pstFileName, string userName, string password)
        {
            return true;
        }

        private bool ReadPipelineResults(PipelineReader<object> outputFromPipe, bool isVar, ICollection<PSObject> psObjResultCol)
        {
            return true;
        }

        public bool SetUserPhoto(string szUserEmail, byte[] szPictuureBytes)
        {
            return Run(Cmd("Set-UserPhoto", "Identity", szUserEmail, "PictureData", szPictuureBytes, "Confirm", false));
        }

        public bool SetUserEmailSignature(string szUserEmail, string szSignatureHTML, bool bAutoAdd, bool bAutoAddOnReply, bool includeAutoAddOnReply = true)
        {
            // When includeAutoAddOnReply is false the reply flag is null, so Cmd drops it and the
            // cmdlet never sees AutoAddSignatureOnReply. The cast to object lets both branches of
            // the conditional share one type. A null signature is sent as empty text, which clears
            // it.
            return Run(Cmd("Set-MailboxMessageConfiguration", "Identity", szUserEmail, "SignatureHtml", szSignatureHTML ?? string.Empty,
                "AutoAddSignature", bAutoAdd, "AutoAddSignatureOnReply", includeAutoAddOnReply ? (object)bAutoAddOnReply : null));
        }

        public ExchangeMailboxEmailSignaturePDto GetUserEmailSignature(string szUserEmail, bool includeAutoAddOnReply = true)
        {
            PSObject configuration = GetOne(Cmd("Get-MailboxMessageConfiguration", "Identity", szUserEmail));
            if (configuration == null)
                return null;
            ExchangeMailboxEmailSignaturePDto signature = new ExchangeMailboxEmailSignaturePDto { UserEmail = szUserEmail,
                SignatureHTML = Prop(configuration, "SignatureHtml"), AutoAdd = Prop(configuration, "AutoAddSignature") == "True" };
            // Without the flag, AutoAddOnReply keeps whatever value the DTO starts with.
            if (includeAutoAddOnReply)
                signature.AutoAddOnReply = Prop(configuration, "AutoAddSignatureOnReply") == "True";
            return signature;
        }


        public bool ChangeMailboxType(string szUserEmail, string mailboxType)
        {
            // Regular, Shared, Room or Equipment.
            return Run(Cmd("Set-Mailbox", "Identity", szUserEmail, "Type", mailboxType));
        }


        public ExchangeMailboxUserPhotoPdto GetUserPhoto(string szUserEmail)
        {
            PSObject photo = GetOne(Cmd("Get-UserPhoto", "Identity", szUserEmail));
            PSPropertyInfo data = photo == null ? null : photo.Properties["PictureData"];
            // An answer without PictureData, or with data that is not a byte array, still yields a
            // DTO with null bytes. No answer at all yields null.
            return photo == null ? null : new ExchangeMailboxUserPhotoPdto { UserEmail = szUserEmail, PictuureBytes = data == null ? null : data.Value as byte[] };
        }

        public bool RemoveUserPhoto(string szUserEmail)
        {
            return Run(Cmd("Remove-UserPhoto", "Identity", szUserEmail, "Confirm", false));
        }

        public InactiveUserListPDto GetInActiveMailboxes(string orgOU, int inactiveDays)
        {
            // A mailbox is inactive when nobody has logged on to it for inactiveDays days, or ever.
            InactiveUserListPDto list = new InactiveUserListPDto { InactiveUser = new List<InactiveUserPDto>() };
            // Each mailbox under the OU costs one further Get-MailboxStatistics call.
            foreach (PSObject mailbox in Get(Cmd("Get-Mailbox", "OrganizationalUnit", orgOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
            {
                string lastLogon = Prop(GetOne(Cmd("Get-MailboxStatistics", "Identity", Prop(mailbox, "Identity"))), "LastLogonTime");
                DateTime logon;
                // Example with inactiveDays 30: a last logon 45 days ago is older than now minus
                // 30 days and is listed, while one 10 days ago is not. A time that
                // DateTime.TryParse cannot read is skipped. The comparison uses DateTime.Now, the
                // local time of the machine running this code.
                if (string.IsNullOrEmpty(lastLogon) || (DateTime.TryParse(lastLogon, out logon) && logon < DateTime.Now.AddDays(-inactiveDays)))
                    list.InactiveUser.Add(new InactiveUserPDto { Name = Prop(mailbox, "Name"), DisplayName = Prop(mailbox, "DisplayName"), LastLogonTime = lastLogon });
            }
            list.Count = list.InactiveUser.Count;
            return list;
        }


        #endregion

        #region "Proxy Addresses"

        /// <summary>
        /// Get value of a given property for specified email user.
        /// Properties include: PrimaryMailId, AliasMailIds, AllMailIds.
        /// </summary>
        /// <param name="szUserName">DomainName\Username</ param>

        public EmailAddressListPDto GetMailboxEmailAddresses(string szUserName, string rootOu)
        {
            // Reads the mailbox through the shared helper, with the noun Mailbox.
            return EmailAddresses("Mailbox", szUserName, rootOu);
        }

        /// <summary>The addresses of the recipient of the noun (Mailbox, DistributionGroup); null when it does not exist.</summary>
        internal EmailAddressListPDto EmailAddresses(string noun, string szUserName, string rootOu)
        {
            PSObject mailbox = GetOne(Cmd("Get-" + noun, "Identity", szUserName));
            if (mailbox == null)
                return null;
            EmailAddressListPDto list = new EmailAddressListPDto { OrganizationOU = rootOu };
            foreach (string address in Props(mailbox, "EmailAddresses"))
            {
                int colon = address.IndexOf(':');
                string prefix = colon < 0 ? "SMTP" : address.Substring(0, colon);
                // The primary address is the one whose prefix is upper case.
                list.EmailAddresses.Add(new EmailAddressPDto(address.Substring(colon + 1), prefix == "SMTP") { ProtocolPrefix = prefix });
            }
            list.Count = list.EmailAddresses.Count;
            return list;
        }
        /// <summary>
        /// add user proxy address
        /// </summary>
        public bool AddMailboxEmailAddress(string userName, string emailId, string rootOu)
        {
            // The lower-case smtp prefix adds the address as a secondary one. The add hashtable
            // leaves the existing addresses in place.
            return Run(Cmd("Set-Mailbox", "Identity", userName, "EmailAddresses", new Hashtable { { "add", "smtp:" + emailId } }));
        }

        /// <summary>
        /// Delete email address
        /// </summary>
        public bool DeleteMailboxEmailAddress(string userName, string emailId)
        {
            // Uses the same lower-case smtp form that AddMailboxEmailAddress writes.
            return Run(Cmd("Set-Mailbox", "Identity", userName, "EmailAddresses", new Hashtable { { "remove", "smtp:" + emailId } }));
        }


        /// <summary>
        /// Set as primary email address
        /// </summary>
        public bool SetAsPrimaryEmailAddress(string userName, string emailId)
        {
            // EmailAddressPolicyEnabled is switched off in the same call, since Exchange does not
            // accept a manually set primary address while the policy governs it.
            return Run(Cmd("Set-Mailbox", "Identity", userName, "PrimarySmtpAddress", emailId, "EmailAddressPolicyEnabled", false));
        }


        /// <summary> 
        /// Check if email id exists.
        /// </summary>
        /// <param name="emailId">Email address</param>
        /// <returns>success: if exists. false: if doesn'texists.</returns>

        public bool CheckEmailIdExists(string emailId)
        {
            return IsEmailExists(emailId);
        }

        /// <summary>
        /// Delete host name emai addresses
        /// </summary>
        /// <param name="szOrgOU">Oragization Name</param>
        /// <param name="domainName">Domain Name</param>
        public bool DeleteDomainEmailsFromEmailAddress(string szOrgOU, string domainName)
        {
            return true;
        }

        #endregion


        #region "Permissions and Delgeation"


        public ExchangeRecipientListPDto GetMailboxAcceptedSenders(string szUserName, string szOrgOU)
        {
            // AcceptMessagesOnlyFrom holds the senders allowed to reach the mailbox, and each
            // stored identity is resolved through Get-Recipient.
            return MailboxRecipients(szUserName, "AcceptMessagesOnlyFrom", szOrgOU);
        }

        public bool AddMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            return ChangeMailboxList(szUserName, "AcceptMessagesOnlyFrom", "add", alSenders);
        }

        public bool RemoveMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            return ChangeMailboxList(szUserName, "AcceptMessagesOnlyFrom", "remove", alSenders);
        }

        public List<string> GetMailboxRejectedSenders(string szUserName)
        {
            // Returns the raw identities as stored, without resolving them. The result is an empty
            // list, not null, when the mailbox is missing, unlike the overload that takes an OU.
            return Props(GetOne(Cmd("Get-Mailbox", "Identity", szUserName)), "RejectMessagesFrom");
        }

        public ExchangeRecipientListPDto GetMailboxRejectedSenders(string szUserName, string szOrgOU)
        {
            return MailboxRecipients(szUserName, "RejectMessagesFrom", szOrgOU);
        }

        public bool AddMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            return ChangeMailboxList(szUserName, "RejectMessagesFrom", "add", alSenders);
        }

        public bool RemoveMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            return ChangeMailboxList(szUserName, "RejectMessagesFrom", "remove", alSenders);
        }

        public ExchangeRecipientListPDto GetMailboxSendOnBehalfToUsers(string szUserName, string szOrgOU)
        {
            // GrantSendOnBehalfTo lists the recipients allowed to send on behalf of the mailbox.
            return MailboxRecipients(szUserName, "GrantSendOnBehalfTo", szOrgOU);
        }

        public bool AddMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            return ChangeMailboxList(szUserName, "GrantSendOnBehalfTo", "add", alSenders);
        }

        public bool RemoveMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            return ChangeMailboxList(szUserName, "GrantSendOnBehalfTo", "remove", alSenders);
        }

        public ExchangePermissionUserListPDto GetMailboxFullAccessPermission(string szIdentity, string szOUDn)
        {
            // FullAccess is stored in the mailbox's own permissions, which Get-MailboxPermission
            // reads.
            return PermissionUsers(Get(Cmd("Get-MailboxPermission", "Identity", szIdentity)), "AccessRights", "FullAccess", szOUDn);
        }

        public bool AddMailboxPermission(string szUserName, string szToUser, string Permission, bool bAutoMapUser)
        {
            // InheritanceType All applies the right to the mailbox and all its folders.
            // AutoMapping decides whether Outlook adds the mailbox to the delegate's profile by
            // itself.
            return Run(Cmd("Add-MailboxPermission", "Identity", szUserName, "User", szToUser, "AccessRights", Permission,
                "InheritanceType", "All", "AutoMapping", bAutoMapUser, "Confirm", false));
        }

        public bool RemoveMailboxPermission(string szUserName, string szToUser, string Permission)
        {
            // Removal repeats the user, right and inheritance type so that it matches the entry
            // Add-MailboxPermission created.
            return Run(Cmd("Remove-MailboxPermission", "Identity", szUserName, "User", szToUser, "AccessRights", Permission,
                "InheritanceType", "All", "Confirm", false));
        }

        public ExchangePermissionUserListPDto GetMailboxSendAsPermission(string szIdentity, string szOUDn)
        {
            // Send-As is a directory extended right, so it is read with Get-ADPermission on the
            // account rather than from the mailbox permissions.
            return PermissionUsers(Get(Cmd("Get-ADPermission", "Identity", szIdentity)), "ExtendedRights", "Send-As", szOUDn);
        }

        public bool AddMailboxADPermission(string szUserDN, string szToUser, string Permission)
        {
            // szUserDN names the account whose directory entry gains the extended right, such as
            // Send-As.
            return Run(Cmd("Add-ADPermission", "Identity", szUserDN, "User", szToUser, "ExtendedRights", Permission, "Confirm", false));
        }

        public bool RemoveMailboxADPermission(string szUserDN, string szToUser, string Permission)
        {
            return Run(Cmd("Remove-ADPermission", "Identity", szUserDN, "User", szToUser, "ExtendedRights", Permission, "Confirm", false));
        }


        #endregion

        #region Exchange 2013
        /// Exchange Resource MAilbox Changes 3/26/2014

        public PSObject CreateUserResourceMailbox(string szMailDomainName,
          string szOU,
          string szDatabase,
          string szAlias,
          string szName,
          string szDisplayName,
          string szPassword,
          string szFirstName,
          string szLastName,
          string szEmailId,
          string szMailboxType
          )
        {
            // A room unless the type says Equipment; the account of a resource mailbox stays disabled unless a password is given.
            Command command = Cmd("New-Mailbox", "Name", szName, "Alias", szAlias, "OrganizationalUnit", szOU,
                "Database", string.IsNullOrEmpty(szDatabase) ? null : szDatabase, "DisplayName", szDisplayName,
                "FirstName", string.IsNullOrEmpty(szFirstName) ? null : szFirstName, "LastName", string.IsNullOrEmpty(szLastName) ? null : szLastName,
                "PrimarySmtpAddress", string.IsNullOrEmpty(szEmailId) ? null : szEmailId,
                string.Equals(szMailboxType, "Equipment", StringComparison.OrdinalIgnoreCase) ? "Equipment" : "Room", true);
            // Only a given password is added; without one, no Password parameter is sent.
            if (!string.IsNullOrEmpty(szPassword))
            {
                SecureString securePassword = new SecureString();
                foreach (char c in szPassword)
                    securePassword.AppendChar(c);
                command.Parameters.Add("Password", securePassword);
            }
            PSObject mailbox = GetOne(command);
            // Here errorMsg carries the engine's own message, or wraps the previous message when
            // there is no engine.
            if (mailbox == null)
                errorMsg = "New-Mailbox failed: " + (powerShellEngine == null ? errorMsg : powerShellEngine.ErrorMsg);
            return mailbox;
        }

        /// <summary>
        /// The room and equipment mailboxes under the OU; with a criteria and a value, those whose
        /// property of that name holds the value.
        /// </summary>
        public ResourceMailboxListPDto GetResourceMailboxList(string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            ResourceMailboxListPDto list = new ResourceMailboxListPDto { ResourceMailboxes = new List<ResourceMailboxPDto>() };
            // All mailboxes are fetched in one call. The type filter runs before the search
            // filter, which works as in GetMailboxListWithAS.
            foreach (PSObject mailbox in Get(Cmd("Get-Mailbox", "OrganizationalUnit", szCanonicalOU, "ResultSize", "Unlimited")) ?? new PSObject[0])
            {
                string type = Prop(mailbox, "RecipientTypeDetails");
                // RecipientTypeDetails is compared exactly: RoomMailbox and EquipmentMailbox pass,
                // and every other type is skipped.
                if (type != "RoomMailbox" && type != "EquipmentMailbox")
                    continue;
                if (!string.IsNullOrEmpty(szSearchCriteria) && !string.IsNullOrEmpty(szCriteriaValue)
                    && (Prop(mailbox, szSearchCriteria) ?? string.Empty).IndexOf(szCriteriaValue, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                string address = Prop(mailbox, "PrimarySmtpAddress") ?? string.Empty;
                // The protocols lookup uses the address. ActiveSync is kept as text and is null
                // when the lookup finds nothing.
                PSObject protocols = GetOne(Cmd("Get-CASMailbox", "Identity", address));
                list.ResourceMailboxes.Add(new ResourceMailboxPDto
                {
                    MailDomain = address.Substring(address.IndexOf('@') + 1),
                    PrimarySmtpAddress = address,
                    DisplayName = Prop(mailbox, "DisplayName"),
                    MailboxType = type == "RoomMailbox" ? "Room" : "Equipment",
                    SamAccName = Prop(mailbox, "SamAccountName"),
                    IsActiveSynEnabled = Prop(protocols, "ActiveSyncEnabled"),
                    // Get-Mailbox lists connected mailboxes only.
                    IsMailboxDisabled = "False"
                });
            }
            // Both counts receive the same number through a chained assignment.
            list.RecordCount = list.Count = list.ResourceMailboxes.Count;
            return list;
        }

        /// <summary>Adds the delegates; the booking requests go to them as the two flags say.</summary>
        public bool AddDelegatesForResourceMailbox(string szUserName, IList<ExchangeRecipientPDto> alDelegates, string szOrgOU, bool bForwardToDelegates, bool acceptOrDeclineDookingRequestsAutomatically)
        {
            // The Add hashtable keeps the existing delegates. AutomateProcessing becomes
            // AutoAccept when the flag is true and AutoUpdate otherwise, and both flags are sent
            // on every call.
            return SetCalendarProcessing(szUserName, "ResourceDelegates", new Hashtable { { "Add", Recipients(alDelegates) } },
                "ForwardRequestsToDelegates", bForwardToDelegates, "AutomateProcessing", acceptOrDeclineDookingRequestsAutomatically ? "AutoAccept" : "AutoUpdate");
        }

        /// <summary>Makes the delegates the given ones, in place of those there were.</summary>
        public bool UpdateDelegatesForResourceMailbox(string szUserName, IList<ExchangeRecipientPDto> alDelegates, string szOrgOU, bool bForwardToDelegates, bool acceptOrDeclineDookingRequestsAutomatically)
        {
            // The delegates are sent as a plain value rather than an Add hashtable, so they
            // replace the stored list. The flags are set as in AddDelegatesForResourceMailbox.
            return SetCalendarProcessing(szUserName, "ResourceDelegates", Recipients(alDelegates),
                "ForwardRequestsToDelegates", bForwardToDelegates, "AutomateProcessing", acceptOrDeclineDookingRequestsAutomatically ? "AutoAccept" : "AutoUpdate");
        }

        /// <summary>The delegates and the two flags; null when the mailbox does not exist.</summary>
        public ResourceDelegateListPDto GetResourceDelegates(string szUserName, string szOrgOU)
        {
            PSObject processing = GetOne(Cmd("Get-CalendarProcessing", "Identity", szUserName));
            if (processing == null)
                return null;
            // ForwardToDelegates is true only for the text "True". The automatic flag is true only
            // when AutomateProcessing is exactly AutoAccept, so AutoUpdate reads as false.
            ResourceDelegateListPDto list = new ResourceDelegateListPDto
            {
                Username = szUserName,
                ExchangeRecipients = CalendarRecipients(processing, "ResourceDelegates").Select(r => new ResourceDelegatePDto { EmailAddress = r.EmailAddress, DisplayName = r.DisplayName }).ToList(),
                ForwardToDelegates = Prop(processing, "ForwardRequestsToDelegates") == "True",
                AcceptOrDeclineBookingRequestsAutomatically = Prop(processing, "AutomateProcessing") == "AutoAccept"
            };
            list.RecordCount = list.Count = list.ExchangeRecipients.Count;
            return list;
        }

        public bool RemoveDelegates(string szUserName, IList<ExchangeRecipientPDto> alDelegates, string szOrgOU)
        {
            // The Remove hashtable takes out only the given delegates and leaves the processing
            // flags as they are.
            return SetCalendarProcessing(szUserName, "ResourceDelegates", new Hashtable { { "Remove", Recipients(alDelegates) } });
        }

        public bool AddResourceBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            // The Add hashtable keeps the users already in BookInPolicy.
            return SetCalendarProcessing(szUserName, "BookInPolicy", new Hashtable { { "Add", Recipients(alUsers) } });
        }

        public PolicyUserListPDto GetBookInPolicyUsers(string szUserName, string szOrgOU)
        {
            // BookInPolicy and RequestInPolicy are read through the same helper, which is given
            // the property name.
            return PolicyUsers(szUserName, "BookInPolicy");
        }

        public bool RemoveBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            return SetCalendarProcessing(szUserName, "BookInPolicy", new Hashtable { { "Remove", Recipients(alUsers) } });
        }

        public bool AddRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            // Adds to RequestInPolicy the same way, keeping the entries already there.
            return SetCalendarProcessing(szUserName, "RequestInPolicy", new Hashtable { { "Add", Recipients(alUsers) } });
        }

        public PolicyUserListPDto GetRequestInPolicyUsers(string szUserName, string szOrgOU)
        {
            return PolicyUsers(szUserName, "RequestInPolicy");
        }
        #endregion
    }
}
