/*
 * Fills date templates by replacing *MM and *YY tokens, and masks a billing profile's email,
 * cardholder name, card number and cvv2 contents in log text.
 */
using System;
using BRARENEX.Gateways.DTOs;
using System.Text.RegularExpressions;

namespace BRARENEX.Gateways.Common
{
    public class Helper
    {
        public static string FormatDate(string szDateFormat, string szMonth, string szYear)
        {
            szDateFormat = szDateFormat.Replace("'", "''"); // so you can escape single quotes
            szDateFormat = szDateFormat.Replace("*MM", szMonth.PadLeft(2, '0')).Replace("*YY*YY", szYear);
            // Substring runs even without a *YY token, so a year under four characters throws.
            szDateFormat = szDateFormat.Replace("*YY", szYear.Substring(2, 2));
            return szDateFormat;
        }
        public static string FormatDate(string szDateFormat, string szYear)
        {
            szDateFormat = szDateFormat.Replace("'", "''"); // so you can escape single quotes
            szDateFormat = szDateFormat.Replace("*YY*YY", szYear);
            szDateFormat = szDateFormat.Replace("*YY", szYear.Substring(2, 2));
            return szDateFormat;
        }

        public static string RemoveSensitiveDataFromLogStr(string logStr, BillingProfileDto user)
        {
            var removeText = logStr;
            if (!string.IsNullOrEmpty(user.EmailAddress))
                removeText = removeText.Replace(user.EmailAddress, user.EmailAddress.Substring(0, 1) + "...");
            if (!string.IsNullOrEmpty(user.CardHolderName))
                removeText = removeText.Replace(user.CardHolderName, user.CardHolderName.Substring(0, 1) + "...");
            if (user.CreditCardNo != null && user.CreditCardNo.Length > 4)
                removeText = removeText.Replace(user.CreditCardNo, user.CreditCardNo.Substring(user.CreditCardNo.Length - 4).PadLeft(16, '*'));
            // Greedy .* masks everything from the first <cvv2> to the last </cvv2> on a line.
            removeText = Regex.Replace(removeText, @"(<cvv2>)(.*)(</cvv2>)", m => m.Groups[1].Value + "***" + m.Groups[3].Value);
            return removeText;
        }
    }
}
