/*
 * Three activity labels, written as readable phrases, for subscriptions being added and for their
 * status or quantity changing.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class Office365Activity
    {
        public const String AddSubscriptions = "Subscriptions Added";

        public const String UpdateSubscriptionStatus = "Subscription Status Updated";

        public const String UpdateSubscriptionQuantity = "Subscription Quantity Updated";
    }
}
