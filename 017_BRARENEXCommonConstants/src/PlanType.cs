/*
 * Names plan record kinds such as plan, sold and purchased, plus a force-delete flag.
 */
namespace BRARENEX.Common.Constants
{
   public class PlanType
    {
        #region Property
        public const string Plan = "plan";
        public const string Sold = "sold";
        public const string Purchased = "purchased";
        public const string PurchaseAPlanDetail = "purchaseaplandetail";
        /// <summary>
        /// This is the only uppercase value in this class.
        /// </summary>
        public const string ForceDeleteSoldPlan = "FORCEDELETE";
        #endregion

    }
}
