/*
 * Holds a single Office 365 report name, for Azure spending.
 */
namespace BRARENEX.Common.Constants
{
    public static class Office365Reports
    {
       #region Properties
        public const string AzureSpendingReport = "AzureSpendingReport";
        #endregion
    }
}
