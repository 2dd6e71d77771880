/*
 * Holds payment markers. Gateway has the same string as Gateway.TransactionKeyVar.
 */
namespace BRARENEX.Common.Constants
{
    public class Payments
    {
        #region Property
        public const string Verified = "verified";
        public const string Gateway = "Gateway";
        #endregion
    }
}
