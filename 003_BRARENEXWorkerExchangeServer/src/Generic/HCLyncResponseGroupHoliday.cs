/*
 * Names one holiday with a start and an end DateTime. Nothing here requires EndDate to fall on or
 * after StartDate.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public class HCLyncResponseGroupHoliday
    {
        public string Name
        {
            get;
            set;
        }
        public DateTime StartDate
        {
            get;
            set;
        }
        public DateTime EndDate
        {
            get;
            set;
        }
    }
}
