/*
 * Wraps a list of ExchangeDistributionGroupPDto entries together with the status fields inherited
 * from StatusPDto.
 */
using BRARENEX.Common.Constants;
using System.Collections.Generic;
using Newtonsoft.Json;




namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeDistributionGroupListPDto : StatusPDto
    {
        public ExchangeDistributionGroupListPDto()
        {
        }

        #region Public Properties

        public List<ExchangeDistributionGroupPDto> GroupList { get; set; }

        #endregion
    }
}
