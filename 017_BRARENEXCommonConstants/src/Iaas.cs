/*
 * String keys for infrastructure billing and usage-file work. Most are upper-case flags that name
 * update or lookup steps over usage files, billing details and virtual-machine usage. A later
 * group uses PascalCase names for loading cloud details. Member names do not always match their
 * values: UpdateLastParedTime holds UPDATE_LAST_PARSED_TIME and UpdateProcessingLockAssumed holds
 * UPDATE_FILE_LOCK_FOR_PROCESSING, so search by value as well as by name.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class Iaas
    {
        public const String UpdateCurrFileDetails = "UPDATE_CURRENT_FILE_DETAILS";
        public const String UpdatePrevFileDetails = "UPDATE_PREV_FILE_DETAILS";
        public const String AllUsersBillingDetail = "ALL_USERS_BILLING_DETAIL";
        public const String UserBillingDetail = "USER_BILLING_DETAIL";
        public const String MachineBillingDetail = "MACHINE_BILLING_DETAIL";
        public const String UpdateFileSeekValue = "UPDATE_SEEKVALUE";
        public const String UpdateFileSize = "UPDATE_FILESIZE";
        public const String UpdateFileSeekCrc32 = "UPDATE_SEEKCRC32";
        public const String UpdateLastParedTime = "UPDATE_LAST_PARSED_TIME";
        public const String UpdateProcessingLockAssumed = "UPDATE_FILE_LOCK_FOR_PROCESSING";
        public const String UpdateUnIdentifiedAmount = "UPDATE_UNIDENTIFY_AMOUNT_ROWS";
        public const String AllUnParsedVmUsageDataRecords = "ALL_VM_USAGE_DATA";
        public const String UpdateVmUsageId = "UPDATE_VM_USAGE_ID";
        public const String UpdateRoundingError = "UPDATE_ROUNDING_ERROR";
        public const String UnbilledVms = "ALL_UNBILLED_VMS";
        public const String GetUsersMultipler = "USAGE_MULTIPLIER";
        public const String GetConsumedSoldPlan = "CONSUMED_SOLDPLAN";
        public const String BucketFileClose = "FILE_CLOSE";
        /// <summary>
        /// From here the values are PascalCase and equal the member name, unlike the upper-case
        /// flags above.
        /// </summary>
        public const String ValidateCredentials = "ValidateCredentials";
        public const String LoadSubscriptionsDetail = "LoadSubscriptionsDetail";
        public const String LoadNetworkResourceDetail = "LoadNetworkResourceDetail";
        public const String LoadVirtualNetworkDetail = "LoadVirtualNetworkDetail";
        public const String LoadPublisherDetails = "LoadPublisherDetails";
        public const String LoadOfferDetails = "LoadOfferDetails";
        public const String LoadSkusDetails = "LoadSkusDetails";
        /// <summary>
        /// This value is upper-case again and is spelled differently from the member name, so copy
        /// the string rather than rebuild it from the name.
        /// </summary>
        public const String SingleServerWithRepoFlag = "SINGLSERVERWITHREPOSITORIES";
    }
}
