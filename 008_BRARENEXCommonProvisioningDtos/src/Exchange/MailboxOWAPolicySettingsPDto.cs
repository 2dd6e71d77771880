

/*
 * Holds one mailbox's web-access policy settings on top of ExchangeSettingsPDto, as plain
 * properties with no logic.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
        public class MailboxOWAPolicySettingsPDto : ExchangeSettingsPDto
        {
            #region MyRegion

            [Logging("IsActivated")]
            public bool IsActivated{ get; set; }
            /// <summary>
            /// Unlike IsActivated and UserName, this property has no Logging attribute.
            /// </summary>
            public bool OWAEnabled { get; set; }
            public string OwaMailboxPolicy { get; set; }
            [Logging("UserName")]
            public string UserName { get; set; }
            public string DisplayName { get; set; }
            #endregion
        }

}
