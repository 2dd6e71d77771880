using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    // Not [Serializable]: its base StatusPDto is a plain data contract, and a serializable type cannot derive from one.
    public class MemberListPDto : StatusPDto
    {
        /// <summary>
        /// Null until assigned, so an empty member list and an unset one are different states.
        /// </summary>
        public List<string> Members
        {
            get;
            set;
        }
    }
}
