/*
 * Extends the group settings with a list admin, a type, and send and receive size limits, all held
 * as strings.
 */
using BRARENEX.Common.Constants;
using System;
using Newtonsoft.Json;




namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeDistributionGroupPDto : ExchangeGroupSettingPDto
    {
        #region Constructor(s)		

        public ExchangeDistributionGroupPDto()
        {
        }

        /// <summary>
        /// Hands listName and emailAddress to the base constructor, which stores them as ListName
        /// and EmailAddress, then sets ListAdmin and Type, while the size limits stay null.
        /// </summary>
        public ExchangeDistributionGroupPDto(string listName, string emailAddress, string listAdmin, string type) : base(listName, emailAddress)
        {
            ListAdmin = listAdmin;
            Type = type;
        }

        #endregion
        #region Public Properties

        public string ListAdmin { get; set; }
        public string Type { get; set; }
        public string MaxReceiveSize { get; set; }
        public string MaxSendSize { get; set; }

        #endregion
    }	
}
