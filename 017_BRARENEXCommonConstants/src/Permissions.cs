/*
 * Collects permission keys as public const strings, most built from a group prefix, a hyphen and
 * an action name, such as Plan-AddPlan. Keys sit together by feature: creation actions first, then
 * list views, then detail reads for mailboxes, lists, contacts, Skype users, public folders and
 * resource mailboxes. The field name is only a handle; the string value is what leaves this class,
 * and in several places the two differ. Because the members are const, a changed value reaches
 * other assemblies only once they are recompiled.
 */
namespace BRARENEX.Common.Constants
{
    public class Permissions
    {
        /// <summary>
        /// A single hyphen with no spaces joins prefix and action; every entry outside the
        /// ExchangeMailbox region has this shape.
        /// </summary>
        public const string AddVLAN = "VLANs-AddVLAN";

        /// <summary>
        /// Mail domains and DNS sit in one block but use different prefixes, MailDomains and Dns.
        /// </summary>
        public const string AddMailDomain = "MailDomains-AddMailDomain";
        public const string AddResellerDns = "Dns-AddResellerDns";
        public const string AddDnsZone = "Dns-AddDnsZone";

        /// <summary>
        /// Billing keys mix two prefixes: BillingConfig for configuration entries and Users for the
        /// per-user settings read.
        /// </summary>
        public const string GetBillingConfig = "BillingConfig-GetBillignConfig";
        public const string GetUserBillingSettings = "Users-GetUserBillingSettings";
        public const string GetOwnerBillingConfig = "BillingConfig-GetOwnerBillignConfig";
        public const string AddOrUpdateBillingConfig = "BillingConfig-AddOrUpdateBillingConfig";

        /// <summary>
        /// All five use the Report prefix; the last value ends in GetUserbillingStats, without the
        /// TowardOwner part of its field name.
        /// </summary>
        public const string GetOwnerIncomeStats = "Report-GetOwnerIncomeStats";
        public const string GetOwnerInvoiceStats = "Report-GetOwnerInvoiceStats";
        public const string GetUserInvoiceStats = "Report-GetUserInvoiceStats";
        public const string GetUserWalletStats = "Report-GetUserWalletStats";
        public const string GetUserbillingStatsTowardOwner = "Report-GetUserbillingStats";

        /// <summary>
        /// The Configurations prefix is shared with the device notification and two-factor entries
        /// further down.
        /// </summary>
        public const string UpdatePasswordComplexity = "Configurations-UpdatePasswordComplexity";

        public const string AddCustomField = "CustomFields-AddCustomField";

        public const string AddCustomMenu = "MenuItems-AddCustomMenu";

        public const string AddSubadmins = "Users-AddSubadmins";

        public const string GetApplicationPool = "Websites-GetApplicationPool";

        public const string UpdateCurrency = "BillingConfig-UpdateCurrency";

        public const string DeleteGateway = "Gateway-DeleteGateway";

        /// <summary>
        /// The action part carries a ByUser suffix that the field name leaves off.
        /// </summary>
        public const string SaveDedicatedServerSetting = "CustomerSettings-SaveDedicatedServerSettingByUser";

        public const string GetAllDownServers = "Servers-GetAllDownServers";

        /// <summary>
        /// Uses prefix WebsiteIO and action Upload, not the Websites prefix of AddWebsite and
        /// GetApplicationPool.
        /// </summary>
        public const string UploadWebsiteFiles = "WebsiteIO-Upload";

        /// <summary>
        /// Plans use the Plan prefix, while sold plans have their own SoldPlan prefix.
        /// </summary>
        public const string AddPlan = "Plan-AddPlan";
        public const string UpdatePlan = "Plan-UpdatePlan";
        public const string GetAllPlans = "Plan-GetAllPlans";
        public const string GetAllSoldPlans = "SoldPlan-GetAllSoldPlans";

        /// <summary>
        /// The Users prefix is also used by GetUserBillingSettings, AddSubadmins and AddUser.
        /// </summary>
        public const string GetAllUsers = "Users-GetAllUsers";

        public const string GetAllTickets = "Tickets-GetAllTickets";

        public const string GetSentMessages = "MessageCenter-GetSentMessages";
        public const string GetReceievedMessages = "MessageCenter-GetReceivedMessages";

        public const string AddUser = "Users-AddUser";

        public const string AddWebsite = "Websites-AddWebsite";

        public const string AddVirtualMachine = "VirtualMachine-AddVirtualMachine";

        /// <summary>
        /// Skype creation keys each use their own object prefix, except the organization key, which
        /// falls under Organizations.
        /// </summary>
        public const string AddSkypeUser = "SkypeUser-AddSkypeUser";
        public const string AddSkypeSipDomain = "SkypeSipDomain-AddSkypeSipDomain";
        public const string AddSkypeResponseGroup = "SkypeGroup-AddSkypeResponseGroup";
        public const string AddSkypeResponseQueue = "SkypeQueue-AddSkypeResponseQueue";
        public const string AddSkypeWorkflow = "SkypeWorkflow-AddSkypeWorkflow";
        public const string AddSkypeOrganization = "Organizations-AddSkypeOrganization";

        /// <summary>
        /// SharePoint follows the same split: per-object prefixes plus one Organizations entry.
        /// </summary>
        public const string AddSharePointUser = "SharePointUser-AddSharePointUser";
        public const string AddSharePointOrganization = "Organizations-AddSharePointOrganization";
        public const string AddSharePointGroup = "SharePointGroup-AddSharePointGroup";

        /// <summary>
        /// Exchange creation keys repeat the object name in both prefix and action; the mailbox key
        /// uses the shorter ExgMailbox form in both parts.
        /// </summary>
        public const string AddExchangeMailDisclaimer = "ExchangeMailDisclaimer-AddExchangeMailDisclaimer";
        public const string AddExchangeBlockedDomainRule = "ExchangeBlockedDomainRule-AddExchangeBlockedDomainRule";
        public const string AddExchangeJournalRule = "ExchangeJournalRule-AddExchangeJournalRule";
        public const string AddExchangePublicFolder = "ExchangePublicFolder-AddExchangePublicFolder";
        public const string AddExchangeMailContact = "ExchangeMailContact-AddExchangeMailContact";
        public const string AddExgMailbox = "ExgMailbox-AddExgMailbox";
        public const string AddExchangeDistributionList = "ExchangeDistributionList-AddExchangeDistributionList";
        public const string AddExchangeResourceMailbox = "ExchangeResourceMailbox-AddExchangeResourceMailbox";

        /// <summary>
        /// Organization-level creation shares the Organizations prefix, while directory users,
        /// groups and contacts share ActiveDirectoryObject.
        /// </summary>
        public const string AddOrganization = "Organizations-AddOrganization";
        public const string AddCResource = "CResource-AddCResource";
        /// <summary>
        /// Here Edit maps to an Update action in the value.
        /// </summary>
        public const string EditCResource = "CResource-UpdateCResource";
        public const string AddActiveDirectoryOrganization = "Organizations-AddActiveDirectoryOrganization";
        public const string AddActiveDirectoryUser = "ActiveDirectoryObject-AddActiveDirectoryUser";
        public const string AddActiveDirectoryGroup = "ActiveDirectoryObject-AddActiveDirectoryGroup";
        public const string AddActiveDirectoryContact = "ActiveDirectoryObject-AddActiveDirectoryContact";

        /// <summary>
        /// The action is the short AddEndpoint rather than the full field name.
        /// </summary>
        public const string AddExchangeHybridEndpoint = "ExchangeHybridEndpoint-AddEndpoint";

        /// <summary>
        /// Although the field name starts with Get, the value names a save action on device
        /// notification settings.
        /// </summary>
        public const string GetUserDeviceConfiguration = "Configurations-SaveDeviceNotificationSetting";

        /// <summary>
        /// The value puts UpdateClickApp under DisplaySettings, reversing the word order of the
        /// field name.
        /// </summary>
        public const string ClickAppUpdate = "DisplaySettings-UpdateClickApp";
        public const string Save2FactorAuthConfiguration = "Configurations-Save2FactorAuthSettings";

        /// <summary>
        /// Transport rules have this creation key here and a list key, GetAllExchangeTransportRule,
        /// further down.
        /// </summary>
        public const string AddExchangeTransportRule = "ExchangeTransportRule-AddExchangeTransportRule";

        #region ExchangeMailbox
        /// <summary>
        /// These three values have no prefix or hyphen. Each equals only the action part of a
        /// prefixed key above; for example, AddExchangeMailbox holds the text that follows the
        /// hyphen in AddExgMailbox, so the two strings differ.
        /// </summary>
        public const string AddExchangeMailbox = "AddExgMailbox";
        public const string AddExgDistributionList = "AddExchangeDistributionList";
        public const string AddExgMailContact = "AddExchangeMailContact";
        #endregion

        #region For List View
        /// <summary>
        /// Keys for the list pages, one per Exchange object kind, mostly under the same prefix as
        /// that kind's creation key. Mail domains use ExchangeMailDomains here instead of
        /// MailDomains.
        /// </summary>
        public const string GetAllExgMailboxs = "ExgMailbox-GetAllExgMailboxs";
        public const string GetAllExchangeDistributionLists = "ExchangeDistributionList-GetAllExchangeDistributionLists";
        public const string GetAllExchangeMailContacts = "ExchangeMailContact-GetAllExchangeMailContacts";
        public const string GetAllExchangeMailDomains = "ExchangeMailDomains-GetAllExchangeMailDomains";
        public const string GetAllExchangeResourceMailboxs = "ExchangeResourceMailbox-GetAllExchangeResourceMailboxs";
        public const string GetAllExchangePublicFolders = "ExchangePublicFolder-GetAllExchangePublicFolders";
        public const string GetAllExchangeJournalRules = "ExchangeJournalRule-GetAllExchangeJournalRules";
        /// <summary>
        /// The only key in this block whose action lacks the word All.
        /// </summary>
        public const string GetExchangeBlockedDomainRules = "ExchangeBlockedDomainRule-GetExchangeBlockedDomainRules";
        public const string GetAllExchangeMailDisclaimers = "ExchangeMailDisclaimer-GetAllExchangeMailDisclaimers";
        #endregion

        /// <summary>
        /// Sync and delete act on whole organizations and also use the Organizations prefix.
        /// </summary>
        public const string TriggerOrganizationSync = "Organizations-TriggerOrganizationSync";
        public const string DeleteExchangeOrganization = "Organizations-DeleteExchangeOrganization";

        public const string GetAllExchangeTransportRule = "ExchangeTransportRule-GetAllExchangeTransportRule";

        /// <summary>
        /// The value asks whether list object mode is enabled, while the field name says Get.
        /// </summary>
        public const string GetListObjectMode = "Organizations-IsListObjectModeEnabled";

        #region User Mailbox Permisisons
        /// <summary>
        /// Detail reads for a single user mailbox; every key here uses the ExgMailbox prefix.
        /// </summary>
        public const string GetUserMailboxGeneralProperties = "ExgMailbox-GetUserMailboxGeneralProperties";
        public const string GetUserMailboxAdvancedProperties = "ExgMailbox-GetUserMailboxAdvancedProperties";
        public const string UpdateRetentionPolicySettings = "ExgMailbox-UpdateRetentionPolicySettings";
        public const string GetEmailSignature = "ExgMailbox-GetEmailSignature";
        public const string GetExgMailboxDetails = "ExgMailbox-GetExgMailboxDetails";
        public const string GetUserSendOnBehalfUsers = "ExgMailbox-GetUserSendOnBehalfUsers";
        /// <summary>
        /// The actions of this key, the SendAs key and the forwarding key reappear unchanged under
        /// the resource-mailbox prefix below, so only the prefix keeps each pair distinct.
        /// </summary>
        public const string GetUserFullAccessPermission = "ExgMailbox-GetUserFullAccessPermission";
        public const string GetUserSendAsPermission = "ExgMailbox-GetUserSendAsPermission";
        public const string GetUserAcceptedSenders = "ExgMailbox-GetUserAcceptedSenders";
        public const string GetUserRejectedSenders = "ExgMailbox-GetUserRejectedSenders";
        public const string GetUserForwardingAddress = "ExgMailbox-GetUserForwardingAddress";
        public const string GetMailboxAutoReplyConfiguration = "ExgMailbox-GetMailboxAutoReplyConfiguration";
        public const string GetArchiveMailboxSettings = "ExgMailbox-GetArchiveMailboxSettings";
        public const string GetPstQueuedOp = "ExgMailbox-GetPstQueuedOp";
        public const string GetAccountExpiryDate = "ExgMailbox-GetAccountExpiryDate";
        #endregion

        #region List Permisisons

        /// <summary>
        /// Distribution list detail reads. GetListMembers holds GetExchangeListMembers and
        /// GetListAdministrator holds GetExchangeListsByAdministrator, so both values differ from
        /// their field names.
        /// </summary>
        public const string GetListProperties = "ExchangeDistributionList-GetListProperties";
        public const string GetListMembers = "ExchangeDistributionList-GetExchangeListMembers";
        public const string GetListAcceptedSenders = "ExchangeDistributionList-GetListAcceptedSenders";
        public const string GetListRejectedSenders = "ExchangeDistributionList-GetListRejectedSenders";
        public const string GetListSendOnBehalfUsers = "ExchangeDistributionList-GetListSendOnBehalfUsers";
        public const string GetListSendAsPermission = "ExchangeDistributionList-GetListSendAsPermission";
        public const string GetListEmailAddresses = "ExchangeDistributionList-GetListEmailAddresses";
        public const string GetListAdministrator = "ExchangeDistributionList-GetExchangeListsByAdministrator";

        #endregion

        #region MailContact Permissions

        /// <summary>
        /// Mail contact detail reads, all under ExchangeMailContact, with actions matching field
        /// names one to one.
        /// </summary>
        public const string GetMailContactGeneralSettings = "ExchangeMailContact-GetMailContactGeneralSettings";
        public const string GetMailContactAdvancedSettings = "ExchangeMailContact-GetMailContactAdvancedSettings";
        public const string GetMailContactEmailAddresses = "ExchangeMailContact-GetMailContactEmailAddresses";
        public const string GetMailContactAcceptedSenders = "ExchangeMailContact-GetMailContactAcceptedSenders";
        public const string GetMailContactRejectedSenders = "ExchangeMailContact-GetMailContactRejectedSenders";

        #endregion

        #region SkypeUser Permissions
        /// <summary>
        /// Mixes Get and Update actions under the SkypeUser prefix, with each value matching its
        /// field name.
        /// </summary>
        public const string GetSkypeUserProperties = "SkypeUser-GetSkypeUserProperties";
        public const string UpdateSkypeUserTelephonySettings = "SkypeUser-UpdateSkypeUserTelephonySettings";
        public const string UpdateSkypeUserPolicySettings = "SkypeUser-UpdateSkypeUserPolicySettings";
        public const string GetSkypeUserForwardingSettings = "SkypeUser-GetSkypeUserForwardingSettings";
        public const string GetSkypeUserPinPolicySettings = "SkypeUser-GetSkypeUserPinPolicySettings";
        #endregion

        #region PublicFolder Permissions
        /// <summary>
        /// Field names shorten PublicFolder to PF and use Settings, while the values keep the long
        /// forms and use Properties.
        /// </summary>
        public const string GetPFGeneralSettings = "ExchangePublicFolder-GetExchangePublicFolderGeneralProperties";
        public const string GetPFAdvancedSettings = "ExchangePublicFolder-GetExchangePublicFolderAdvancedProperties";
        public const string GetPFEmailAddresses = "ExchangePublicFolder-GetPublicFolderEmailAddresses";
        public const string GetPFAcceptedSenders = "ExchangePublicFolder-GetPublicFolderAcceptedSenders";
        public const string GetPFRejectedSenders = "ExchangePublicFolder-GetPublicFolderRejectedSenders";
        public const string GetPFFordardingAddress = "ExchangePublicFolder-GetPublicFolderForwardingAddress";
        public const string GetPFPermissions = "ExchangePublicFolder-GetExchangePublicFolderPermissions";
        #endregion

        #region Resource Mailbox
        /// <summary>
        /// Resource mailbox detail reads under ExchangeResourceMailbox. Several actions reuse
        /// user-mailbox or list wording; for example, the memberships key holds
        /// GetAllListsOfUserMailbox.
        /// </summary>
        public const string GetResourceMailboxGeneralProperties = "ExchangeResourceMailbox-GetExchangeResourceMailboxGeneralProperties";
        public const string GetResourceMailboxAdvancedProperties = "ExchangeResourceMailbox-GetExchangeResourceMailboxAdvancedProperties";
        public const string GetResourceMailboxEmailAddresses = "ExchangeResourceMailbox-GetResourceMailboxEmailAddresses";
        public const string GetResourceMailboxMemberships = "ExchangeResourceMailbox-GetAllListsOfUserMailbox";
        public const string GetResourceMailboxSendOnBehalfUsers = "ExchangeResourceMailbox-GetResourceMailboxSendOnBehalfUsers";
        /// <summary>
        /// Same action text as the ExgMailbox full-access key; only the prefix separates the two.
        /// </summary>
        public const string GetResourceMailboxFullAccessPermission = "ExchangeResourceMailbox-GetUserFullAccessPermission";
        public const string GetResourceMailboxSendAsPermission = "ExchangeResourceMailbox-GetUserSendAsPermission";
        public const string GetResourceMailboxAcceptedSenders = "ExchangeResourceMailbox-GetResourceMailboxAcceptedSenders";
        public const string GetResourceMailboxRejectedSenders = "ExchangeResourceMailbox-GetResourceMailboxRejectedSenders";
        public const string GetResourceMailboxForwardingAddress = "ExchangeResourceMailbox-GetUserForwardingAddress";
        public const string GetResourceMailboxArchiveSettings = "ExchangeResourceMailbox-GetArchiveResourceMailboxSettings";
        public const string GetResourceMaiboxPolicySettings = "ExchangeResourceMailbox-GetResourceMaiboxPolicySettings";
        /// <summary>
        /// The delegates value reorders the words as GetDelegatesForResourceMailbox.
        /// </summary>
        public const string GetResourceMaiboxDelegates = "ExchangeResourceMailbox-GetDelegatesForResourceMailbox";
        /// <summary>
        /// Three policy user lists, out of policy, book-in and request-in, each with a separate
        /// key.
        /// </summary>
        public const string GetResourceMailboxOutPolicyUsers = "ExchangeResourceMailbox-GetResourceMailboxOutPolicyUsers";
        public const string GetResourceMailboxBookInPolicyUsers = "ExchangeResourceMailbox-GetResourceMailboxBookInPolicyUsers";
        public const string GetResourceMailboxRequestInPolicyUsers = "ExchangeResourceMailbox-GetResourceMailboxRequestInPolicyUsers";
        #endregion
    }
}
