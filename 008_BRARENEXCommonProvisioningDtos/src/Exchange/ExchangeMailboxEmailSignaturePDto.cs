/*
 * Carries a user email and HTML signature text, together with inherited settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxEmailSignaturePDto : ExchangeSettingsPDto
    {
        public string UserEmail { get; set; }

        public string SignatureHTML { get; set; }

        /// <summary>
        /// Both flags start as true, so they stay on unless a caller sets them false.
        /// </summary>
        public bool AutoAdd { get; set; } = true;
        
        public bool AutoAddOnReply { get; set; } = true;

    }
}
