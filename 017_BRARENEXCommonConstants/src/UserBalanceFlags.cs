/*
 * Upper-case flag strings that name steps updating balances, invoices, billing dates and unbilled
 * amounts, followed by two operation words for adding or subtracting. Several values differ from
 * their member names: for example, UpdateInvoicesStatusToPaid holds UPDATE_INVOICES_STATUS and
 * UpdateAdjustedAmountInPayerCurrency holds UPDATE_INVOICEITEM_ADJUSTED_AMOUNT.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class UserBalanceFlags
    {
        public const String UpdateUserBalance = "UPDATE_BALANCE";
        public const String AdjustInvoices = "ADJUST_INVOICES";
        public const String RecurringUsers = "RECURRING_USERS";
        public const String RecurringInvoice = "RECURRING_INVOICE";
        public const String UpdateInvoiceItemStatus = "UPDATE_INVOICEITEM_STATUS"; 
        public const String UpdateInvoicesStatusToPaid = "UPDATE_INVOICES_STATUS"; 
        public const String UpdateUserBillingDate = "UPDATE_BILLING_DATE"; 
        public const String UpdateUserUnbilledSubscriptionAmount = "UPDATE_UNBILLED_SUBSCRIPTION_AMOUNT"; 
        public const String UpdateUserUnbilledUsageAmount = "UPDATE_UNBILLED_USAGE_AMOUNT";
        public const String GenerateInvoice = "GENERATE_INVOICE"; 
        public const String UpdateAdjustedAmountInPayerCurrency = "UPDATE_INVOICEITEM_ADJUSTED_AMOUNT";

        /// <summary>
        /// Mixed-case operation names; Subract is spelled the same way in the member and the value,
        /// so match it exactly.
        /// </summary>
        public const String Add = "Add";
        public const String Subract = "Subract";
    }
}
