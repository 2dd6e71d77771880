/*
 * Data holders for Exchange mailbox and transport settings: an archive mailbox record,
 * resource-mailbox booking settings, email address lists, disclaimer and blocked-domain rule
 * settings, a base class carrying a domain controller name, and HTML table colours. None of the
 * types does more than store and return values, and no setter checks its input, so any range or
 * format rule must be kept by the code that fills or reads them. Several types start with
 * non-empty defaults, so a freshly built object already holds a complete configuration. In
 * ResourceMailboxProperties each setting sits beside a public flag that callers set on their own
 * to mark it as changed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Collections.Generic;
using System.DirectoryServices;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    /// <summary>
    /// Plain public fields with no initializers, so an unfilled instance holds the language
    /// defaults: false for both flags, 0 for the size, and null for the quota, the parent GUID and
    /// the directory entry.
    /// </summary>
    [Serializable]
    public class ArchiveMailbox
    {
        public bool IsArchiveMailbox;
        public int ArchiveSize;
        public bool IsDisabled;
        /// <summary>
        /// The quota is kept as text while ArchiveSize is an int; nothing here converts between the
        /// two or checks that they agree.
        /// </summary>
        public string ArchiveQuota;
        public string SPParentMbxGuid;
        /// <summary>
        /// Holds a live directory entry, which implements IDisposable; this class never disposes
        /// it, so whoever assigns the entry owns its lifetime.
        /// </summary>
        public System.DirectoryServices.DirectoryEntry LDAPObject;

        /// <summary>
        /// NoInlining, used on every constructor and accessor in this file, stops the JIT from
        /// inlining the call, so each one stays a distinct frame in stack traces and profilers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArchiveMailbox()
        {
        }
    }

    /// <summary>
    /// Pairs each booking setting with a bIs...Updated flag; the setters only store the value and
    /// never touch the matching flag, so a caller that changes a setting must also set its flag for
    /// the change to be marked.
    /// </summary>
    [Serializable]
    public class ResourceMailboxProperties
    {
        /// <summary>
        /// All flags start false. Because the value fields below have ordinary defaults rather than
        /// null, these flags are the only way to tell a setting left at its default from one set on
        /// purpose to the same value.
        /// </summary>
        public bool bIsAllRequestOutOfPolicyUpdated;
        public bool bIsAllBookInPolicyUpdated;
        public bool bIsAllRequestInPolicyUpdated;
        public bool bIsAllowConflictsUpdated;
        public bool bIsAutomateProcessingUpdated;
        public bool bIsAllowRecurringMeetingsUpdated;
        public bool bIsScheduleOnlyDuringWorkHoursUpdated;
        public bool bIsEnforceSchedulingHorizonUpdated;
        public bool bIsBookingWindowInDaysUpdated;
        public bool bIsMaximumDurationInMinutesUpdated;
        public bool bIsMaximumConflictInstancesUpdated;
        public bool bIsConflictPercentageAllowedUpdated;
        public bool bIsForwardRequestsToDelegatesUpdated;
        public bool bIsDeleteAttachmentsUpdated;
        public bool bIsDeleteCommentsUpdated;
        public bool bIsDeleteSubjectUpdated;
        public bool bIsDeleteNonCalendarItemsUpdated;
        public bool bIsAddOrganizerToSubjectUpdated;
        public bool bIsRemovePrivatePropertyUpdated;
        public bool bIsOrganizerInfoUpdated;
        public bool bIsAddAdditionalResponseUpdated;
        public bool bIsTentativePendingApprovalUpdated;

        /// <summary>
        /// Starts true, unlike most booleans here, so an untouched instance allows conflicts.
        /// </summary>
        bool bAllowConflicts = true;
        public bool AllowConflicts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAllowConflicts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAllowConflicts = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null, so reading it gives null only if a caller assigns
        /// null.
        /// </summary>
        string strAutomateProcessing = "";
        public string AutomateProcessing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strAutomateProcessing; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strAutomateProcessing = value; }
        }

        /// <summary>
        /// Starts true, so recurring meetings are allowed unless a caller sets otherwise.
        /// </summary>
        bool bAllowRecurringMeetings = true;
        public bool AllowRecurringMeetings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAllowRecurringMeetings; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAllowRecurringMeetings = value; }
        }

        bool bScheduleOnlyDuringWorkHours = false;
        public bool ScheduleOnlyDuringWorkHours
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bScheduleOnlyDuringWorkHours; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bScheduleOnlyDuringWorkHours = value; }
        }

        /// <summary>
        /// Starts true, while ScheduleOnlyDuringWorkHours above starts false.
        /// </summary>
        bool bEnforceSchedulingHorizon = true;
        public bool EnforceSchedulingHorizon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bEnforceSchedulingHorizon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bEnforceSchedulingHorizon = value; }
        }

        /// <summary>
        /// The four int settings from here on start at 0. Setting BookingWindowInDays to 0 leaves
        /// it identical to an untouched instance, so only bIsBookingWindowInDaysUpdated shows
        /// whether that 0 was intended.
        /// </summary>
        int iBookingWindowInDays = 0;
        public int BookingWindowInDays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iBookingWindowInDays; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iBookingWindowInDays = value; }
        }

        /// <summary>
        /// No bounds check: a negative value such as -30 is stored and returned as is.
        /// </summary>
        int iMaximumDurationInMinutes = 0;
        public int MaximumDurationInMinutes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iMaximumDurationInMinutes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iMaximumDurationInMinutes = value; }
        }

        int iMaximumConflictInstances = 0;
        public int MaximumConflictInstances
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iMaximumConflictInstances; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iMaximumConflictInstances = value; }
        }

        /// <summary>
        /// Taken as any int; nothing limits it to a percentage range, so 150 or -5 is kept
        /// unchanged.
        /// </summary>
        int iConflictPercentageAllowed = 0;
        public int ConflictPercentageAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iConflictPercentageAllowed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { iConflictPercentageAllowed = value; }
        }

        /// <summary>
        /// This boolean and every one after it through TentativePendingApproval start false.
        /// </summary>
        bool bForwardRequestsToDelegates = false;
        public bool ForwardRequestsToDelegates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bForwardRequestsToDelegates; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bForwardRequestsToDelegates = value; }
        }

        bool bDeleteAttachments = false;
        public bool DeleteAttachments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bDeleteAttachments; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bDeleteAttachments = value; }
        }

        bool bDeleteComments = false;
        public bool DeleteComments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bDeleteComments; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bDeleteComments = value; }
        }

        bool bDeleteSubject = false;
        public bool DeleteSubject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bDeleteSubject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bDeleteSubject = value; }
        }

        bool bDeleteNonCalendarItems = false;
        public bool DeleteNonCalendarItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bDeleteNonCalendarItems; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bDeleteNonCalendarItems = value; }
        }

        bool bAddOrganizerToSubject = false;
        public bool AddOrganizerToSubject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAddOrganizerToSubject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAddOrganizerToSubject = value; }
        }

        bool bRemovePrivateProperty = false;
        public bool RemovePrivateProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bRemovePrivateProperty; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bRemovePrivateProperty = value; }
        }

        bool bOrganizerInfo = false;
        public bool OrganizerInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bOrganizerInfo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bOrganizerInfo = value; }
        }

        /// <summary>
        /// This boolean and the AdditionalResponse text below are separate fields; setting one does
        /// not change the other.
        /// </summary>
        bool bAddAdditionalResponse = false;
        public bool AddAdditionalResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAddAdditionalResponse; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAddAdditionalResponse = value; }
        }

        /// <summary>
        /// Starts empty; among the flags above there is none named for this text, only
        /// bIsAddAdditionalResponseUpdated for the boolean.
        /// </summary>
        string strAdditionalResponse = "";
        public string AdditionalResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strAdditionalResponse; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strAdditionalResponse = value; }
        }

        bool bTentativePendingApproval = false;
        public bool TentativePendingApproval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bTentativePendingApproval; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bTentativePendingApproval = value; }
        }

        /// <summary>
        /// Starts false, while the two in-policy settings that follow start true.
        /// </summary>
        bool bAllRequestOutOfPolicy = false;
        public bool AllRequestOutOfPolicy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAllRequestOutOfPolicy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAllRequestOutOfPolicy = value; }
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        bool bAllBookInPolicy = true;
        public bool AllBookInPolicy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAllBookInPolicy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAllBookInPolicy = value; }
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        bool bAllRequestInPolicy = true;
        public bool AllRequestInPolicy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bAllRequestInPolicy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bAllRequestInPolicy = value; }
        }

        /// <summary>
        /// The body is empty; the field initializers above run before it, and they alone supply the
        /// defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceMailboxProperties()
        {
        }
    }

    /// <summary>
    /// Unlike most types in this file it has no Serializable attribute.
    /// </summary>
    public class HCExchangeEmailAddresses
    {
        /// <summary>
        /// Both lists start null and the constructor assigns nothing, so after construction they
        /// are still null and a caller must create them before adding entries.
        /// </summary>
        public List<HCExchangeEmailAddress> EmailAddresses = null;
        public List<string> RawEmailAddreses = null;

        /// <summary>
        /// The body is empty, so the string passed in is not stored or parsed here and neither list
        /// is filled from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HCExchangeEmailAddresses(string szEmailAddresses)
        {
        }
    }

    /// <summary>
    /// One address with a primary marker; IsPrimary starts false and nothing here stops several
    /// entries in a list from being marked primary.
    /// </summary>
    public class HCExchangeEmailAddress
    {
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string EmailAddress = "";
        public bool IsPrimary = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HCExchangeEmailAddress()
        {
        }
    }

    /// <summary>
    /// Each field has a default, so a new instance is already a complete disclaimer definition:
    /// enabled, scope Internal, location Append, failure action PrependWrappingDiv, and empty name,
    /// text and sender.
    /// </summary>
    [Serializable]
    public class Disclaimer
    {
        /// <summary>
        /// Name and text start empty; nothing here requires them to be filled before use.
        /// </summary>
        string strDisclaimerName = "";
        string strDisclaimerText = "";
        /// <summary>
        /// Kept as free text; any string is stored, with no check against a fixed set of values.
        /// </summary>
        string strSentToScope = "Internal";
        /// <summary>
        /// Free text like SentToScope, with no check against allowed values.
        /// </summary>
        string strDisclaimerLocation = "Append";
        /// <summary>
        /// Free text as well; no setter compares it with any list of known actions.
        /// </summary>
        string strFailureAction = "PrependWrappingDiv";
        string strFromAddress = "";

        /// <summary>
        /// Starts true, so a new disclaimer is enabled unless a caller turns it off.
        /// </summary>
        bool bEnabled = true;

        public string DisclaimerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strDisclaimerName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strDisclaimerName = value; }
        }

        public string DisclaimerText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strDisclaimerText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strDisclaimerText = value; }
        }

        public string SentToScope
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strSentToScope; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strSentToScope = value; }
        }

        public string DisclaimerLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strDisclaimerLocation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strDisclaimerLocation = value; }
        }

        public string FailureAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strFailureAction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strFailureAction = value; }
        }

        public string FromAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strFromAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strFromAddress = value; }
        }

        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bEnabled = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Disclaimer()
        {
        }
    }

    /// <summary>
    /// Every text field starts empty except SentToScope, which starts as Internal, and the rule
    /// starts enabled.
    /// </summary>
    [Serializable]
    public class BlockedDomainsRule
    {
        string strRuleName = "";
        string strComments = "";
        string strRejectMessageReasonText = "";
        string strSentToScope = "Internal";
        /// <summary>
        /// Starts empty; as with every setter here, any text is accepted unchanged.
        /// </summary>
        string strSentToMemberOf = "";
        /// <summary>
        /// All patterns sit in one string; this class does not split it into separate entries or
        /// check their syntax.
        /// </summary>
        string strFromAddressMatchesPatterns = "";

        /// <summary>
        /// Starts true, like Disclaimer.Enabled.
        /// </summary>
        bool bEnabled = true;

        public string RuleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strRuleName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strRuleName = value; }
        }

        public string Comments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strComments; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strComments = value; }
        }

        public string RejectMessageReasonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strRejectMessageReasonText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strRejectMessageReasonText = value; }
        }

        public string SentToScope
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strSentToScope; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strSentToScope = value; }
        }

        public string SentToMemberOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strSentToMemberOf; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strSentToMemberOf = value; }
        }

        public string FromAddressMatchesPatterns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strFromAddressMatchesPatterns; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strFromAddressMatchesPatterns = value; }
        }

        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bEnabled = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockedDomainsRule()
        {
        }
    }

    /// <summary>
    /// Holds a domain controller name for derived classes through the protected fields and the
    /// public DomainController property.
    /// </summary>
    public class ExchangeBase
    {
        /// <summary>
        /// Starts empty and is the backing field of DomainController, so a derived class that
        /// writes it directly changes what the property returns.
        /// </summary>
        protected string domainControllerValue = "";
        /// <summary>
        /// Protected and separate from domainControllerValue; the DomainController property neither
        /// reads nor writes it, so the two can hold different text.
        /// </summary>
        protected string m_szDCParam = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeBase()
        {
        }

        /// <summary>
        /// Stores and returns the value unchanged, with no trimming or check that a name was given.
        /// </summary>
        public string DomainController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return domainControllerValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { domainControllerValue = value; }
        }
    }

    /// <summary>
    /// Colours and the border are plain strings, so any text is stored unchanged; the colour
    /// defaults are the HTML colour white for the body, header cells and data cells.
    /// </summary>
    [Serializable]
    public class HtmlFormat
    {
        /// <summary>
        /// Starts as the string 0, not a number; nothing here parses or checks it.
        /// </summary>
        string strTableBorder = "0";
        /// <summary>
        /// The spelling Backgroud is used the same way in the field and property names for the
        /// body, header and cell colours.
        /// </summary>
        string strBodyBackgroud = "#FFFFFF";
        string strTHBackgroud = "#FFFFFF";
        string strTDBackgroud = "#FFFFFF";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HtmlFormat()
        {
        }

        /// <summary>
        /// Returns the text as stored; nothing converts it to an int.
        /// </summary>
        public string TableBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strTableBorder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strTableBorder = value; }
        }

        public string BodyBackgroud
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strBodyBackgroud; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strBodyBackgroud = value; }
        }

        public string THBackgroud
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strTHBackgroud; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strTHBackgroud = value; }
        }

        public string TDBackgroud
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strTDBackgroud; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strTDBackgroud = value; }
        }
    }
}
