/*
 * Holds an OU, an SMTP address, an expiry date-time and a never-expire flag, with inherited
 * settings.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeUpdateAccountExpiryDatePDto : ExchangeSettingsPDto
    {
        [Logging("OU")]
        public string OU { get; set; }

        [Logging("SmtpAddress")]
        public string SmtpAddress { get; set; }

        /// <summary>
        /// Being a struct, this holds DateTime.MinValue if never assigned, and it has no Logging
        /// attribute.
        /// </summary>
        public DateTime ExpiryDateTime { get; set; }

        [Logging("SetToNeverExpire")]
        public bool SetToNeverExpire { get; set; }

    }
}
