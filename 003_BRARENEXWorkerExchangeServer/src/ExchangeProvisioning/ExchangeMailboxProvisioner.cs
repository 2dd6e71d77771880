/*
 * Answers every call with a fixed value and performs no Exchange, PowerShell or directory work.
 * Each method ignores its arguments and returns true for flags, null for strings, tables,
 * collections and objects, zero for counts, and the type's default for struct results; out
 * parameters are set to null or zero. Setters discard their value, and the matching getters never
 * reflect it, so no member reads or writes shared state. The three constructors only pass their
 * arguments on to ExchangeBase. No call order is required, because no method depends on another
 * method's effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Xml;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Worker.ExchangeServer.AD;
using BRARENEX.Worker.ExchangeServer.Generic;
using BRARENEX.Worker.ExchangeServer.PS;

namespace ExchangeProvisioning
{
    /// <summary>
    /// Inherits ExchangeBase and overrides three of its members, DeliverToMailboxAndForward,
    /// DomainController and Organization, each with a fixed getter and a setter that ignores its
    /// value; any base-class code that reads them through virtual dispatch gets these fixed values.
    /// </summary>
    internal class ExchangeMailboxProvisioner : ExchangeBase
    {
        /// <summary>
        /// Declared protected so subclasses can reach it; no member of this class assigns it, so
        /// within this class it keeps the default null.
        /// </summary>
        protected object serviceContext;
        /// <summary>
        /// Public field that no constructor here assigns, so a new instance starts with false;
        /// because it is a plain field rather than a property, callers can write it directly.
        /// </summary>
        public bool IsPopEnabled;

        #region Custom

        /// <summary>
        /// Discards the value: after SetDisplayName("Sales Team"), GetDisplayName still returns
        /// null, so a display name cannot be round-tripped through this object.
        /// </summary>
        public void SetDisplayName(string value)
        {
        }

        public string GetDisplayName()
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever SetAlias was given earlier, because SetAlias keeps nothing;
        /// callers reading the alias must handle null.
        /// </summary>
        public string GetAlias()
        {
            return null;
        }

        public void SetAlias(string value)
        {
        }

        /// <summary>
        /// Ignores the value, so GetUserPrincipalName below keeps returning null even right after
        /// this call.
        /// </summary>
        public void SetUserPrincipalName(string value)
        {
        }

        public string GetUserPrincipalName()
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than an address; calling a method such as ToLower on the result
        /// throws NullReferenceException.
        /// </summary>
        public string GetWindowsEmailAddress()
        {
            return null;
        }

        public void SetWindowsEmailAddress(string value)
        {
        }

        /// <summary>
        /// Returns null; SetArchiveDatabase beneath it stores nothing, so the pair never agrees on
        /// a non-null database.
        /// </summary>
        public string GetArchiveDatabase()
        {
            return null;
        }

        public void SetArchiveDatabase(string value)
        {
        }

        /// <summary>
        /// Returns null even after SetArchiveName, which keeps no field to read from.
        /// </summary>
        public string GetArchiveName()
        {
            return null;
        }

        /// <summary>
        /// Overrides the base property with a constant: the getter returns true and the setter
        /// drops its value, so setting false and then reading back still yields true.
        /// </summary>
        public override bool DeliverToMailboxAndForward
        {
            get { return true; }
            set { }
        }

        public void SetArchiveName(string value)
        {
        }

        /// <summary>
        /// Returns null; SetForwardingSmtpAddress stores nothing, so a forwarding address set
        /// through this pair is never read back.
        /// </summary>
        public string GetForwardingSmtpAddress()
        {
            return null;
        }

        public void SetForwardingSmtpAddress(string value)
        {
        }

        /// <summary>
        /// Returns null; a comment passed to SetRetentionComment is not kept.
        /// </summary>
        public string GetRetentionComment()
        {
            return null;
        }

        public void SetRetentionComment(string value)
        {
        }

        /// <summary>
        /// Returns null; SetRetentionUrl drops its argument, so no URL is ever reported.
        /// </summary>
        public string GetRetentionUrl()
        {
            return null;
        }

        public void SetRetentionUrl(string value)
        {
        }

        /// <summary>
        /// Returns null, and this class has no setter counterpart for it.
        /// </summary>
        public string GetSamAccountName()
        {
            return null;
        }

        /// <summary>
        /// Drops the flag; IsHiddenFromAddressLists below returns true even after
        /// SetHiddenFromAddressLists(false).
        /// </summary>
        public void SetHiddenFromAddressLists(bool value)
        {
        }

        /// <summary>
        /// Returns true unconditionally, so this object always reads as hidden from address lists,
        /// whatever was set earlier.
        /// </summary>
        public bool IsHiddenFromAddressLists()
        {
            return true;
        }

        /// <summary>
        /// Discards the owner; GetLitigationHoldOwner returns null afterwards.
        /// </summary>
        public void SetLitigationHoldOwner(string value)
        {
        }

        public string GetLitigationHoldOwner()
        {
            return null;
        }

        /// <summary>
        /// Overrides the base property: the getter yields null and the setter ignores its value, so
        /// assigning a domain controller name and reading it back gives null.
        /// </summary>
        public override string DomainController
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Follows the same pattern as DomainController: the override returns null and forgets any
        /// organization name assigned to it.
        /// </summary>
        public override string Organization
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Returns null; SetServerName keeps nothing, so this pair never exposes a server name.
        /// </summary>
        public string GetServerName()
        {
            return null;
        }

        public void SetServerName(string value)
        {
        }

        #endregion

        #region CONNECTIONS

        /// <summary>
        /// Parameterless overload that only chains to ExchangeBase's parameterless constructor; the
        /// fields of this class stay at their defaults.
        /// </summary>
        public ExchangeMailboxProvisioner() : base() { }
        /// <summary>
        /// Passes the organization unit straight to the matching ExchangeBase constructor and adds
        /// no setup of its own.
        /// </summary>
        public ExchangeMailboxProvisioner(HCOrgUnit organization) : base(organization) { }
        /// <summary>
        /// Forwards both the organization unit and the PowerShell engine to ExchangeBase; this
        /// class neither stores nor checks either argument itself.
        /// </summary>
        public ExchangeMailboxProvisioner(HCOrgUnit organization, HCPowerShellEngine serverEngine) : base(organization, serverEngine) { }

        #endregion

        #region Mailbox

        /// <summary>
        /// Returns true without reading email, password or acceptedDomain, so a null or empty
        /// address is reported as created as well.
        /// </summary>
        public bool CreateMailbox(string email, string password, string acceptedDomain)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any address, including one that was never created, since nothing is
        /// looked up.
        /// </summary>
        public bool RemoveMailbox(string email)
        {
            return true;
        }

        /// <summary>
        /// Reports success for any email and domain controller, null ones included.
        /// </summary>
        public bool EnableMailbox(string email, string domainController)
        {
            return true;
        }

        /// <summary>
        /// Returns true without reading any of its three arguments.
        /// </summary>
        public bool DisableMailbox(string email, string domainController, string organization)
        {
            return true;
        }

        /// <summary>
        /// Returns true for every input, so a caller that checks existence before creating a
        /// mailbox always takes the exists branch; because CreateMailbox also returns true, both
        /// answers hold at once for the same address.
        /// </summary>
        public bool MailboxExists(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns true; the hideFromGal flag affects neither the result nor
        /// IsHiddenFromAddressLists.
        /// </summary>
        public bool CreateRoomMailbox(string email, string name, string organization, bool hideFromGal)
        {
            return true;
        }

        /// <summary>
        /// Returns true whatever the flag or the domain.
        /// </summary>
        public bool CreateSharedMailbox(string email, string acceptedDomain, bool hideFromGal)
        {
            return true;
        }

        /// <summary>
        /// Returns true; GetMailboxTypeName still returns null after the conversion, so the
        /// reported type does not change.
        /// </summary>
        public bool ConvertToSharedMailbox(string email, string acceptedDomain)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any address, in step with MailboxExists.
        /// </summary>
        public bool IsMailboxEnabled(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 for every address; because the value is a ulong, a comparison such as size
        /// &gt; limit is false for every limit, 0 included.
        /// </summary>
        public ulong GetMailboxSizeBytes(string email)
        {
            return 0;
        }

        /// <summary>
        /// Returns null, not an empty string; passing the result to Guid.Parse throws
        /// ArgumentNullException.
        /// </summary>
        public string GetMailboxGuid(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any address and organization.
        /// </summary>
        public string GetMailboxOwnerSid(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true; the quota string is not parsed, so a malformed value is not rejected.
        /// </summary>
        public bool SetMailboxQuota(string email, string quota)
        {
            return true;
        }

        /// <summary>
        /// Sets the out mailbox to null before returning true, so success does not mean an object
        /// came back; callers must test mailbox for null before reading its properties.
        /// </summary>
        public bool NewMailboxWithResult(string email, string password, string acceptedDomain, string orgUnit, string firstName, string lastName, string initials, string displayName, string domainController, string organization, out PSObject mailbox)
        {
            mailbox = null;
            return true;
        }

        /// <summary>
        /// Reports success without reading any of its eleven arguments.
        /// </summary>
        public bool CreateMailboxWithOptions(string email, string password, string acceptedDomain, string orgUnit, string firstName, string lastName, string initials, string displayName, string domainController, string organization, bool hideFromGal)
        {
            return true;
        }

        /// <summary>
        /// Like NewMailboxWithResult, this assigns null to the out mailbox and still returns true;
        /// policyName affects neither.
        /// </summary>
        public bool CreateMailboxWithPolicy(string email, string password, string acceptedDomain, string orgUnit, string firstName, string lastName, string initials, string displayName, string domainController, string organization, bool hideFromGal, string policyName, out PSObject mailbox)
        {
            mailbox = null;
            return true;
        }

        /// <summary>
        /// Returns true for any rights string, including null or empty.
        /// </summary>
        public bool AddMailboxPermission(string email, string user, string accessRights)
        {
            return true;
        }

        /// <summary>
        /// Returns true; no permissions are enumerated or removed.
        /// </summary>
        public bool RemoveMailboxPermissions(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns true whether enabled is true or false.
        /// </summary>
        public bool SetIsEnabledForArchive(string email, bool enabled)
        {
            return true;
        }

        public bool AddSendAsPermission(string email, string trustee, string organization)
        {
            return true;
        }

        public bool RemoveSendAsPermission(string email, string trustee, string organization)
        {
            return true;
        }

        public string GetMailboxPlanName(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true; forwardingAddress is not checked for format or existence.
        /// </summary>
        public bool AddForwardingContact(string email, string forwardingAddress)
        {
            return true;
        }

        public string GetEmailAddressPolicy(string email, string organization)
        {
            return null;
        }

        public string GetJournalRecipient(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true without reading generalProperties, so a null DTO is accepted.
        /// </summary>
        public bool ApplyGeneralProperties(string email, ExchGeneralPropertiesPDto generalProperties)
        {
            return true;
        }

        public bool ApplyAdvanceProperties(string email, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any DTO, null included, so it never signals an invalid property set.
        /// </summary>
        public bool ValidateAdvanceProperties(string email, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any pair of addresses, even the same address given twice.
        /// </summary>
        public bool AddGroupMember(string groupEmail, string memberEmail)
        {
            return true;
        }

        public bool UpdateGeneralProperties(string email, string organization, ExchGeneralPropertiesPDto generalProperties)
        {
            return true;
        }

        public bool UpdateAdvanceProperties(string email, string organization, ExchAdvancePropertiesPDto advanceProperties, string domainController)
        {
            return true;
        }

        public bool ApplyAdvancePropertiesToGroup(string email, string organization, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool ValidateGeneralProperties(string email, string organization, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool UpdateAdvancePropertiesWithKey(string email, string organization, ExchAdvancePropertiesPDto advanceProperties, string key)
        {
            return true;
        }

        /// <summary>
        /// Returns null whichever value onlyLowerString has, never a default address.
        /// </summary>
        public string GetMailboxAddressOrDefault(string email, bool onlyLowerString)
        {
            return null;
        }

        /// <summary>
        /// Returns a null ArrayList; a foreach over the result throws NullReferenceException, so
        /// callers need a null check first.
        /// </summary>
        public ArrayList GetSMTPAddressList(string email)
        {
            return null;
        }

        #endregion

        #region Address Policy

        /// <summary>
        /// Returns null for every recipientType; indexing into the result throws
        /// NullReferenceException.
        /// </summary>
        public Hashtable GetRecipientProperties(string email, string organization, RecipientPropertyType recipientType)
        {
            return null;
        }

        public string GetMailboxStatus(string email, string organization, string domainController, string server)
        {
            return null;
        }

        public string GetMailboxTypeName(string email, string organization, string domainController)
        {
            return null;
        }

        public string GetMailboxGroupName(string email, string organization, string domainController, string groupName)
        {
            return null;
        }

        public string GetMailboxDescription(string email, string organization, string domainController, string firstName, string lastName)
        {
            return null;
        }

        public string GetMailboxLocation(string email, string organization)
        {
            return null;
        }

        public string GetMailboxServerUrl(string email, string organization)
        {
            return null;
        }

        public string GetMailboxOwner(string email)
        {
            return null;
        }

        public bool HasMailboxAccess(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 and leaves both ref arguments as the caller passed them; nothing is written
        /// into xmlParams.
        /// </summary>
        public int ExportMailboxXml(string email, string organization, ref XmlNode xmlParams, ref XMLEngine xmlEngine)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 items for any mailbox.
        /// </summary>
        public int GetMailboxItemCount(string email, string organization)
        {
            return 0;
        }

        /// <summary>
        /// Assigns 0 to all six out counters and returns true, so a caller sees a successful read
        /// of an empty mailbox, for example itemCount 0, folderCount 0 and unreadCount 0.
        /// </summary>
        public bool GetMailboxCounters(string email, out int itemCount, out int deletedItemCount, out int folderCount, out int unreadCount, out int contactCount, out int calendarCount)
        {
            itemCount = 0;
            deletedItemCount = 0;
            folderCount = 0;
            unreadCount = 0;
            contactCount = 0;
            calendarCount = 0;
            return true;
        }

        public int GetMailboxFolderCount(string email, string organization)
        {
            return 0;
        }

        public string GetMailboxRetentionPolicy(string email)
        {
            return null;
        }

        /// <summary>
        /// Sets result to null and returns true, so connectivity is reported as working while there
        /// is no result object to inspect.
        /// </summary>
        public bool TestMailboxConnectivity(string email, string password, string server, string domain, string organization, out PSObject result)
        {
            result = null;
            return true;
        }

        /// <summary>
        /// Returns true; deliverToMailboxAndForward is not copied into the
        /// DeliverToMailboxAndForward property, which stays true.
        /// </summary>
        public bool SetMailboxForwarding(string email, string organization, string domainController, string forwardingAddress, bool deliverToMailboxAndForward)
        {
            return true;
        }

        /// <summary>
        /// Returns true; FindArchiveMailbox still returns null afterwards.
        /// </summary>
        public bool EnableMailboxArchive(string email)
        {
            return true;
        }

        public bool DisableMailboxArchive(string email, string organization)
        {
            return true;
        }

        public bool EnableJournaling(string email, string journalRecipient, string organization)
        {
            return true;
        }

        public bool SetJournalingRule(string email, string ruleName, string journalRecipient, string scope)
        {
            return true;
        }

        public bool HasJournaling(string email)
        {
            return true;
        }

        public bool AddJournalRecipient(string email, string journalRecipient, string organization)
        {
            return true;
        }

        public bool RemoveJournalRecipient(string email, string journalRecipient, string organization)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any group and member; IsGroupMember already returns true before this
        /// call.
        /// </summary>
        public bool AddDistributionMember(string groupEmail, string memberEmail, string organization)
        {
            return true;
        }

        public bool RemoveDistributionMember(string groupEmail, string memberEmail, string organization)
        {
            return true;
        }

        public string GetDistributionGroupName(string email, string organization)
        {
            return null;
        }

        public string GetDistributionGroupOwner(string email)
        {
            return null;
        }

        public string GetRecipientPropertyValue(string email, RecipientPropertyType recipientType)
        {
            return null;
        }

        /// <summary>
        /// Private converter that returns null for any archiveObject, including a null one.
        /// </summary>
        private ArchiveMailbox ToArchiveMailbox(PSObject archiveObject)
        {
            return null;
        }

        /// <summary>
        /// Returns true; the emailAliases array is not enumerated, so null and empty arrays pass
        /// alike.
        /// </summary>
        public bool SetMailboxAliases(string email, string organization, string domainController, string[] emailAliases)
        {
            return true;
        }

        public bool AddMailboxAlias(string email, string organization, string domainController, string alias)
        {
            return true;
        }

        public bool RemoveMailboxAliases(string email, string organization, string domainController, string[] emailAliases)
        {
            return true;
        }

        public bool UpdateMailboxAlias(string email, string organization, string domainController, string newAlias)
        {
            return true;
        }

        public string GetMailboxAliasName(string email, string organization)
        {
            return null;
        }

        public int ExportRecipientXml(string email, ref XmlNode xmlParams, XMLEngine xmlEngine, string organization)
        {
            return 0;
        }

        public string GetRecipientName(string email, string organization)
        {
            return null;
        }

        public bool SetRecipientOwner(string email, string owner, string organization)
        {
            return true;
        }

        /// <summary>
        /// Returns true whether force is set or not.
        /// </summary>
        public bool SetRecipientVersion(string email, string organization, string domainController, ExchangeVersion version, bool force)
        {
            return true;
        }

        public bool AddRecipientPermission(string email, string trustee, string accessRights)
        {
            return true;
        }

        public string GetRecipientTypeName(string email, string organization)
        {
            return null;
        }

        public bool RemoveRecipientPermission(string email, string trustee, string accessRights)
        {
            return true;
        }

        public bool SetRecipientHidden(string email, string organization, string domainController)
        {
            return true;
        }

        public string GetRecipientAlias(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true; the emailAddresses list is not read, and GetRecipientEmailAddresses still
        /// returns null afterwards.
        /// </summary>
        public bool AddRecipientEmailAddresses(string email, string organization, ArrayList emailAddresses)
        {
            return true;
        }

        public bool RemoveRecipientEmailAddresses(string email, string organization, ArrayList emailAddresses)
        {
            return true;
        }

        /// <summary>
        /// Returns a null List&lt;string&gt;, not an empty list; reading .Count on it throws
        /// NullReferenceException.
        /// </summary>
        public List<string> GetRecipientEmailAddresses(string email)
        {
            return null;
        }

        public string GetRecipientDisplayName(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any managers list; GetRecipientManager still returns null afterwards.
        /// </summary>
        public bool AddRecipientManagers(string email, string organization, ArrayList managers)
        {
            return true;
        }

        public bool RemoveRecipientManagers(string email, string organization, ArrayList managers)
        {
            return true;
        }

        public string GetRecipientManager(string email, string organization)
        {
            return null;
        }

        public bool AddRecipientMembers(string email, string organization, ArrayList members)
        {
            return true;
        }

        public bool RemoveRecipientMembers(string email, string organization, ArrayList members)
        {
            return true;
        }

        /// <summary>
        /// Returns null for every address.
        /// </summary>
        public ArchiveMailbox FindArchiveMailbox(string email)
        {
            return null;
        }

        public string GetArchiveMailboxName(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns true; quota and warningQuota are neither parsed nor compared, so a warning value
        /// above the quota passes.
        /// </summary>
        public bool SetArchiveMailboxQuota(string email, string quota, string warningQuota)
        {
            return true;
        }

        #endregion

        #region Resource Mailbox

        /// <summary>
        /// Returns true while using none of its ten arguments.
        /// </summary>
        public bool CreateResourceMailbox(string email, string name, string acceptedDomain, string orgUnit, string firstName, string lastName, string initials, string displayName, string domainController, string organization)
        {
            return true;
        }

        /// <summary>
        /// Returns true, so every address is treated as a resource mailbox, even though
        /// MailboxExists and IsDistributionGroup also return true for that address.
        /// </summary>
        public bool IsResourceMailbox(string email, string organization)
        {
            return true;
        }

        public string GetResourceCapacity(string email, string organization, string domainController)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any options list, null or empty included.
        /// </summary>
        public bool SetResourceBookingOptions(string email, ArrayList options)
        {
            return true;
        }

        public string GetResourceBookingPolicy(string email, string organization)
        {
            return null;
        }

        public bool AddResourceDelegates(string email, ArrayList delegates)
        {
            return true;
        }

        public bool RemoveResourceDelegates(string email, ArrayList delegates)
        {
            return true;
        }

        public string GetResourceDelegateName(string email, string organization)
        {
            return null;
        }

        public bool AddResourceAutoAcceptDomains(string email, ArrayList domains)
        {
            return true;
        }

        public bool RemoveResourceAutoAcceptDomains(string email, ArrayList domains)
        {
            return true;
        }

        public string GetResourceSchedule(string email, string organization)
        {
            return null;
        }

        public bool AddResourceBookInPolicy(string email, ArrayList recipients)
        {
            return true;
        }

        public bool RemoveResourceBookInPolicy(string email, ArrayList recipients)
        {
            return true;
        }

        public string GetResourceRequestPolicy(string email, string organization)
        {
            return null;
        }

        public bool AddResourceRequestDelegates(string email, ArrayList delegates)
        {
            return true;
        }

        /// <summary>
        /// Returns true; properties is not read, so a null object is accepted.
        /// </summary>
        public bool ApplyResourceMailboxProperties(string email, ResourceMailboxProperties properties)
        {
            return true;
        }

        /// <summary>
        /// Reports every properties object, null included, as valid.
        /// </summary>
        public bool ValidateResourceMailboxProperties(string email, ResourceMailboxProperties properties)
        {
            return true;
        }

        /// <summary>
        /// Returns null rather than a settings DTO; callers must check before reading its fields.
        /// </summary>
        public LitigationHoldSettingsPDto GetLitigationHoldSettings(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns true; GetLitigationHoldSettings still returns null afterwards.
        /// </summary>
        public bool SetLitigationHoldSettings(string email, LitigationHoldSettingsPDto settings)
        {
            return true;
        }

        #endregion

        #region Distribution Groups

        /// <summary>
        /// Returns true; managedBy and alias are not checked, so a group with no owner is reported
        /// as created.
        /// </summary>
        public bool CreateDistributionGroup(string email, string name, string alias, string orgUnit, string displayName, string managedBy, string domainController, string organization)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any address.
        /// </summary>
        public bool IsDistributionGroup(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns null for the member list rather than an empty ArrayList.
        /// </summary>
        public ArrayList GetGroupMembers(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true, as IsDistributionGroup and IsMailUser do, so these three type checks
        /// always agree for an address.
        /// </summary>
        public bool IsDynamicGroup(string email)
        {
            return true;
        }

        public bool IsMailUser(string email)
        {
            return true;
        }

        public string GetMailUserExternalAddress(string email, string organization)
        {
            return null;
        }

        public string GetMailUserForwardingAddress(string email, string organization, string domainController, string externalEmailAddress)
        {
            return null;
        }

        /// <summary>
        /// Returns true without reading the password, so an empty password passes.
        /// </summary>
        public bool SetMailUserPassword(string email, string password)
        {
            return true;
        }

        public bool EnableMailUser(string email)
        {
            return true;
        }

        public bool CreateMailUser(string email, string firstName, string lastName, string organization)
        {
            return true;
        }

        public bool CreateMailUserWithAddress(string email, string firstName, string lastName, string organization, string domainController, string externalEmailAddress)
        {
            return true;
        }

        public bool ApplyContactProperties(string email, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool ApplyMailUserProperties(string email, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool ApplyContactGeneralProperties(string email, ExchGeneralPropertiesPDto generalProperties)
        {
            return true;
        }

        public bool ApplyMailUserGeneralProperties(string email, ExchGeneralPropertiesPDto generalProperties)
        {
            return true;
        }

        public bool AddContactAddresses(string email, ArrayList addresses, string organization)
        {
            return true;
        }

        public bool RemoveContactAddresses(string email, ArrayList addresses, string organization)
        {
            return true;
        }

        public string GetContactExternalAddress(string email, string organization)
        {
            return null;
        }

        public bool AddDynamicGroupFilters(string email, ArrayList filters, string organization)
        {
            return true;
        }

        public bool RemoveDynamicGroupFilters(string email, ArrayList filters, string organization)
        {
            return true;
        }

        public string GetDynamicGroupFilter(string email, string organization)
        {
            return null;
        }

        public string GetDynamicGroupScope(string email, string organization)
        {
            return null;
        }

        public bool IsDynamicGroupEnabled(string email, string organization)
        {
            return true;
        }

        public bool IsGroupMailEnabled(string email, string organization)
        {
            return true;
        }

        public bool SetGroupMailEnabled(string email, string organization, string domainController)
        {
            return true;
        }

        /// <summary>
        /// Returns true; externalAddress is not checked for an @ sign or any other format.
        /// </summary>
        public bool CreateMailContact(string email, string name, string firstName, string lastName, string externalAddress, string orgUnit, string organization)
        {
            return true;
        }

        public bool CreateMailUserFull(string email, string firstName, string lastName, string organization, string domainController)
        {
            return true;
        }

        public bool RemoveMailContact(string email, string organization, string domainController)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any pair, so every ownerEmail counts as an owner of every group.
        /// </summary>
        public bool IsGroupOwner(string email, string ownerEmail)
        {
            return true;
        }

        public bool SetGroupModerated(string email, string organization, string domainController, bool moderated)
        {
            return true;
        }

        public bool AddGroupModerator(string email, string moderatorEmail, string organization)
        {
            return true;
        }

        public bool RemoveGroupModerator(string email, string moderatorEmail)
        {
            return true;
        }

        public string GetGroupModeratorName(string email, string organization)
        {
            return null;
        }

        public bool ApplyGroupProperties(string email, string organization, string domainController, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool ApplyGroupAdvanceProperties(string email, string organization, string domainController, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool AddGroupAccessList(string email, string organization, string domainController, ArrayList recipients)
        {
            return true;
        }

        public bool RemoveGroupAccessList(string email, string organization, string domainController, ArrayList recipients)
        {
            return true;
        }

        public string GetGroupAccessList(string email, string organization, string domainController)
        {
            return null;
        }

        public bool SetGroupAccessList(string email, string organization, string domainController, ArrayList recipients)
        {
            return true;
        }

        public bool ClearGroupAccessList(string email, string organization, string domainController, ArrayList recipients)
        {
            return true;
        }

        public string GetGroupDisplayName(string email, string organization, string domainController)
        {
            return null;
        }

        public string GetGroupPrimaryAddress(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true for every member and group, even a group for which GetGroupMembers returns
        /// null.
        /// </summary>
        public bool IsGroupMember(string email, string memberEmail, string organization)
        {
            return true;
        }

        public bool IsGroupPublic(string email, string organization, string domainController)
        {
            return true;
        }

        /// <summary>
        /// Returns true whether requireApproval is true or false.
        /// </summary>
        public bool SetGroupRequireApproval(string email, string organization, string domainController, bool requireApproval)
        {
            return true;
        }

        /// <summary>
        /// Returns true; the approvers string is neither split nor checked.
        /// </summary>
        public bool SetGroupApprovalRecipients(string email, string organization, string domainController, bool requireApproval, string approvers)
        {
            return true;
        }

        public bool SetGroupApprovalWithNotes(string email, string organization, string domainController, bool requireApproval, string approvers, string notes)
        {
            return true;
        }

        public bool AddGroupApprovalAddress(string email, string approverEmail)
        {
            return true;
        }

        public bool RemoveGroupApprovalAddress(string email, string approverEmail)
        {
            return true;
        }

        public bool IsGroupApprovalEnabled(string email)
        {
            return true;
        }

        public bool AddGroupSubscriber(string email, string subscriberEmail)
        {
            return true;
        }

        public bool RemoveGroupSubscriber(string email, string subscriberEmail, string organization)
        {
            return true;
        }

        public bool IsGroupSubscriber(string email, string subscriberEmail, string organization)
        {
            return true;
        }

        public bool RemoveGroupDelegate(string email, string delegateEmail)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 members for every group.
        /// </summary>
        public int GetGroupMemberCount(string email)
        {
            return 0;
        }

        public bool AddGroupDelegate(string email, string delegateEmail)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any address, although GetGroupDelegateName returns null for it.
        /// </summary>
        public bool HasGroupDelegate(string email)
        {
            return true;
        }

        public string GetGroupDelegateName(string email)
        {
            return null;
        }

        public string GetGroupNotes(string email, string organization, string domainController)
        {
            return null;
        }

        public string GetGroupReportPath(string email, string organization, string domainController, string fileName)
        {
            return null;
        }

        public string GetGroupSmtpDomain(string email)
        {
            return null;
        }

        public bool IsGroupRestricted(string email, string organization)
        {
            return true;
        }

        #endregion

        #region Restricted Groups

        /// <summary>
        /// Returns true; advanceProperties is not read.
        /// </summary>
        public bool ApplyRestrictedGroupProperties(string email, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public bool ValidateRestrictedGroupProperties(string email, ExchAdvancePropertiesPDto advanceProperties)
        {
            return true;
        }

        public string GetRestrictedGroupName(string email, string organization)
        {
            return null;
        }

        public bool AddRestrictedGroupMembers(string email, ArrayList members)
        {
            return true;
        }

        public bool RemoveRestrictedGroupMembers(string email, ArrayList members)
        {
            return true;
        }

        /// <summary>
        /// Returns null, not an empty List&lt;string&gt;.
        /// </summary>
        public List<string> GetRestrictedGroupEmails(string email)
        {
            return null;
        }

        public string GetRestrictedGroupOwner(string email, string organization)
        {
            return null;
        }

        public bool AddRestrictedGroupOwners(string email, ArrayList owners)
        {
            return true;
        }

        public bool RemoveRestrictedGroupOwners(string email, ArrayList owners)
        {
            return true;
        }

        public string GetRestrictedGroupType(string email)
        {
            return null;
        }

        public bool IsRestrictedGroupHidden(string email, string organization)
        {
            return true;
        }

        public bool SetRestrictedGroupHidden(string email, string organization)
        {
            return true;
        }

        public bool IsRestrictedGroupModerated(string email, string organization)
        {
            return true;
        }

        public string GetRestrictedGroupNotes(string email, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any senders list; GetRestrictedGroupSenderName still returns null.
        /// </summary>
        public bool AddRestrictedGroupSenders(string email, ArrayList senders)
        {
            return true;
        }

        public bool RemoveRestrictedGroupSenders(string email, ArrayList senders)
        {
            return true;
        }

        public string GetRestrictedGroupSenderName(string email, string organization)
        {
            return null;
        }

        public bool SetRestrictedGroupSenderPolicy(string email, string organization, string policy)
        {
            return true;
        }

        public bool SetRestrictedGroupRecipientPolicy(string email, string organization, string policy)
        {
            return true;
        }

        /// <summary>
        /// Sets addresses to null and returns true, so a successful call yields no collection;
        /// check it before enumerating.
        /// </summary>
        public bool GetRestrictedGroupAddresses(string email, string organization, out Collection<string> addresses)
        {
            addresses = null;
            return true;
        }

        /// <summary>
        /// Returns true whatever enabled, policy and force hold.
        /// </summary>
        public bool UpdateRestrictedGroupPolicy(string email, string organization, string domainController, bool enabled, string policy, bool force)
        {
            return true;
        }

        public bool ValidateRestrictedGroupPolicy(string email, string organization, string domainController, bool enabled, string policy)
        {
            return true;
        }

        public bool SetRestrictedGroupDelivery(string email, bool enabled)
        {
            return true;
        }

        /// <summary>
        /// Returns true whether enabled is true or false, so the result does not reflect the
        /// argument.
        /// </summary>
        public bool IsRestrictedGroupDelivered(string email, bool enabled)
        {
            return true;
        }

        public string GetRestrictedGroupPolicyName(string email)
        {
            return null;
        }

        public string GetRestrictedGroupDisplayText()
        {
            return null;
        }

        public string GetRestrictedGroupReportTarget()
        {
            return null;
        }

        public string GetRestrictedGroupContact()
        {
            return null;
        }

        /// <summary>
        /// Returns a null Hashtable.
        /// </summary>
        public Hashtable GetRestrictedGroupProperties()
        {
            return null;
        }

        public bool IsRestrictedGroupValid(string email)
        {
            return true;
        }

        public bool IsRestrictedGroupEnabled(string email)
        {
            return true;
        }

        public bool IsRestrictedGroupSealed(string email)
        {
            return true;
        }

        public string GetRestrictedGroupLabel()
        {
            return null;
        }

        /// <summary>
        /// Returns true; the exceptions string is not parsed.
        /// </summary>
        public bool AddRestrictedGroupExceptions(string email, string organization, string domainController, string exceptions)
        {
            return true;
        }

        public bool IsRestrictedGroupArchived(string email)
        {
            return true;
        }

        public bool IsRestrictedGroupLocked(string email)
        {
            return true;
        }

        /// <summary>
        /// Private formatter that returns null for any email, including a well-formed one.
        /// </summary>
        private string FormatRestrictedGroupName(string email)
        {
            return null;
        }

        public Hashtable GetRestrictedGroupAttributes(string email, string organization)
        {
            return null;
        }

        public string GetRestrictedGroupCaption()
        {
            return null;
        }

        /// <summary>
        /// Returns the default value of ExchangeVersion for every address; email is not read.
        /// </summary>
        public ExchangeVersion GetRestrictedGroupVersion(string email)
        {
            return default(ExchangeVersion);
        }

        public Hashtable GetRestrictedGroupSettings()
        {
            return null;
        }

        public string GetRestrictedGroupHeader()
        {
            return null;
        }

        public string GetRestrictedGroupFooter()
        {
            return null;
        }

        public string GetRestrictedGroupTag()
        {
            return null;
        }

        public string GetRestrictedGroupGuid(string email)
        {
            return null;
        }

        #endregion

        #region Exchange Report

        /// <summary>
        /// Returns true without generating anything; none of the seven arguments is read.
        /// </summary>
        public bool RunReport(ReportType reportType, ReportParameter reportParameter, string[] selectedValues, string[] customValue, string adminName, bool addHcInformation, string hcInformation)
        {
            return true;
        }

        /// <summary>
        /// Returns true; htmlFormat and informationType, the two arguments beyond those of
        /// RunReport, have no effect.
        /// </summary>
        public bool GenerateExchangeReport(ReportType reportType, ReportParameter reportParameter, string[] selectedValues, string[] customValue, string adminName, bool addHcInformation, string hcInformation, HtmlFormat htmlFormat, InformationType informationType)
        {
            return true;
        }

        /// <summary>
        /// Returns null for any report name, with or without useHeader.
        /// </summary>
        public string GetReportPath(string reportName, bool useHeader, string adminName)
        {
            return null;
        }

        public string GetReportName()
        {
            return null;
        }

        /// <summary>
        /// Returns true for every report name, null included.
        /// </summary>
        public bool IsReportEnabled(string reportName)
        {
            return true;
        }

        public string GetReportRecipient(string reportName)
        {
            return null;
        }

        public string GetReportSubject()
        {
            return null;
        }

        /// <summary>
        /// Returns a null ArrayList of recipients.
        /// </summary>
        public ArrayList GetReportRecipients()
        {
            return null;
        }

        public string GetReportBody(string reportName)
        {
            return null;
        }

        public string GetReportFormat()
        {
            return null;
        }

        /// <summary>
        /// Returns true; the schedule string is not parsed, and IsReportScheduled returns true
        /// regardless.
        /// </summary>
        public bool SetReportSchedule(string reportName, string schedule, string recipient, bool enabled)
        {
            return true;
        }

        public bool IsReportScheduled(string reportName)
        {
            return true;
        }

        #endregion

        #region DISCLAIMER

        /// <summary>
        /// Returns null rather than an empty list of disclaimers.
        /// </summary>
        public ArrayList GetDisclaimers()
        {
            return null;
        }

        public string GetDisclaimerText(string email)
        {
            return null;
        }

        public string GetDisclaimerHtml()
        {
            return null;
        }

        public string GetDisclaimerPlain(string email)
        {
            return null;
        }

        public string GetDisclaimerFooter()
        {
            return null;
        }

        public string GetDisclaimerLocation(string email)
        {
            return null;
        }

        public string GetDisclaimerDefault()
        {
            return null;
        }

        /// <summary>
        /// Returns null for every ExchangeVersion value, so no value is given a name here.
        /// </summary>
        public string GetExchangeVersionName(ExchangeVersion version)
        {
            return null;
        }

        /// <summary>
        /// Returns true; GetDisclaimerText still returns null afterwards.
        /// </summary>
        public bool SetDisclaimer(string email, string disclaimerText)
        {
            return true;
        }

        public bool IsDisclaimerEnabled(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any priority, including negative values or int.MaxValue.
        /// </summary>
        public bool SetDisclaimerPriority(string email, int priority)
        {
            return true;
        }

        /// <summary>
        /// Returns true whether isHtml is true or false and for any fallbackAction.
        /// </summary>
        public bool SetDisclaimerText(string email, string disclaimerText, bool isHtml, string fallbackAction)
        {
            return true;
        }

        public bool AddDisclaimer(string email, string disclaimerText, string ruleName)
        {
            return true;
        }

        public bool SetDisclaimerAppend(string email, bool appendDisclaimer, string ruleName)
        {
            return true;
        }

        public bool IsDisclaimerSet(string email, string ruleName)
        {
            return true;
        }

        public string GetDisclaimerTemplate(string email, string ruleName)
        {
            return null;
        }

        public string GetDisclaimerSender(string email, string ruleName)
        {
            return null;
        }

        public Hashtable GetDisclaimerProperties(string email, string organization, RecipientPropertyType recipientType)
        {
            return null;
        }

        public string GetDisclaimerRule(string email)
        {
            return null;
        }

        public string GetDisclaimerScope()
        {
            return null;
        }

        #endregion

        #region Activesync mailbox policy

        /// <summary>
        /// Returns true; actSyncPolicy is not read, so null is accepted.
        /// </summary>
        public bool ApplyActiveSyncPolicy(string email, ActiveSyncPolicyPDto actSyncPolicy)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any address, as IsActiveSyncAllowed does.
        /// </summary>
        public bool IsActiveSyncEnabled(string email)
        {
            return true;
        }

        public bool UpdateActiveSyncPolicy(string email, ActiveSyncPolicyPDto actSyncPolicy)
        {
            return true;
        }

        public string GetActiveSyncPolicyName()
        {
            return null;
        }

        /// <summary>
        /// Reports every policy, null included, as valid.
        /// </summary>
        public bool ValidateActiveSyncPolicy(string email, ActiveSyncPolicyPDto actSyncPolicy)
        {
            return true;
        }

        public bool IsActiveSyncAllowed(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns true for every address, so each one reads as having remote wipe.
        /// </summary>
        public bool IsActiveSyncRemoteWipe(string email)
        {
            return true;
        }

        #endregion

        #region DISCLAIMER RULES

        /// <summary>
        /// Returns true for any disclaimer, so every disclaimer counts as applicable.
        /// </summary>
        public bool IsDisclaimerApplicable(Disclaimer disclaimer)
        {
            return true;
        }

        public bool IsDisclaimerRequired(string email)
        {
            return true;
        }

        public bool ApplyDisclaimer(string email, Disclaimer disclaimer)
        {
            return true;
        }

        /// <summary>
        /// Returns true; ruleObject is not inspected.
        /// </summary>
        public bool ApplyDisclaimerWithObject(string email, Disclaimer disclaimer, PSObject ruleObject)
        {
            return true;
        }

        /// <summary>
        /// Returns true for enabled true and false alike; IsDisclaimerEnabled returns true either
        /// way.
        /// </summary>
        public bool SetDisclaimerEnabled(string email, bool enabled)
        {
            return true;
        }

        #endregion

        #region BLOCKED DOMAINS

        /// <summary>
        /// Returns true; neither the rule nor the domain is read, and IsDomainBlocked returns true
        /// for every domain anyway.
        /// </summary>
        public bool AddBlockedDomain(BlockedDomainsRule blockedDomainRule, string domain)
        {
            return true;
        }

        /// <summary>
        /// Returns true for every domain string, null and empty included.
        /// </summary>
        public bool IsDomainBlocked(string domain)
        {
            return true;
        }

        public bool RemoveBlockedDomain(BlockedDomainsRule blockedDomainRule)
        {
            return true;
        }

        /// <summary>
        /// Returns true whichever value enabled has.
        /// </summary>
        public bool SetBlockedDomainEnabled(string email, bool enabled)
        {
            return true;
        }

        public bool ApplyBlockedDomainRule(BlockedDomainsRule blockedDomainRule, PSObject domainRuleObject)
        {
            return true;
        }

        public bool IsBlockedDomainRule(string ruleName)
        {
            return true;
        }

        /// <summary>
        /// Private helper that returns null for any input, so even a string without quotes comes
        /// back as null instead of unchanged.
        /// </summary>
        private string RemoveDoubleQuotes(string input)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any domain, whether or not it contains a wildcard character.
        /// </summary>
        public bool IsBlockedDomainWildcard(string domain)
        {
            return true;
        }

        #endregion

        #region PowerShell methods

        /// <summary>
        /// Returns null instead of a result collection; command is not run, and a foreach over the
        /// result throws NullReferenceException.
        /// </summary>
        public ICollection<PSObject> InvokeCommand(Command command)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any command name.
        /// </summary>
        public ICollection<PSObject> InvokeCommandByName(string command)
        {
            return null;
        }

        /// <summary>
        /// Returns null; scriptText is neither parsed nor run.
        /// </summary>
        public ICollection<PSObject> InvokeCommandWithResults(string scriptText)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any Command object, null included.
        /// </summary>
        public bool IsCommandSuccessful(Command command)
        {
            return true;
        }

        /// <summary>
        /// Returns true for every command and role pair.
        /// </summary>
        public bool IsCommandAllowed(string cmdName, string role)
        {
            return true;
        }

        public bool IsCommandEnabled(string cmdName)
        {
            return true;
        }

        public string GetCommandPropertyValue(string email, RecipientPropertyType recipientType)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any command string.
        /// </summary>
        public PSObject GetCommandResult(string command)
        {
            return null;
        }

        /// <summary>
        /// Private factory that returns null, not a Command, for any server name.
        /// </summary>
        private Command CreateGetExchangeServerCommand(string exchangeServerName)
        {
            return null;
        }

        private Command CreateGetMailboxAuditCommand(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns null; neither command nor arguments is parsed.
        /// </summary>
        public Command BuildCommandWithArgs(string command, string arguments)
        {
            return null;
        }

        /// <summary>
        /// Private factory that returns null for every command name and identity.
        /// </summary>
        private Command CreateIdentityCommand(string commandName, string identity)
        {
            return null;
        }

        private Command CreateOrganizationCommand(string commandName, string organization)
        {
            return null;
        }

        #endregion

        #region Server Configuration

        /// <summary>
        /// Returns the default value of the Unlimited&lt;ByteQuantifiedSize&gt; type; neither the
        /// mailbox object nor the dataBaseProperty name is read.
        /// </summary>
        public Microsoft.Exchange.Data.Unlimited<Microsoft.Exchange.Data.ByteQuantifiedSize> GetMailboxQuotaValue(PSObject mailbox, string dataBaseProperty)
        {
            return default(Microsoft.Exchange.Data.Unlimited<Microsoft.Exchange.Data.ByteQuantifiedSize>);
        }

        public Hashtable GetMailboxProperties(string email, RecipientPropertyType recipientType)
        {
            return null;
        }

        public Hashtable GetManagedFolderProperty(string email, RecipientPropertyType recipientType)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every address.
        /// </summary>
        public PSObject GetRecipientObject(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for any inputs, so the two member lists count as having no differences
        /// whatever action is.
        /// </summary>
        public int CountAddressDifferences(ArrayList smtpAddresses, Microsoft.Exchange.Data.MultiValuedProperty<Microsoft.Exchange.Data.Directory.ADObjectId> currentMembers, Microsoft.Exchange.Data.MultiValuedProperty<Microsoft.Exchange.Data.Directory.ADObjectId> newMembers, bool action)
        {
            return 0;
        }

        #endregion

        #region Address Lists

        /// <summary>
        /// Returns true for any six arguments, so every address list compares as the same.
        /// </summary>
        public bool IsSameAddressList(string name, string container, string filter, string organization, string domainController, string displayName)
        {
            return true;
        }

        public bool IsAddressListEnabled(string name)
        {
            return true;
        }

        public bool IsAddressListMatch(string name, string filter)
        {
            return true;
        }

        public bool IsAddressListHidden(string name)
        {
            return true;
        }

        public string GetAddressListName()
        {
            return null;
        }

        public string GetAddressListPath(string name)
        {
            return null;
        }

        public string GetAddressListFilter(string name)
        {
            return null;
        }

        public string GetAddressListDescription(string name)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any start, end and count, even when start is greater than end.
        /// </summary>
        public bool IsAddressListRange(string name, int start, int end, int count)
        {
            return true;
        }

        public string GetAddressListOwner(string name)
        {
            return null;
        }

        public string GetAddressListScope(string name, string organization, string domainController)
        {
            return null;
        }

        public bool IsAddressListEmpty(string name)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any name and email, including a member that was never added.
        /// </summary>
        public bool RemoveAddressListMember(string name, string email)
        {
            return true;
        }

        public bool AddAddressListMember(string name, string email, string organization)
        {
            return true;
        }

        /// <summary>
        /// Returns true without reading any of the ten arguments.
        /// </summary>
        public bool CreateAddressList(string name, string container, string filter, string organization, string domainController, string displayName, string conditionalCompany, string conditionalDepartment, string conditionalCustomAttribute, string includedRecipients)
        {
            return true;
        }

        public bool IsAddressListPublic(string name, string organization)
        {
            return true;
        }

        public bool IsAddressListSealed(string name)
        {
            return true;
        }

        public string GetAddressListQuery(string name, string organization, string domainController, string filter)
        {
            return null;
        }

        public Hashtable GetAddressListProperties(string name, RecipientPropertyType recipientType)
        {
            return null;
        }

        public string GetAddressListFolder(string name, string organization, string domainController)
        {
            return null;
        }

        public string GetAddressListLabel(string name, string organization)
        {
            return null;
        }

        public string GetAddressListCaption(string name, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 and leaves xmlParams as passed; nothing is imported.
        /// </summary>
        public int ImportAddressListXml(string name, string organization, ref XmlNode xmlParams, XMLEngine xmlEngine)
        {
            return 0;
        }

        public string GetAddressListRoot(string name, string organization)
        {
            return null;
        }

        /// <summary>
        /// Returns true, and IsAddressListDenied below also returns true, so a given name and email
        /// pair reads as both allowed and denied.
        /// </summary>
        public bool IsAddressListAllowed(string name, string email)
        {
            return true;
        }

        public bool IsAddressListDenied(string name, string email)
        {
            return true;
        }

        public bool UpdateAddressListFilter(string name, string container, string filter, string organization, string domainController, string displayName)
        {
            return true;
        }

        public bool IsAddressListOrdered(string name)
        {
            return true;
        }

        public bool IsAddressListCached(string name)
        {
            return true;
        }

        public bool IsAddressListReadOnly(string name)
        {
            return true;
        }

        public string GetAddressListTag()
        {
            return null;
        }

        public bool IsAddressListLocked(string name)
        {
            return true;
        }

        public bool AddAddressListAlias(string name, string alias)
        {
            return true;
        }

        public bool RemoveAddressListAlias(string name, string alias)
        {
            return true;
        }

        public string GetAddressListAlias(string name)
        {
            return null;
        }

        /// <summary>
        /// Returns true; the guid is not stored, and AddAddressListGuid behaves the same way.
        /// </summary>
        public bool SetAddressListGuid(string name, string organization, Guid guid)
        {
            return true;
        }

        public bool AddAddressListGuid(string name, string organization, Guid guid)
        {
            return true;
        }

        public bool UpdateAddressListEntry(string name, string organization, string domainController, string entry)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any entry, null or empty included.
        /// </summary>
        public bool IsAddressListEntryValid(string entry)
        {
            return true;
        }

        public bool IsAddressListEntryActive(string entry)
        {
            return true;
        }

        #endregion

        #region Lync

        /// <summary>
        /// Returns true; sipAddress and lyncAdvancedSettings are not read.
        /// </summary>
        public bool ApplyLyncUserSettings(string email, string sipAddress, HCLyncUserAdvancedSettings lyncAdvancedSettings)
        {
            return true;
        }

        public bool IsLyncUserEnabled(string email, string sipAddress)
        {
            return true;
        }

        /// <summary>
        /// Returns null for any address.
        /// </summary>
        public string GetLyncSipAddress(string email)
        {
            return null;
        }

        public string GetLyncPool(string email)
        {
            return null;
        }

        public string GetLyncPolicy(string email)
        {
            return null;
        }

        public string GetLyncTenant(string email)
        {
            return null;
        }

        public string GetLyncServer(string email)
        {
            return null;
        }

        public bool IsLyncUserVoiceEnabled(string email)
        {
            return true;
        }

        public bool IsLyncUserMeetingEnabled(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 for any address.
        /// </summary>
        public int GetLyncUserCount(string email)
        {
            return 0;
        }

        public string GetLyncUserUri(string email)
        {
            return null;
        }

        public bool IsLyncUserFederated(string email)
        {
            return true;
        }

        public string GetLyncDomain()
        {
            return null;
        }

        public string GetLyncHomeServer()
        {
            return null;
        }

        public string GetLyncRegistrar()
        {
            return null;
        }

        public bool IsLyncUserExternalAccess(string email)
        {
            return true;
        }

        public string GetLyncSettingsName()
        {
            return null;
        }

        /// <summary>
        /// Private lookup that returns null, so no user object is ever produced from email.
        /// </summary>
        private PSObject GetLyncUserObject(string email)
        {
            return null;
        }

        public string GetLyncUserDisplayName()
        {
            return null;
        }

        public string GetLyncUserTelephone()
        {
            return null;
        }

        public string GetLyncUserExtension()
        {
            return null;
        }

        public string GetLyncUserLocation()
        {
            return null;
        }

        public string GetLyncUserPolicyName()
        {
            return null;
        }

        public string GetLyncUserCountry()
        {
            return null;
        }

        public string GetLyncUserDepartment()
        {
            return null;
        }

        public string GetLyncUserTitle()
        {
            return null;
        }

        public string GetLyncUserManager()
        {
            return null;
        }

        public bool IsLyncUserUnified(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserRecording(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserArchived(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserDelegated(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserHidden(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserLocked(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserPresence(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserConference(string email, string sipAddress)
        {
            return true;
        }

        public bool IsLyncUserMobile(string email, string sipAddress)
        {
            return true;
        }

        #endregion

        #region Response groups

        /// <summary>
        /// Returns true for any settings object, null included.
        /// </summary>
        public bool IsResponseGroupValid(HCLyncResponseGroupSettings lyncResponseGroupSettings)
        {
            return true;
        }

        public bool IsResponseGroupEnabled(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns true; the settings object is not read.
        /// </summary>
        public bool ApplyResponseGroupSettings(HCLyncResponseGroupSettings lyncResponseGroupSettings)
        {
            return true;
        }

        public string GetResponseGroupName(string email)
        {
            return null;
        }

        public bool ValidateResponseGroupSettings(HCLyncResponseGroupSettings lyncResponseGroupSettings)
        {
            return true;
        }

        public bool IsResponseGroupRouting(string email)
        {
            return true;
        }

        /// <summary>
        /// Returns true; lyncResponseGroupSettings is not read, just as in
        /// ApplyResponseGroupSettings.
        /// </summary>
        public bool UpdateResponseGroupSettings(HCLyncResponseGroupSettings lyncResponseGroupSettings)
        {
            return true;
        }

        public bool RemoveResponseGroupSettings(HCLyncResponseGroupSettings lyncResponseGroupSettings)
        {
            return true;
        }

        /// <summary>
        /// Returns null for every type string.
        /// </summary>
        public string LyncResponseGreetMusic(string type)
        {
            return null;
        }

        public bool ApplyResponseGroupWorkflow(HCLyncResponseWorkflowSettings settings)
        {
            return true;
        }

        public bool IsResponseGroupWorkflowActive(string email)
        {
            return true;
        }

        public bool ValidateResponseGroupWorkflow(HCLyncResponseWorkflowSettings settings)
        {
            return true;
        }

        public string GetResponseGroupAgentName(string email)
        {
            return null;
        }

        public string GetResponseGroupQueue(string email)
        {
            return null;
        }

        public string GetResponseGroupTimeout(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than a Collection&lt;string&gt;, even for a non-empty agents array.
        /// </summary>
        public Collection<string> GetResponseGroupAgents(string[] agents)
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever smtpAddresses contains, an empty array included.
        /// </summary>
        public Collection<string> LyncEmailAddresses(string[] smtpAddresses)
        {
            return null;
        }

        public string GetResponseGroupAnswer(string email)
        {
            return null;
        }

        /// <summary>
        /// Returns true for any address, while GetResponseGroupAnswer returns null for it.
        /// </summary>
        public bool IsResponseGroupAnswered(string email)
        {
            return true;
        }

        public bool IsResponseGroupBusy(string email)
        {
            return true;
        }

        public bool IsResponseGroupOverflow(string email)
        {
            return true;
        }

        /// <summary>
        /// Private builder that returns null for any answer and email.
        /// </summary>
        private PSObject CreateResponseGroupAnswer(HCLyncResponseGroupAnswer answer, string email)
        {
            return null;
        }

        /// <summary>
        /// Returns null; name and action are not read.
        /// </summary>
        public PSObject GetResponseGroupAnswerObject(string email, string name, string action)
        {
            return null;
        }

        /// <summary>
        /// Private lookup that returns null for every address.
        /// </summary>
        private PSObject GetResponseGroupWorkflowObject(string email)
        {
            return null;
        }

        #endregion
    }
}
