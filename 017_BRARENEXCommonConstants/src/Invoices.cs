/*
 * Defines invoice operation codes and invoice status strings as two separate classes of constants.
 */
namespace BRARENEX.Common.Constants
{
    public class Invoices
    {

        #region Properties

        public const string InvoiceItemNull = "INVOICE_ITEM_NULL";
        public const string UpdateInvoiceId = "UPDATE_INVOICEID";
        public const string UpdateAmountandTax = "INVOICE_AMOUNT_UPDATE";
        public const string UpdateInvoiceStatus = "STATUS_UPDATE";

        #endregion
    }

    public class InvoiceStatus
    {

        #region Properties
        /// <summary>
        /// Status casing varies, as in "Paid" and "partiallypaid". Cancel and Cancelled are also
        /// distinct strings, so case-sensitive matches must use these exact values.
        /// </summary>
        public const string Pending = "Pending";
        public const string Paid = "Paid";
        public const string Partially_Paid = "partiallypaid";
        public const string Due = "due";
        public const string Cancel = "Cancel";
        public const string Cancelled = "cancelled";

        #endregion
    }
}
