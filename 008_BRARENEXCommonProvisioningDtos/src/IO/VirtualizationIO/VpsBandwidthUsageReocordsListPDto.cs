/*
 * Wraps a list of bandwidth usage records together with StatusPDto's members, exposed through a
 * plain get/set property.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO
{
    public class VpsBandwidthUsageReocordsListPDto : StatusPDto
    {
        private IList<BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO.VpsBandwidthUsageRecordPDto> _vpsBandwidthRecords;

        /// <summary>
        /// The empty constructor leaves the list null, so callers must assign VpsBandwidthRecords
        /// before adding to it or iterating it.
        /// </summary>
        public VpsBandwidthUsageReocordsListPDto()
        {
        }

        public IList<BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO.VpsBandwidthUsageRecordPDto> VpsBandwidthRecords
        {
            set { _vpsBandwidthRecords = value; }
            get { return _vpsBandwidthRecords; }
        }
    }

   
}
