

/*
 * Carries four content-filtering switches on top of ExchangeSettingsPDto; it only stores values
 * and runs no logic.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
        public class ContentFilterPDto : ExchangeSettingsPDto
        {
            #region MyRegion
            
            [Logging("EnableContentFiltering")]
            public bool  EnableContentFiltering { get; set; }
            /// <summary>
            /// Unlike its three sibling flags, this one has no Logging attribute.
            /// </summary>
            public bool DisableContentFilteringAgent{ get; set; }
            [Logging("EnableConFilForExternalMessages")]
            public bool EnableConFilForExternalMessages { get; set; }
            [Logging("EnableConFilForInternalMessages")]
            public bool EnableConFilForInternalMessages { get; set; }

            #endregion
        }

}
