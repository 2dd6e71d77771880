/*
 * Holds a resource mailbox's booking and calendar-processing options and inherits status fields
 * from StatusPDto. Most bool options start true and the ints start at 0, so the value alone can't
 * show whether a caller chose it. Next to the options, one public bool field per option records
 * whether it was updated. These fields are separate from the properties, so setting a property
 * never sets its flag.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ResourceMailboxPropertiesPDto : StatusPDto
    {
        /// <summary>
        /// Defaults to true, like every bool property here.
        /// </summary>
        public bool AllowConflicts { get; set; } = true;
        /// <summary>
        /// Stays null until set; its flag is bIsAutomateProcessingUpdated.
        /// </summary>
        public string AutomateProcessing { get; set; }
        public bool AllowRecurringMeetings { get; set; } = true;
        public bool ScheduleOnlyDuringWorkHours { get; set; } = true;
        public bool EnforceSchedulingHorizon { get; set; } = true;
        /// <summary>
        /// These four limits default to 0 and have no range check.
        /// </summary>
        public int BookingWindowInDays { get; set; }
        public int MaximumDurationInMinutes { get; set; }
        public int MaximumConflictInstances { get; set; }
        public int ConflictPercentageAllowed { get; set; }
        public bool ForwardRequestsToDelegates { get; set; } = true;
        public bool DeleteAttachments { get; set; } = true;
        public bool DeleteComments { get; set; } = true;
        public bool DeleteSubject { get; set; } = true;
        public bool DeleteNonCalendarItems { get; set; } = true;
        public bool AddOrganizerToSubject { get; set; } = true;
        public bool RemovePrivateProperty { get; set; } = true;
        public bool OrganizerInfo { get; set; } = true;
        public bool AddAdditionalResponse { get; set; } = true;
        /// <summary>
        /// The only option with no matching update flag.
        /// </summary>
        public string AdditionalResponse { get; set; }
        public bool TentativePendingApproval { get; set; } = true;
        public bool AllRequestOutOfPolicy { get; set; } = true;
        public bool AllBookInPolicy { get; set; } = true;
        public bool AllRequestInPolicy { get; set; } = true;

        /// <summary>
        /// All flags start false and nothing here sets them. There are 22 flags, one for every
        /// option except AdditionalResponse, so a caller must set each flag itself alongside its
        /// property.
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
    }
}
