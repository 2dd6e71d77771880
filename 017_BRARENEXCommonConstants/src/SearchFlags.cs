/*
 * Defines named string constants, grouped by feature area in nested classes, that other code
 * compares against or passes along as search modes, operation flags, status words and display
 * labels. Nearly every value is a compile-time const, so its text is copied into each calling
 * assembly, and an edit here only reaches callers that are rebuilt. OrganizationDelete differs: it
 * holds static fields that its static constructor fills on first use, so those values are read at
 * run time. Nothing here validates or normalizes input, so whether a flag matches depends on the
 * caller's comparison, and exact casing and spelling matter. Several areas reuse the same text
 * under different names.
 */
namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Serves only as a container for the nested classes, reached as SearchFlags.Mailbox.User and
    /// so on. It is not static, so it can be instantiated, but an instance carries no state because
    /// every member is a nested type.
    /// </summary>
    public class SearchFlags
    {
        /// <summary>
        /// Quota and usage report flags. Most are upper snake case, but casing varies across
        /// members, so a case-sensitive match has to use each value exactly as written.
        /// </summary>
        public static class QuotaReport
        {
            public const string RemainingQuota = "REMAINING_QUOTA";
            public const string ResourceQuota = "RESOURCE_QUOTA";
            public const string ConsumedQuota = "CONSUMED_RESOURCE_QUOTA";
            /// <summary>
            /// DailyUsage and MonthlyUsage hold the same text as AuditLogReport.DailyUsage and
            /// AuditLogReport.MonthlyUsage, so an equality test against either pair accepts the
            /// same input.
            /// </summary>
            public const string DailyUsage = "DAILY_USAGE";
            public const string MonthlyUsage = "MONTHLY_USAGE";
            public const string PanelSummary = "PANELSUMMARY";
            /// <summary>
            /// "ADVANCESettings" differs from EmailSettings.AdvanceSettings ("ADVANCESETTINGS")
            /// only in case. An ordinal comparison treats them as two flags, while an
            /// OrdinalIgnoreCase comparison treats them as one.
            /// </summary>
            public const string AdvanceSettings = "ADVANCESettings";
            public const string Between = "BETWEEN";
            public const string FilterOperations = "FILTEROPERSTIONS";
            //automation operations
            public const string AreResourcesAllocated = "ARE_RESOURCES_ALLOCATED";
        }

        public static class DynamicReports
        {
            public const string DeleteFilter = "DELETEFILTER";
        }

        public static class SortOrder
        {
            /// <summary>
            /// Only the descending direction has a constant in this class.
            /// </summary>
            public const string DESC = "DESC";

        }
        public static class EmailSettings
        {
            public const string AdvanceSettings = "ADVANCESETTINGS";
            public const string AdvanceSettingsDelete = "ADVANCESETTINGSDELETE";
        }
        public static class IpAddress
        {
            /// <summary>
            /// The same member name in Websites holds "UPDATEIPADDRESS", not "UPDATEIPFORVM", so
            /// always qualify UpdateIPAddress by its containing class.
            /// </summary>
            public const string UpdateIPAddress = "UPDATEIPFORVM";
            public const string UpdateUserId = "UPDATEUSERID";
            /// <summary>
            /// "USERONLY" here matches Skype.UserOnly. DomainRegistrant.UserOnly ("USER_ONLY") and
            /// Office365.UserOnly ("UserOnly") are different strings.
            /// </summary>
            public const string UserOnly = "USERONLY";
            public const string UnassignedOnly = "UNASSIGNEDONLY";
        }
        public static class MacAddress
        {
            public const string UpdateMacAddress = "UPDATEMACFORVM";
            public const string UnassignedMac = "UNASSIGNEDMAC";
        }
        public static class BillingConfig
        {
            public const string Currency = "CURRENCY";
            /// <summary>
            /// The value is "DESCENDANT", so code that matches raw input must compare against that
            /// text, not the member name.
            /// </summary>
            public const string ChildUsersProfiles = "DESCENDANT";
            public const string InvoiceItemNullWithCancelled = "INVOICE_ITEM_NULL_WITH_CANCELLED";
            public const string ItemTaxRules = "ITEM_TAX_RULE";
        }
        public static class AdvancedDelete
        {
            public const string OpeartionStatus = "OPERATION_STATUS";
            /// <summary>
            /// Same text as QueuedOperation.OwnerFree, so either constant matches the same flag.
            /// </summary>
            public const string OwnerFree = "OWNER_FREE";
        }
        public static class MoveWebsite
        {
            public const string MoveWebsites = "MOVE_WEBSITE";
            public const string UpdateSSLPath = "UPDATE_SLL_PATH";
            public const string UpdateFTPPath = "UPDATE_FTP_PATH";
        }
       
        public static class TroubleTicket
        {
            /// <summary>
            /// Client is upper case, while Open and Close use mixed case, and Close holds "Closed".
            /// A status check built from these constants therefore compares against "Open" or
            /// "Closed".
            /// </summary>
            public const string Client = "CLIENT";
            public const string Open = "Open";
            public const string Close = "Closed";
        }
        public static class Plans
        {
            public const string SwitchPlan = "SWITCH_PLAN";
            public const string ImportPlan = "IMPORT_PLAN";
            public const string CopyPlan = "COPY_PLAN";
            public const string PlansToPurchase = "PLANS_TO_PURCHASE";
            /// <summary>
            /// Unlike its neighbours, this value is PascalCase text rather than upper snake case,
            /// so it has to be matched exactly as written.
            /// </summary>
            public const string UpdateSoldPlanBillingDetails = "UpdateSoldPlanBillingDetails";
        }
        public static class CustomFelds
        {
            /// <summary>
            /// Both profile values are lower case: "general" and "billing".
            /// </summary>
            public const string GeneralProfile = "general";
            public const string BillingProfile = "billing";
        }
        public static class MailDomains
        {
            public const string ByName = "BYNAME";
            public const string TransferMailDomain = "TRANSFERMAILDOMAIN";
            /// <summary>
            /// ExactMatch and OrganizationOnly both hold "ORGANIZATION_ONLY", so they can't both be
            /// case labels in one switch (a duplicate-label compile error), and any test for one
            /// also matches the other. MailDomainExactMatch adds the "_EXACT" suffix, making it a
            /// distinct value.
            /// </summary>
            public const string ExactMatch = "ORGANIZATION_ONLY";
            public const string MailDomainExactMatch = "ORGANIZATION_ONLY_EXACT";
            public const string AddDL = "ADDDISTRIBUTIONLIST";
            public const string UpdateDL = "UPDATEDISTRIBUTIONLIST";
            public const string DeleteDL = "DELETEDISTRIBUTIONLIST";
            public const string OrganizationOnly = "ORGANIZATION_ONLY";
        }
        public static class Billing
        {
            /// <summary>
            /// DueAlert and Reminder hold PascalCase phrases ("UpdateAlertFlag",
            /// "UpdateReminderFlag"), while the schedule values below are upper case words.
            /// </summary>
            public const string DueAlert = "UpdateAlertFlag";
            public const string Reminder = "UpdateReminderFlag";
            public const string Daily = "DAILY";
            public const string Weekly = "WEEKLY";
            public const string Monthly = "MONTHLY";
            public const string UnbilledUsers = "UNBILLED_USERS";

        }
        public static class Gateway
        {
            public const string HtmlBased = "HTML_BASED";
            public const string NonHtmlBased = "NON_HTML_BASED";
        }
        public static class Notification
        {
            public const string Delete = "DELETE";
            public const string ReadAll = "READ_ALL";
            public const string SentAll = "SENT_ALL";
            public const string NotSent = "NOT_SENT";
        }
        public static class ControlServer
        {
            /// <summary>
            /// The casing inside these values is mixed ("All_CONTROL_SERVER",
            /// "All_Provisioning_Server"), so a case-sensitive comparison must reproduce it
            /// exactly.
            /// </summary>
            public const string AllServers = "All_CONTROL_SERVER";
            public const string AllProvisioningServers = "All_Provisioning_Server";
            public const string ApiAdmin = "APIADMIN";
            public const string AvailableServers = "AVAILABLE_FOR_LICENSING";
        }
        public static class Mailbox
        {
            /// <summary>
            /// The value is "EnableDisable", which differs from ExchangeServer.EnableDisable
            /// ("ENABLE_DISABLE"). A flag written with one constant is not equal to the other.
            /// </summary>
            public const string EnableDisbale = "EnableDisable";
            /// <summary>
            /// User is upper case, while Shared and Journal are capitalized words. A case-sensitive
            /// comparison against mailbox kinds must follow each value's own casing.
            /// </summary>
            public const string User = "USER";
            public const string Shared = "Shared";
            public const string Journal = "Journal";
            public const string ServerOnly = "SERVERONLY";
            public const string DisabledMailbox = "DISABLED_MAILBOX";
            public const string MailboxWithProtocolDetails = "MAILBOX_PROTOCOL_DETAILS";
            public const string UpdatePSTRequestName = "UPDATE_PST_REQUEST_NAME";
            /// <summary>
            /// The bulk policy keys are lower case, like most keys in BulkMailboxProperties.
            /// </summary>
            public const string BulkOWAPolicyUpdate = "owapolicy";
            public const string BulkASyncPolicyUpdate = "activesyncpolicy";
            public const string EnabledMailbox = "ENABLED_MAILBOX";
        }
        /// <summary>
        /// Mixes three kinds of values: upper snake case operation flags, spaced display labels
        /// such as "Total Mailboxes", "N/A" and "Root OU", and lower case kinds such as
        /// "usermailbox" and "mail".
        /// </summary>
        public static class ExchangeServer
        {
            public const string EnableDisable = "ENABLE_DISABLE";
            public const string Assign = "ASSIGN";
            public const string AutoMount = "AutoMount";
            /// <summary>
            /// Lower case mailbox kind names, distinct from the Mailbox.User ("USER") and
            /// Mailbox.Shared ("Shared") values.
            /// </summary>
            public const string UserMailbox = "usermailbox";
            public const string SharedMailbox = "sharedmailbox";
            public const string UPDATESMTP = "UPDATE_SMTP";
            public const string UpdateLitigationHold = "UPDATE_LITIGATION_HOLD";
            public const string UpdateJournalRule = "UPDATE_JOURNAL_RULE";
            public const string UPDATE_DISTNAME = "UPDATE_DISTNAME";
            public const string Members = "Members";
            /// <summary>
            /// Same text as OutOfOffice.Enabled and OutOfOffice.Disabled.
            /// </summary>
            public const string Enabled = "Enabled";
            public const string Disabled = "Disabled";
            public const string Unlimited = "unlimited";
            /// <summary>
            /// These labels contain spaces, as do the Total... labels in SharePoint and Skype, so
            /// they read as display text rather than flag tokens.
            /// </summary>
            public const string TotalMailboxes = "Total Mailboxes";
            public const string TotalMailDomains = "Total Mail Domains";
            public const string Automatic = "Automatic";
            public const string Manual = "Manual";
            /// <summary>
            /// Same text as ActiveDirectoryProperties.Mail.
            /// </summary>
            public const string Mail = "mail";
            public const string Disclaimer = "Disclaimer";
            public const string NA = "N/A";
            public const string RootOU = "Root OU";
            public const string UPDATE_ADSYNC = "UPDATE_ADSYNC";
            public const string UPDATE_MailboxDataBase = "UPDATE_MAILBOX_DATABASE";
            public const string UPDATE_MailboxDataBase_Name = "UPDATE_MAILBOX_DATABASE_NAME";
            /// <summary>
            /// RemoveRole and AddRole repeat the values in SharePoint and Skype, so the role
            /// operation flag is the same string in all three areas.
            /// </summary>
            public const string RemoveRole = "REMOVE_ROLE";
            public const string AddRole = "ADD_ROLE";
            public const string HcAutomatic = "HCAUTOMATIC";
            public const string UpdateExportRequestName = "UPDATE_EXPORTREQUESTNAME";
            public const string UpdateImportRequestName = "UPDATE_IMPORTREQUESTNAME";
            public const string ChangeMailboxTypeToShared = "UPDATE_MAILBOX_TYPE_TO_SHARED";
            public const string ChangeMailboxTypeToUser = "UPDATE_MAILBOX_TYPE_TO_USER";
            public const string UpdateUserPhotoStatus = "UPDATE_USER_PHOTO_STATUS";
            public const string TransferOrganization = "TRANSFER_EXGORG";
            /// <summary>
            /// Same text as Databases.SingleLevel.
            /// </summary>
            public const string Singlelevel = "SINGLE_LEVEL";
            public const string DatabasePool = "DATABASE_POOL";
            public const string GetRequiredDbPool = "GET_REQUIRED_POOL";
        }

        /// <summary>
        /// Every value here equals its own member name.
        /// </summary>
        public static class PublicFolderPermissions
        {
            public const string None = "None";
            public const string Owner = "Owner";
            public const string PublishingEditor = "PublishingEditor";
            public const string Editor = "Editor";
            public const string PublishingAuthor = "PublishingAuthor";
            public const string Author = "Author";
            public const string NonEditingAuthor = "NonEditingAuthor";
            public const string Reviewer = "Reviewer";
            public const string Contributor = "Contributor";
            public const string AllUserName = "AllUserName";

        }
        /// <summary>
        /// A non-static class holding only consts. Its members are still reached through the type
        /// name, for example SearchFlags.DistributionList.NoReport.
        /// </summary>
        public class DistributionList
        {
            /// <summary>
            /// The three report options are short mixed-case codes, so they have to be matched
            /// character for character.
            /// </summary>
            public const string ReportToManager = "rep2M";
            public const string ReportToOriginator = "rep2O";
            public const string NoReport = "noDE";
            /// <summary>
            /// The list kinds are capitalized words, while DynamicDLOnly is an upper snake case
            /// flag.
            /// </summary>
            public const string DistributionListType = "Distribution";
            public const string DynamicDistribution = "DynamicDistribution";
            public const string SecurityListType = "Security";
            public const string DynamicDLOnly = "DYNAMICDL_ONLY";
        }
        public class RecipientTypes
        {
            /// <summary>
            /// All values are lower case except Group, which is "Group".
            /// </summary>
            public const string List = "list";
            public const string Contact = "contact";
            public const string User = "user";
            public const string PublicFolder = "publicfolder";
            public const string Group = "Group";
        }
        public class PublicFolderTypes
        {
            /// <summary>
            /// Capitalized folder kind names, so PublicFolderTypes.Mail ("Mail") differs from
            /// ExchangeServer.Mail ("mail") in an ordinal comparison.
            /// </summary>
            public const string Mail = "Mail";
            public const string Contact = "Contact";
            public const string Calendar = "Calendar";
            public const string Task = "Task";
        }
        public static class CustomerSetting
        {
            public const string AppPoolManagement = "APPPOOL_MANAGEMENT";

        }
        public static class Websites
        {
            public const string UpdateDotNet = "UPDATEDOTNETVERSION";
            public const string UpdatePhp = "UPDATEPHP";
            public const string UpdateColdFusion = "UPDATECOLDFUSION";
            public const string UpdatePerl = "UPDATEPERL";
            public const string UpdateIPAddress = "UPDATEIPADDRESS";
            public const string UpdateCResourceId = "UPDATECRESOURCEID";
            public const string UpdateSiteStatus = "UPDATESTATUS";
            public const string UpdateStatType = "UPDATESTATSTYPE";
            public const string TransferWebsite = "TRANSFERWEBSITE";
            /// <summary>
            /// Running and Stopped are upper case state words, while StatsVirtualDirectory
            /// ("stats") and HcAppPool ("HCAppPool") keep their own casing.
            /// </summary>
            public const string Running = "RUNNING";
            public const string Stopped = "STOPPED";
            public const string StatsVirtualDirectory = "stats";
            public const string HcAppPool = "HCAppPool";
            public const string UpdateRootPath = "UPDATEROOTPATH";
            /// <summary>
            /// This value contains a hyphen, unlike the other flags in this class.
            /// </summary>
            public const string UsersWebsites = "USERS-WEBSITES";
            public const string UPDATESSL = "UPDATESSL";
            public const string UPDATEAUTOMATEDSSL = "UPDATEAUTOMATEDSSL";
            public const string UPDATESERVERROLEID = "UPDATESERVERROLEID";
        }
        public class LoginAttempt
        {
            public const string Get = "GET";
            /// <summary>
            /// Same text as Notification.Delete.
            /// </summary>
            public const string Delete = "DELETE";
            public const string WaitingForUnlock = "WAITING_FOR_UNLOCK";
        }
        public class TwoFactorAuth
        {
            public const string VerifyOtp = "VERIFY_OTP";
            public const string ResendOtp = "RESEND_OTP";
        }
        public static class FtpUser
        {
            /// <summary>
            /// Permission holds "PERMISSIONS", the same text as Databases.Permissions.
            /// </summary>
            public const string Password = "PASSWORD";
            public const string Status = "STATUS";
            public const string Permission = "PERMISSIONS";
            public const string HcGroup = "HCGroup";
        }
        /// <summary>
        /// Pairs each spaced display label with a system name that is the same words with the
        /// spaces removed. For example, "Not In Organization" becomes "NotInOrganization", so
        /// converting a label to its system name means dropping its spaces.
        /// </summary>
        public static class BlockedDomainSentoScopeTypes
        {
            public const string NotInOrganization = "Not In Organization";
            public const string InOrganization = "In Organization";
            public const string ExternalPartner = "External Partner";
            public const string ExternalNonPartner = "External Non Partner";
            public const string NotInOrganizationsystemName = "NotInOrganization";
            public const string InOrganizationsystemName = "InOrganization";
            public const string ExternalPartnersystemName = "ExternalPartner";
            public const string ExternalNonPartnersystemName = "ExternalNonPartner";
        }
        public static class BulkMailboxProperties
        {
            /// <summary>
            /// Only AdvancedProperties is PascalCase; the other property keys are lower case.
            /// </summary>
            public const string AdvancedProperties = "AdvancedProperties";
            public const string SizeLimits = "sizelimits";
            public const string Protocols = "protocols";
            public const string StorageQuotas = "storagequotas";
            public const string DeletedItemRetentionSettings = "deleteditemretentionsettings";
            public const string HideFromAddressList = "hidefromaddresslist";
            public const string DefaultPublicFolder = "defaultpublicfolder";
        }
        public static class General
        {
            /// <summary>
            /// The member name refers to database collation, but the value is just "COLLATION".
            /// </summary>
            public const string DatabaseCollation = "COLLATION";
        }
        public static class Databases
        {
            public const string Permissions = "PERMISSIONS";
            public const string InstanceCount = "INSTANCECOUNT";
            public const string UpdateInstanceName = "UPDATEINSTANCENAME";
            public const string IncludeDatabases = "INCLUDEDATABASES";
            /// <summary>
            /// The value "AVGSYNC" is shorter than the member name, so match on the value itself.
            /// </summary>
            public const string IsAVGSync = "AVGSYNC";
            public const string SingleLevel = "SINGLE_LEVEL";
        }
        public static class Office365
        {
            public const string UpdateMSOL = "UPDATE_MSOLID";
            public const string DeleteSubscription = "DELETE_SUBSCRIPTION";
            public const string AddSubscription = "ADD_SUBSCRIPTION";
            public const string UpdateVerify = "UPDATE_VERIFIED";
            /// <summary>
            /// Office365Organization is an upper snake case flag, in line with the other update and
            /// search flags in this class.
            /// </summary>
            public const string Office365Organization = "OFFICE365_ORGANIZATION";

            public const string DeleteOffer = "DELETE_OFFER";
            public const string UpdateMetadata = "UPDATE_METADATA";
            public const string DefaultAdmin = "DEFAULT_ADMIN";
            public const string ChangePassword = "CHANGE_PASSWORD";
            public const string UpdateProfile = "UPDATE_PROFILE";
            /// <summary>
            /// The value is "UPDATE_SUBSCRIPTION", which is the text callers must match.
            /// </summary>
            public const string UpdateLicensec = "UPDATE_SUBSCRIPTION";
            public const string UniqueSubscription = "UNIQUE_SUBSCRIPTION";
            public const string SearchByDisplayName = "BYDISPLAYNAME";
            public const string SubscriptionReport = "SUBSCRIPTION_REPORT";
            public const string UpdateSubscriptionQuantity = "UPDATE_QUANTITY";
            public const string UpdateSubscriptionStatus = "UPDATE_ACTIVE";
            public const string UpdateSubscriptionOwner = "UPDATE_OWNER";
            public const string SearchByServerRoleId = "BYSERVERROLEID";
            public const string TransferCustomer = "TRANSFER_O365ORG";
            public const string UpdateSubscriptionBilling = "UPDATE_BILLING";
            /// <summary>
            /// The value is mixed case "UserOnly", unlike IpAddress.UserOnly and Skype.UserOnly
            /// ("USERONLY").
            /// </summary>
            public const string UserOnly = "UserOnly";
            public const string UpdateAgreementStatus = "UPDATE_AGREEMENT_STATUS";
            public const string SuspendOnly = "SUSPEND_ONLY";
            public const string AddO365OrganizationOwner = "ADD_O365ORGANIZATION_OWNER";
        }
        /// <summary>
        /// Unlike the other classes, these are static fields rather than consts. Callers read them
        /// at run time, so changing a value here needs no rebuild of callers. Because they are not
        /// compile-time constants, they can't be used as switch case labels, attribute arguments or
        /// default parameter values. They are also not readonly, so any code can reassign one for
        /// the whole application.
        /// </summary>
        public class OrganizationDelete
        {
            public static string Exchange;
            public static string SharePoint;
            public static string Skype;
            public static string O365;
            public static string Ad;
            /// <summary>
            /// The runtime runs this type initializer once, before the first access to any of these
            /// fields, so readers never see the fields unset. Each field gets the value assigned
            /// below, whatever its name suggests: O365 holds "ADS_OPERATIONS" and Ad holds
            /// "O365_OPERATIONS". Exchange holds "EXG_OPERATIONS", the same text as
            /// QueuedOperation.ExgOperations.
            /// </summary>
            static OrganizationDelete()
            {
                Exchange = "EXG_OPERATIONS";
                SharePoint = "SHP_OPERATIONS";
                O365 = "ADS_OPERATIONS";
                Skype = "SKP_OPERATIONS";
                Ad = "O365_OPERATIONS";
            }



        }
        public static class ExchangeMailDomainTypes
        {
            public const string Authoritative = "Authoritative";
        }
        public static class ExchangePolicies
        {
            /// <summary>
            /// Policy listing flags, alongside the lower case Mailbox.BulkOWAPolicyUpdate and
            /// Mailbox.BulkASyncPolicyUpdate keys.
            /// </summary>
            public const string AllOwaPolicies = "ALL_OWA_POLICIES";
            public const string AllASyncPolicies = "ALL_ASYNC_POLICIES";
            public const string UpdateDefault = "UPDATE_DEFAULT";
        }
        public static class UserRoles
        {
            public const string Customers = "CUSTOMERS";
            public const string StaffMembers = "STAFFMEMBERS";

        }
        public static class Users
        {
            public const string FamilyTree = "FAMILYTREE";
            /// <summary>
            /// Same text as MailDomains.ByName.
            /// </summary>
            public const string ByName = "BYNAME";
            public const string TerminateUser = "TERMINATED_USERS";
            public const string ByMPNId = "BY_MPNID";

        }
        public static class SharePoint
        {
            public const string UpdateLogin = "UPDATELOGIN";
            public const string RemoveRole = "REMOVE_ROLE";
            public const string AddRole = "ADD_ROLE";
            /// <summary>
            /// Spaced display labels like the Total... labels in ExchangeServer and Skype.
            /// </summary>
            public const string TotalUsers = "Total SharePoint Users";
            public const string TotalSites = "Total SharePoint Site";
            public const string UpdateSubOu = "UPDATESUBOU";
        }
        public static class Skype
        {
            public const string Assign = "ASSIGN";
            public const string UnAssign = "UNASSIGN";
            public const string UserOnly = "USERONLY";
            public const string RemoveRole = "REMOVE_ROLE";
            public const string AddRole = "ADD_ROLE";
            /// <summary>
            /// Assign and UnAssign are upper case flags, while Assigned and UnAssigned are
            /// capitalized words ("Assigned", "Unassigned"). A case-sensitive comparison treats
            /// "ASSIGN" and "Assigned" as unrelated.
            /// </summary>
            public const string Assigned = "Assigned";
            public const string UnAssigned = "Unassigned";
            /// <summary>
            /// Three mixed-case values that differ only in their final digit.
            /// </summary>
            public const string MeetUrlType1 = "MeetUrlType1";
            public const string MeetUrlType2 = "MeetUrlType2";
            public const string MeetUrlType3 = "MeetUrlType3";
            public const string ChangeStatus = "CHANGESTATUS";
            /// <summary>
            /// The value is "UserPrincipalName", not an abbreviation.
            /// </summary>
            public const string Upn = "UserPrincipalName";
            //Skp_Anchored_Extension related
            public const string Used = "USE";
            public const string UnUsed = "UNUSE";
            /// <summary>
            /// Lower case, unlike the flags around it.
            /// </summary>
            public const string EnterPriseVoice = "enterprisevoice";
            public const string NotUsed = "NOTUSED";
            public const string UpdateLineUri = "UPDATELINEURI";
            public const string UpdateVoiceEnable = "UPDATEVOICEENABLE";
            public const string TotalUsers = "Total Skype Users";
            public const string TotalSIPDomains = "Total SIP Domains";
            public const string TotalGroups = "Total Skype Groups";
            public const string UpdateStatus = "UPDATE_STATUS";
            public const string UpdateMsol = "UPDATE_MSOL";
            public const string ByUser = "BYUSER";

        }
        public static class ActiveDirectory
        {
            public const string ListOrganizations = "LISTORGANIZATIONS";
            public const string AddOrganizations = "ADDORGANIZATONS";
            public const string RemoveOrganizations = "REMOVEORGANIZATIONS";
            public const string UpdateActiveDirectory = "UPDATEACTIVEDIRECTORY";
            /// <summary>
            /// "UPDATESTATUS" is also the value of Websites.UpdateSiteStatus, so either constant
            /// matches the same flag.
            /// </summary>
            public const string UpdateActiveDirectoryObjectStatus = "UPDATESTATUS";
            public const string UpdateActiveDirectoryObjectAttributes = "UPDATEOBJECTATTR";
            public const string UpdateADObjectUpn = "UPDATEUPN";
            public const string SyncCount = "SYNCCOUNT";

        }
        public static class DomainRegistrant
        {
            /// <summary>
            /// Upper snake case operation flags. Locked and UnLocked below are lower case state
            /// words.
            /// </summary>
            public const string ConfiguredOnly = "CONFIGURED_ONLY";
            public const string GetReistrarByTLDName = "GET_REGISTRAR_BY_TLDNAME";
            public const string ChangePassword = "CHANGE_PASSWORD";
            public const string ChangeNameServer = "CHANGE_NAMESERVERS";
            public const string ChangeLock = "CHANGE_LOCKSTATUS";
            public const string ChangeDuration = "CHANGE_DURATION";
            /// <summary>
            /// Lock states are lower case ("locked", "unlocked"), while ChangeLock is the upper
            /// case flag.
            /// </summary>
            public const string Locked = "locked";
            public const string UnLocked = "unlocked";
            public const string UserOnly = "USER_ONLY";
        }
        public static class ContactTypes
        {
            /// <summary>
            /// Short upper case role codes. TechnicalContact is "TECH" and BillContact is "BILL".
            /// </summary>
            public const string AdminContact = "ADMIN";
            public const string RegistrantContact = "REGISTRANT";
            public const string TechnicalContact = "TECH";
            public const string BillContact = "BILL";
        }
        public static class OutOfOffice
        {
            /// <summary>
            /// Capitalized state and audience words. Enabled and Disabled repeat ExchangeServer's
            /// values, and None repeats PublicFolderPermissions.None.
            /// </summary>
            public const string Enabled = "Enabled";
            public const string Disabled = "Disabled";
            public const string Scheduled = "Scheduled";
            public const string All = "All";
            public const string Known = "Known";
            public const string None = "None";
        }

        public static class QueuedOperation
        {
            public const string OwnerFree = "OWNER_FREE";
            /// <summary>
            /// The value is "ADELETE_REQUIRED", which callers must match exactly.
            /// </summary>
            public const string AdvDelRequired = "ADELETE_REQUIRED";
            /// <summary>
            /// The Exg... flags share the "EXG_" prefix. The BY_SOURCEID variants are separate
            /// values, not suffixes added at run time.
            /// </summary>
            public const string ExgOperations = "EXG_OPERATIONS";
            public const string ExgPstExportOperations = "EXG_PST_OPERATIONS";
            public const string ExgOperationsBySourceId = "EXG_OPERATIONS_BY_SOURCEID";
            public const string ExgAllOperationsBySourceId = "EXG_ALL_OPERATIONS_BY_SOURCEID";
            public const string ByOperationName = "BY_OPERATION_NAME";

        }
        public class TriggerActions
        {
            /// <summary>
            /// Lower case action names.
            /// </summary>
            public const string OnCreation = "oncreation";
            public const string OnDeletion = "ondeletion";
            public const string OnUpdation = "onupdation";
        }
        public class Triggers
        {
            /// <summary>
            /// Same text as ExchangeServer.EnableDisable and TransportRule.EnableDisable.
            /// </summary>
            public const string EnableDisable = "ENABLE_DISABLE";
        }
        public class DedicatedServerSettingOptions
        {
            public const string DeleteByServer = "DELETEBYSERVER";
        }
        public class EndpointMigration
        {
            /// <summary>
            /// Capitalized status words. SyncedwithErrors has a lower case "w", so an ordinal
            /// comparison with "SyncedWithErrors" does not match.
            /// </summary>
            public const string Failed = "Failed";
            public const string Completed = "Completed";
            public const string CompletedWithErrors = "CompletedWithErrors";
            public const string Synced = "Synced";
            public const string SyncedwithErrors = "SyncedwithErrors";

        }
        public class ServerRoles
        {
            public const string IsConfigured = "ISCONFIGURED";
        }
        public class VirtualMachines
        {
            public const string UpdateServer = "UPDATESERVER";
        }
        public class FailoverCluster
        {
            /// <summary>
            /// Upper snake case like the other single-flag classes around it.
            /// </summary>
            public const string LoadBalancer = "LOAD_BALANCER_CLUSTER";
        }
        public static class OrganizationSearch
        {
            /// <summary>
            /// This value is PascalCase "ExactMatch", not MailDomains.ExactMatch's
            /// "ORGANIZATION_ONLY".
            /// </summary>
            public const string ExactMatch = "ExactMatch";
        }
        public static class ProvisioningItemConfigSearch
        {
            public const string CheckPriResource = "CHECK_PRIRESOURCE";
        }
        public static class VmResourceUsageStats
        {
            public const string RamUsage = "RAM_USAGE";
            public const string CpuUsage = "CPU_USAGE";
            /// <summary>
            /// The value contains a lower case "k" ("DISkIO_USAGE"), so a case-sensitive comparison
            /// must use it exactly as written.
            /// </summary>
            public const string DiskIoUsage = "DISkIO_USAGE";
            public const string BandthWidthUsage = "BAND_WIDTH_USAGE";
        }
        public static class HostPanelAccessSearch
        {
            public const string CheckIpStatus = "CHECK_IP_STATUS";
        }
        public static class Transactions
        {
            /// <summary>
            /// Each value equals its member name.
            /// </summary>
            public const string ExchangeMailContactTransaction = "ExchangeMailContactTransaction";
            /**To point to Mailbox Transactions */
            public const string ExgMailboxTransaction = "ExgMailboxTransaction";
            public const string ExchangeDistributionListTransaction = "ExchangeDistributionListTransaction";
            public const string ExchangePublicFolderTransaction = "ExchangePublicFolderTransaction";
            public const string ExchangeResourceMailboxTransaction = "ExchangeResourceMailboxTransaction";
        }
        public static class TransportRuleParamType
        {
            /// <summary>
            /// The three parameter groups are capitalized words, in the same style as the
            /// TransportRuleParamKey names.
            /// </summary>
            public const string Conditions = "Conditions";
            public const string Actions = "Actions";
            public const string Exceptions = "Exceptions";
        }
        /// <summary>
        /// Mixes spaced mode labels such as "Not Specified" and "Test With Policy Tips" with
        /// unspaced ones such as "DoNotAudit" and "AuditAndNotify", plus upper snake case operation
        /// flags.
        /// </summary>
        public static class TransportRule
        {
            /// <summary>
            /// The value is "Not Specified", with a space, which is the text callers compare
            /// against.
            /// </summary>
            public const string NotSpecifies = "Not Specified";
            public const string DoNotAudit = "DoNotAudit";
            public const string Enforce = "Enforce";
            public const string TestWithPolicyTips = "Test With Policy Tips";
            public const string TestWithoutPolicyTips = "Test Without Policy Tips";
            public const string AuditAndNotify = "AuditAndNotify";
            public const string Audit = "Audit";
            public const string UpdatePriority = "UPDATE_PRIORITY";
            public const string EnableDisable = "ENABLE_DISABLE";
            public const string SearchByName = "SEARCH_BY_NAME";
            /// <summary>
            /// Starts with a space, so it can follow a name directly: "RuleA" + DependencyText
            /// gives "RuleA dependencies are not fulfilled".
            /// </summary>
            public const string DependencyText = " dependencies are not fulfilled";
        }
        public static class MailContact
        {
            public const string EnabledContact = "ENABLED_CONTACT";

        }
        public static class TransportRuleParamKey
        {
            /// <summary>
            /// Every key here equals its member name. BetweenMemberOf1 and BetweenMemberOf2 are
            /// separate keys that form a pair.
            /// </summary>
            public const string From = "From";
            public const string FromMemberOf = "FromMemberOf";
            public const string SentTo = "SentTo";
            public const string SentToMemberOf = "SentToMemberOf";
            public const string AnyOfToHeader = "AnyOfToHeader";
            public const string AnyOfToHeaderMemberOf = "AnyOfToHeaderMemberOf";
            public const string AnyOfCcHeader = "AnyOfCcHeader";
            public const string AnyOfCcHeaderMemberOf = "AnyOfCcHeaderMemberOf";
            public const string AnyOfToCcHeader = "AnyOfToCcHeader";
            public const string AnyOfToCcHeaderMemberOf = "AnyOfToCcHeaderMemberOf";
            public const string RedirectMessageTo = "RedirectMessageTo";
            public const string ModerateMessageByUser = "ModerateMessageByUser";
            public const string ModerateMessageByManager = "ModerateMessageByManager";
            public const string BlindCopyTo = "BlindCopyTo";
            public const string AddToRecipients = "AddToRecipients";
            public const string CopyTo = "CopyTo";
            public const string RejectMessageReasonText = "RejectMessageReasonText";
            public const string DeleteMessage = "DeleteMessage";
            public const string ManagerAddresses = "ManagerAddresses";
            public const string BetweenMemberOf1 = "BetweenMemberOf1";
            public const string BetweenMemberOf2 = "BetweenMemberOf2";
            public const string AnyOfRecipientAddressMatchesPatterns = "AnyOfRecipientAddressMatchesPatterns";
            public const string AttachmentMatchesPatterns = "AttachmentMatchesPatterns";
            public const string AttachmentNameMatchesPatterns = "AttachmentNameMatchesPatterns";
            public const string FromAddressMatchesPatterns = "FromAddressMatchesPatterns";
            public const string HeaderMatchesPatterns = "HeaderMatchesPatterns";
            public const string RecipientADAttributeMatchesPatterns = "RecipientADAttributeMatchesPatterns";
            public const string RecipientAddressMatchesPatterns = "RecipientAddressMatchesPatterns";
            public const string SenderADAttributeMatchesPatterns = "SenderADAttributeMatchesPatterns";
            public const string SubjectMatchesPatterns = "SubjectMatchesPatterns";
            public const string SubjectOrBodyMatchesPatterns = "SubjectOrBodyMatchesPatterns";
        }
        public static class TransportRuleConditionName
        {
            /// <summary>
            /// Lower case condition names, unlike the PascalCase TransportRuleParamKey values.
            /// </summary>
            public const string MyDomainIs = "mydomainis";
            public const string IsMemberOfExternalGroup = "ismemberofexternalgroup";

        }
        public static class ListObject
        {
            /// <summary>
            /// Display text with spaces rather than a flag token.
            /// </summary>
            public const string ListObjectMode = "List Object Mode";


        }
        public static class ActiveDirectoryProperties
        {
            /// <summary>
            /// camelCase attribute names. DistiguishedName holds "distinguishedName", so match on
            /// the value, not the member name.
            /// </summary>
            public const string Mail = "mail";
            public const string DistiguishedName = "distinguishedName";
            public const string Name = "name";

        }
        public static class SearchCriteria
        {
            public const string All = "All";
            public const string Permissions = "Permissions";
            /// <summary>
            /// The value is "Membership", without the "Mailbox" prefix that the member name has.
            /// </summary>
            public const string MailboxMembership = "Membership";
            public const string Manager = "Manager";

        }
        public static class AuditLogReport
        {
            /// <summary>
            /// Same daily and monthly values as QuotaReport, plus a weekly value that QuotaReport
            /// does not define.
            /// </summary>
            public const string DailyUsage = "DAILY_USAGE";
            public const string MonthlyUsage = "MONTHLY_USAGE";
            public const string WeeklyUsage = "WEEKLY_USAGE";
        }
    }
}
