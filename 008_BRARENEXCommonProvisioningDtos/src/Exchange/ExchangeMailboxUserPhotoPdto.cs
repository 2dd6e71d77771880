/*
 * Holds a user email and raw photo bytes, with inherited settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxUserPhotoPdto : ExchangeSettingsPDto
    {
        public string UserEmail { get; set; }

        public byte[] PictuureBytes { get; set; }

        /// <summary>
        /// Starts as true unless a caller assigns false.
        /// </summary>
        public bool IsSet { get; set; } = true;

    }
}
