/*
 * Pairs a policy name with an on/off switch, with no base type or logic.
 */
using System;


namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class PolicySettingsPDto
    {
        #region MyRegion

        public bool IsEnabled { get; set; }

        public String PolicyName { get; set; }

        #endregion

    }


}
