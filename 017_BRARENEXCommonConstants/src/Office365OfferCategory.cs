/*
 * Lists Office 365 offer category names as display-style strings. SmallBusiness is the only value
 * that contains a space.
 */
namespace BRARENEX.Common.Constants
{
    public static class Office365OfferCategory
    {
        #region Properties
        public const string Government = "Government";
        public const string Enterprise = "Enterprise";
        public const string SmallBusiness = "Small business";
        public const string Education = "Education";
        #endregion
    }
}
