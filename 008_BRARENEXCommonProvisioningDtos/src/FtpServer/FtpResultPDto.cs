/*
 * Result object on StatusPDto; Exists starts false and Version zero until assigned.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.FtpServer
{
    public class FtpResultPDto: StatusPDto
    {

        public bool Exists
        {
            get;
            set;
        }

        public short Version
        {
            get;
            set;
        }
    }
}
