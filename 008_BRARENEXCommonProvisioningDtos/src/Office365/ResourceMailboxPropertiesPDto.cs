/*
 * Carries a resource mailbox's booking settings as auto-properties, alongside public bIs...Updated
 * boolean fields named after most of them. Nothing in the class links a flag to its property:
 * assigning a value leaves its flag at its default of false. Code that fills this object must
 * therefore set each matching flag itself, and code that reads it must check the flags to tell an
 * assigned value from an untouched default such as false, 0 or null.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ResourceMailboxPropertiesPDto : StatusPDto
    {
        public bool AllowConflicts { get; set; }
        /// <summary>
        /// Kept as free text, and nothing here limits it to particular values.
        /// </summary>
        public string AutomateProcessing { get; set; }
        public bool AllowRecurringMeetings { get; set; }
        public bool ScheduleOnlyDuringWorkHours { get; set; }
        public bool EnforceSchedulingHorizon { get; set; }
        public int BookingWindowInDays { get; set; }
        public int MaximumDurationInMinutes { get; set; }
        public int MaximumConflictInstances { get; set; }
        public int ConflictPercentageAllowed { get; set; }
        public bool ForwardRequestsToDelegates { get; set; }
        public bool DeleteAttachments { get; set; }
        public bool DeleteComments { get; set; }
        public bool DeleteSubject { get; set; }
        public bool DeleteNonCalendarItems { get; set; }
        public bool AddOrganizerToSubject { get; set; }
        public bool RemovePrivateProperty { get; set; }
        public bool OrganizerInfo { get; set; }
        public bool AddAdditionalResponse { get; set; }
        /// <summary>
        /// Unlike every other property, AdditionalResponse has no matching bIs...Updated field
        /// below.
        /// </summary>
        public string AdditionalResponse { get; set; }
        public bool TentativePendingApproval { get; set; }
        public bool AllRequestOutOfPolicy { get; set; }
        public bool AllBookInPolicy { get; set; }
        public bool AllRequestInPolicy { get; set; }

        /// <summary>
        /// These are public fields rather than properties, so under Newtonsoft.Json's default
        /// settings they are serialized alongside the property values; their order differs from the
        /// order of the properties.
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
    }
}
