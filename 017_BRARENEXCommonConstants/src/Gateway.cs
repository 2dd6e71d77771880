/*
 * Holds payment-gateway string codes: a variable key and the status values that a gateway result
 * is compared against.
 */
namespace BRARENEX.Common.Constants
{
    public class Gateway
    {
        #region Property
        public const string TransactionKeyVar = "Gateway";
        public class PaymentStatus
        {
            /// <summary>
            /// Values mix casing, so exact comparisons must match case.
            /// </summary>
            public const string Error = "xx";
            public const string Success = "Approved";
            public const string Failed = "Failed";
            public const string Pending = "pending";
            public const string Paid = "paid";
            public const string Declined = "declined";
        }
        #endregion
    }
}
