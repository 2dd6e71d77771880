/*
 * Holds shared string constants naming PowerShell cmdlets and their parameters, plus plain data
 * classes describing mailbox settings and email addresses. Commands and Parameters carry no
 * instance state; callers read their members directly, so the text of each cmdlet or parameter
 * name is kept in one place. ArchiveMailbox and ResourceMailboxProperties are serializable holders
 * with fixed defaults, and ResourceMailboxProperties pairs each setting with a flag that a caller
 * raises to mark that setting as changed. HCExchangeEmailAddresses and HCExchangeEmailAddress
 * group addresses, each marked as primary or not. No member does more than store and return
 * values.
 */
using System.Collections.Generic;

namespace BRARENEX.Worker.Office365.Generic
{
    /// <summary>
    /// Gathers cmdlet names grouped by what they act on: mailboxes, distribution groups, AD
    /// permissions, recipients, MSOnline users, licenses and domains, public folders and migration
    /// batches. Each value is the exact cmdlet text, so a typo here changes the command for every
    /// reader of that member.
    /// </summary>
    public class Commands
    {

        public const string NewMailbox = "New-Mailbox";
        public const string RemoveMailbox = "Remove-Mailbox";
        public const string GetMailbox = "Get-Mailbox";
        public const string SetMailbox = "Set-Mailbox";
        public const string EnableMailbox = "Enable-Mailbox";
        public const string ConnectMailbox = "Connect-Mailbox";
        public const string DisableMailbox = "Disable-Mailbox";

        public const string GetDistributionGroup = "Get-DistributionGroup";
        public const string SetDistributionGroup = "Set-DistributionGroup";
        public const string NewDistributionGroup = "New-DistributionGroup";
        public const string RemoveDistributionGroup = "Remove-DistributionGroup";
        public const string AddDistributionGroupMember = "Add-DistributionGroupMember";
        public const string RemoveDistributionGroupMember = "Remove-DistributionGroupMember";
        public const string GetDistributionGroupMember = "Get-DistributionGroupMember";

        public const string AddADPermission = "Add-ADPermission";
        public const string GetADPermission = "Get-ADPermission";
        public const string RemoveADPermission = "Remove-ADPermission";

        public const string GetRecipient = "Get-Recipient";
        /// <summary>
        /// The lowercase spelling differs from the other names, but PowerShell matches command
        /// names without regard to case, so this still names the same cmdlet.
        /// </summary>
        public const string RemoveMailContact = "Remove-mailcontact";
        public const string GetMailboxStatistics = "Get-MailboxStatistics";


        public const string RemoveMsolUser = "Remove-MsolUser";
        public const string GetMsolUser = "Get-MsolUser";
        public const string SetMsolUser = "Set-MsolUser";
        public const string SetMsolUserLicense = "Set-MsolUserLicense";
        public const string SetMsolUserPassword = "Set-MsolUserPassword";
        public const string GetMsolAccountSku = "Get-MsolAccountSku";
        /// <summary>
        /// From here through GetMsolDomainVerificationDns the members are static fields, not const.
        /// They are read at run time, can be reassigned by any code, and can't appear in switch
        /// case labels or attribute arguments. A const value, by contrast, is copied into other
        /// assemblies when they compile, so changing one only reaches them once they are rebuilt.
        /// </summary>
        public static string GetMsolDomain = "Get-MsolDomain";
        public static string NewMsolDomain = "New-MsolDomain";
        public static string RemoveMsolDomain = "Remove-MsolDomain";
        public static string ConfirmMsolDomain = "Confirm-MsolDomain";
        public static string GetMsolDomainVerificationDns = "Get-MsolDomainVerificationDns";

        public const string SetMailPublicFolder = "Set-MailPublicFolder";
        public const string GetMailPublicFolder = "Get-MailPublicFolder";

        // Migration Cmdlets
        public const string NewMigrationEndpoint = "New-MigrationEndpoint";
        public const string NewMigrationBatch = "New-MigrationBatch";
        public const string GetMigrationBatch = "Get-MigrationBatch";
        public const string RemoveMigrationBatch = "Remove-MigrationBatch";
        public const string StartMigrationBatch = "Start-MigrationBatch";
        public const string CompleteMigrationBatch = "Complete-MigrationBatch";
        public const string RemoveMigrationUser = "Remove-MigrationUser";

        /// <summary>
        /// A public parameterless constructor; an instance carries no state, because every member
        /// is const or static.
        /// </summary>
        public Commands() { }
    }
    /// <summary>
    /// Holds PowerShell parameter names as bare strings with no leading dash. The same
    /// const-versus-static split as in Commands applies: DomainName, Mode, Status, Text,
    /// RemoteServer, EmailAddress, Credentials, the two concurrency limits and Endpoint are static
    /// fields, and the rest are const.
    /// </summary>
    public class Parameters
    {
        // Common
        public static string DomainName = "DomainName";
        public const string Name = "Name";
        public const string User = "User";
        public const string PrimarySmtpAddress = "PrimarySmtpAddress";
        public static string Mode = "Mode";
        public static string Status = "Status";
        public static string Text = "Text";
        public const string SamAccountName = "SamAccountName";

        public static string RemoteServer = "RemoteServer";
        public static string EmailAddress = "EmailAddress";
        public static string Credentials = "Credentials";

        public const string ResultSize = "ResultSize";

        public const string FirstName = "FirstName";
        public const string LastName = "LastName";
        public const string DisplayName = "DisplayName";
        public const string Password = "Password";
        public const string Confirm = "Confirm";
        public const string Identity = "Identity";
        public const string UserPrincipalName = "UserPrincipalName";
        public const string OrganizationalUnit = "OrganizationalUnit";
        public const string AcceptMessagesOnlyFrom = "AcceptMessagesOnlyFrom";
        public const string RejectMessagesFrom = "RejectMessagesFrom";
        public const string Archive = "Archive";
        public const string ArchiveDatabase = "ArchiveDatabase";
        public const string Database = "Database";
        public const string EmailAddresses = "EmailAddresses";
        public const string Alias = "Alias";
        public const string WindowsEmailAddress = "WindowsEmailAddress";
        public const string EmailAddressPolicyEnabled = "EmailAddressPolicyEnabled";
        public const string BypassSecurityGroupManagerCheck = "BypassSecurityGroupManagerCheck";
        public const string GrantSendOnBehalfTo = "GrantSendOnBehalfTo";
        public const string AccessRights = "AccessRights";
        public const string InheritanceType = "InheritanceType";
        public const string ExtendedRights = "ExtendedRights";
        public const string ManagedBy = "ManagedBy";
        public const string Shared = "Shared";

        //Office365 Parameters
        public const string AddLicenses = "AddLicenses";
        public const string UsageLocation = "UsageLocation";
        public const string NewPassword = "NewPassword";
        public const string ForceChangePassword = "ForceChangePassword";
        public const string AccountSkuId = "AccountSkuId";

        public const string MicrosoftOnlineServicesID = "MicrosoftOnlineServicesID";

        public static string MaxConcurrentIncrementalSyncs = "MaxConcurrentIncrementalSyncs";
        public static string MaxConcurrentMigrations = "MaxConcurrentMigrations";
        public static string Endpoint = "Endpoint";

        public Parameters() { }
    }
    /// <summary>
    /// Marked Serializable so that field-based formatters can copy its public fields. A fresh
    /// instance describes no archive: IsArchiveMailbox and IsDisabled are false, ArchiveSize is 0,
    /// and ArchiveQuota is empty rather than null.
    /// </summary>
    [System.Serializable]
    public class ArchiveMailbox
    {
        /// <summary>
        /// Is the Archive Mailbox
        /// </summary>
        public bool IsArchiveMailbox = false;
        /// <summary>
        /// Archive Size
        /// </summary>
        public int ArchiveSize = 0;

        /// <summary>
        /// Archive Disabled
        /// </summary>
        public bool IsDisabled = false;

        /// <summary>
        /// Archive Quota Quota
        /// </summary>
        public string ArchiveQuota = "";

        /// <summary>
        /// A public parameterless constructor also lets XmlSerializer, which requires one, create
        /// instances.
        /// </summary>
        public ArchiveMailbox() { }
    }

    /// <summary>
    /// Carries booking and calendar-processing settings for a resource mailbox, each behind a plain
    /// property, plus a public bIs...Updated flag for each setting. The setters never touch the
    /// flags, so code that changes a setting must also set the matching flag itself if the change
    /// is to count as updated. The flags start false, and nothing here resets them.
    /// </summary>
    [System.Serializable]
    public class ResourceMailboxProperties
    {
        /// <summary>
        /// The backing fields start at their type defaults: false for the bools, 0 for the ints and
        /// null for AutomateProcessing and AdditionalResponse, so an unset string property reads
        /// back null, not empty. Field-based serialization writes these private fields, not the
        /// properties.
        /// </summary>
        private bool allowConflicts;
        private string automateProcessing;
        private bool allowRecurringMeetings;
        private bool scheduleOnlyDuringWorkHours;
        private bool enforceSchedulingHorizon;
        private int bookingWindowInDays;
        private int maximumDurationInMinutes;
        private int maximumConflictInstances;
        private int conflictPercentageAllowed;
        private bool forwardRequestsToDelegates;
        private bool deleteAttachments;
        private bool deleteComments;
        private bool deleteSubject;
        private bool deleteNonCalendarItems;
        private bool addOrganizerToSubject;
        private bool removePrivateProperty;
        private bool organizerInfo;
        private bool addAdditionalResponse;
        private string additionalResponse;
        private bool tentativePendingApproval;
        private bool allRequestOutOfPolicy;
        private bool allBookInPolicy;
        private bool allRequestInPolicy;

        /// <summary>
        /// The flags are public fields rather than properties. There are 22 flags for 23 settings,
        /// because AdditionalResponse has no flag of its own; only bIsAddAdditionalResponseUpdated
        /// sits beside it.
        /// </summary>
        public bool bIsAllRequestOutOfPolicyUpdated = false;
        public bool bIsAllBookInPolicyUpdated = false;
        public bool bIsAllRequestInPolicyUpdated = false;
        public bool bIsAllowConflictsUpdated = false;
        public bool bIsAutomateProcessingUpdated = false;
        public bool bIsAllowRecurringMeetingsUpdated = false;
        public bool bIsScheduleOnlyDuringWorkHoursUpdated = false;
        public bool bIsEnforceSchedulingHorizonUpdated = false;
        public bool bIsBookingWindowInDaysUpdated = false;
        public bool bIsMaximumDurationInMinutesUpdated = false;
        public bool bIsMaximumConflictInstancesUpdated = false;
        public bool bIsConflictPercentageAllowedUpdated = false;
        public bool bIsForwardRequestsToDelegatesUpdated = false;
        public bool bIsDeleteAttachmentsUpdated = false;
        public bool bIsDeleteCommentsUpdated = false;
        public bool bIsDeleteSubjectUpdated = false;
        public bool bIsDeleteNonCalendarItemsUpdated = false;
        public bool bIsAddOrganizerToSubjectUpdated = false;
        public bool bIsRemovePrivatePropertyUpdated = false;
        public bool bIsOrganizerInfoUpdated = false;
        public bool bIsAddAdditionalResponseUpdated = false;
        public bool bIsTentativePendingApprovalUpdated = false;

        public bool AllowConflicts
        {
            get
            {
                return allowConflicts;
            }
            set { allowConflicts = value; }
        }

        /// <summary>
        /// Stored as free text with no check against allowed values; whatever is set is returned
        /// unchanged.
        /// </summary>
        public string AutomateProcessing
        {
            get
            {
                return automateProcessing;
            }
            set { automateProcessing = value; }
        }

        public bool AllowRecurringMeetings
        {
            get
            {
                return allowRecurringMeetings;
            }
            set { allowRecurringMeetings = value; }
        }

        public bool ScheduleOnlyDuringWorkHours
        {
            get
            {
                return scheduleOnlyDuringWorkHours;
            }
            set { scheduleOnlyDuringWorkHours = value; }
        }

        public bool EnforceSchedulingHorizon
        {
            get
            {
                return enforceSchedulingHorizon;
            }
            set { enforceSchedulingHorizon = value; }
        }

        /// <summary>
        /// The int settings accept any value, including zero and negatives; no range is enforced
        /// here.
        /// </summary>
        public int BookingWindowInDays
        {
            get
            {
                return bookingWindowInDays;
            }
            set { bookingWindowInDays = value; }
        }

        public int MaximumDurationInMinutes
        {
            get
            {
                return maximumDurationInMinutes;
            }
            set { maximumDurationInMinutes = value; }
        }

        public int MaximumConflictInstances
        {
            get
            {
                return maximumConflictInstances;
            }
            set { maximumConflictInstances = value; }
        }

        /// <summary>
        /// The percentage is held as a plain int, so a value such as 150 or -5 is stored exactly as
        /// given.
        /// </summary>
        public int ConflictPercentageAllowed
        {
            get
            {
                return conflictPercentageAllowed;
            }
            set { conflictPercentageAllowed = value; }
        }

        public bool ForwardRequestsToDelegates
        {
            get
            {
                return forwardRequestsToDelegates;
            }
            set { forwardRequestsToDelegates = value; }
        }

        public bool DeleteAttachments
        {
            get
            {
                return deleteAttachments;
            }
            set { deleteAttachments = value; }
        }

        public bool DeleteComments
        {
            get
            {
                return deleteComments;
            }
            set { deleteComments = value; }
        }

        public bool DeleteSubject
        {
            get
            {
                return deleteSubject;
            }
            set { deleteSubject = value; }
        }

        public bool DeleteNonCalendarItems
        {
            get
            {
                return deleteNonCalendarItems;
            }
            set { deleteNonCalendarItems = value; }
        }

        public bool AddOrganizerToSubject
        {
            get
            {
                return addOrganizerToSubject;
            }
            set { addOrganizerToSubject = value; }
        }

        public bool RemovePrivateProperty
        {
            get
            {
                return removePrivateProperty;
            }
            set { removePrivateProperty = value; }
        }

        public bool OrganizerInfo
        {
            get
            {
                return organizerInfo;
            }
            set { organizerInfo = value; }
        }

        public bool AddAdditionalResponse
        {
            get
            {
                return addAdditionalResponse;
            }
            set { addAdditionalResponse = value; }
        }

        /// <summary>
        /// This text is independent of AddAdditionalResponse. Setting text does not turn that
        /// switch on, and turning the switch on does not require text, so the two can disagree.
        /// </summary>
        public string AdditionalResponse
        {
            get
            {
                return additionalResponse;
            }
            set { additionalResponse = value; }
        }

        public bool TentativePendingApproval
        {
            get
            {
                return tentativePendingApproval;
            }
            set { tentativePendingApproval = value; }
        }

        /// <summary>
        /// The three policy settings have their flags at the top of the flag list but work like the
        /// others: plain storage, with bIsAllRequestOutOfPolicyUpdated, bIsAllBookInPolicyUpdated
        /// and bIsAllRequestInPolicyUpdated each set separately.
        /// </summary>
        public bool AllRequestOutOfPolicy
        {
            get
            {
                return allRequestOutOfPolicy;
            }
            set { allRequestOutOfPolicy = value; }
        }

        public bool AllBookInPolicy
        {
            get
            {
                return allBookInPolicy;
            }
            set { allBookInPolicy = value; }
        }

        public bool AllRequestInPolicy
        {
            get
            {
                return allRequestInPolicy;
            }
            set { allRequestInPolicy = value; }
        }

        public ResourceMailboxProperties() { }
    }

    /// <summary>
    /// Groups addresses in two forms: EmailAddresses holds HCExchangeEmailAddress entries, each
    /// with a primary flag, and RawEmailAddreses holds plain strings. Unlike ArchiveMailbox, this
    /// class isn't marked Serializable.
    /// </summary>
    public class HCExchangeEmailAddresses
    {
        public List<HCExchangeEmailAddress> EmailAddresses;
        public List<string> RawEmailAddreses;

        public HCExchangeEmailAddresses(string szEmailAddresses)
        {
        }
    }

    /// <summary>
    /// A single address and whether it is the primary one. IsPrimary starts false and EmailAddress
    /// starts null, and nothing here limits a list to one primary entry.
    /// </summary>
    public class HCExchangeEmailAddress
    {
        public string EmailAddress;
        public bool IsPrimary;

        public HCExchangeEmailAddress() { }
    }
}
