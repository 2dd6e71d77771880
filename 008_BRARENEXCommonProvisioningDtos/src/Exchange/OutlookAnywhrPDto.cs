/*
 * OutlookAnywhrPDto holds one server's remote-client connection settings on top of
 * ExchangeOrganizationPDto; OutlookAnywhrListPDto gathers several with a StatusPDto result and a
 * server count.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
        public class OutlookAnywhrPDto : ExchangeOrganizationPDto
        {
            #region MyRegion

            [Logging("HostName")]
            public string HostName { get; set;}
            public int ServerRoleId { get; set; }
            public string CasServer { get; set; }
            [Logging("AuthenticationMode")]
            public string  AuthenticationMode { get; set; }
            public bool SslOffloading { get; set; }
            public string IpAddress { get; set; }
            public string RPCPath { get; set; }

            #endregion

        }


        public class OutlookAnywhrListPDto : StatusPDto
        {

            #region MyRegion

            public OutlookAnywhrListPDto()
            {
                // Starting with an empty list lets callers add entries without a null check.
                OutlookAnywhrList = new List<OutlookAnywhrPDto>();
            }

            public IList<OutlookAnywhrPDto> OutlookAnywhrList { get; set; }
            /// <summary>
            /// Set on its own; nothing ties it to OutlookAnywhrList.Count.
            /// </summary>
            public int ServerCount { get; set; }

            #endregion

        }

}
