/*
 * Holds one Office 365 subscription's offer, quantity, status, renewal and billing details as
 * plain settable properties with no behaviour of its own. Lists of it are carried inside
 * Office365SubscriptionListPDto.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SubscriptionPDto
    {
        [Logging("OfferId")]
        public string OfferId { get; set; }

        public string SubscriptionId { get; set; }

        [Logging("OfferName")]
        public string OfferName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Quantity is an int, so an unset value reads as zero.
        /// </summary>
        [Logging("Quantity")]
        public int Quantity { get; set; }

        public Office365SubscriptionStatus Status { get; set; }

        public bool AutoRenewEnabled { get; set; }

        public DateTime CommitmentEndDate { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime EffectiveStartDate { get; set; }

        public string FriendlyName { get; set; }

        public string ParentSubscriptionId { get; set; }

        [Logging("PartnerId")]
        public string PartnerId { get; set; }

        public string SuspensionReasons { get; set; }

        public string UnitType { get; set; }

        public string BillingCycle { get; set; }

        /// <summary>
        /// These billing dates use DateTimeOffset and keep their offset from UTC, while the
        /// DateTime values above keep only a Kind.
        /// </summary>
        public DateTimeOffset BillingStartDate { get; set; }

        public DateTimeOffset BillingEndDate { get; set; }
    }
}
