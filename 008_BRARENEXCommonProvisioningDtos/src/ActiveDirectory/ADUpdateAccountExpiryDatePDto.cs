/*
 * Holds the inputs for changing an account's expiry: the OU, SMTP address and object DN, an expiry
 * time and two flags.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ADUpdateAccountExpiryDatePDto : ActiveDirectorySettingsPDto
    {
        public string OU { get; set; }
        public string SmtpAddress { get; set; }
        public DateTime ExpiryDateTime { get; set; }
        /// <summary>
        /// Starts true, as RequirePasswordOnNextLogon does, unless the caller sets it to false.
        /// </summary>
        public bool SetToNeverExpire { get; set; } = true;
        public string ObjectDn { get; set; }
        public bool RequirePasswordOnNextLogon { get; set; } = true;
    }
}
