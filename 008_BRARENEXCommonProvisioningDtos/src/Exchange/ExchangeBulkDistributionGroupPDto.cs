/*
 * Describes one distribution group in a bulk request: its name, list type, address,
 * administrators, users and incoming message size. It also records per-item result fields
 * (Feasible, IsCreated, ErrorMsg, CResourceId) for whether the group could be or was created.
 */
using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    [Serializable]
    public class ExchangeBulkDistributionGroupPDto
    {
        public string Name
        {
            get;
            set;
        }

        public string ListType
        {
            get;
            set;
        }

        public string EmailAddress
        {
            get;
            set;
        }

        public bool SendInsideOutsideOrg
        {
            get;
            set;
        }

        public IList<string> AdministratorList
        {
            get;
            set;
        }

        public IList<string> UserList
        {
            get;
            set;
        }

        public int IncomingMessageSize
        {
            get;
            set;
        }

        public bool Feasible
        {
            get;
            set;
        }

        public bool IsCreated
        {
            get;
            set;
        }

        public string ErrorMsg
        {
            get;
            set;
        }

        public int CResourceId
        {
            get;
            set;
        }

        public ExchangeBulkDistributionGroupPDto()
        {
        }

        /// <summary>
        /// Sets only Name, ErrorMsg and Feasible. IsCreated and SendInsideOutsideOrg stay false,
        /// the two counts stay 0, and both lists stay null, so callers must assign the lists before
        /// adding to them.
        /// </summary>
        public ExchangeBulkDistributionGroupPDto(string szUser, string m_szErrorMsg, bool bFeasible)
        {
            Name = szUser;
            ErrorMsg = m_szErrorMsg;
            Feasible = bFeasible;
        }
    }
}
