/*
 * Holds a weekly schedule as public DateTime fields, with two open and close pairs for each day
 * from Monday to Sunday, plus a flag. Nothing here checks that a close time falls after its open
 * time, or that the second pair follows the first.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public class HCLyncResponseGroupBusinessHours
    {
        /// <summary>
        /// Each day's first and second pairs are separate fields. Because DateTime is a value type
        /// and cannot be null, an unset field keeps DateTime.MinValue.
        /// </summary>
        public DateTime MondayOpenTime1;
        public DateTime MondayCloseTime1;
        public DateTime MondayOpenTime2;
        public DateTime MondayCloseTime2;
        public DateTime TuesdayOpenTime1;
        public DateTime TuesdayCloseTime1;
        public DateTime TuesdayOpenTime2;
        public DateTime TuesdayCloseTime2;
        public DateTime WednesdayOpenTime1;
        public DateTime WednesdayCloseTime1;
        public DateTime WednesdayOpenTime2;
        public DateTime WednesdayCloseTime2;
        public DateTime ThursdayOpenTime1;
        public DateTime ThursdayCloseTime1;
        public DateTime ThursdayOpenTime2;
        public DateTime ThursdayCloseTime2;
        public DateTime FridayOpenTime1;
        public DateTime FridayCloseTime1;
        public DateTime FridayOpenTime2;
        public DateTime FridayCloseTime2;
        public DateTime SatudrayOpenTime1;
        public DateTime SatudrayCloseTime1;
        public DateTime SatudrayOpenTime2;
        public DateTime SatudrayCloseTime2;
        public DateTime SundayOpenTime1;
        public DateTime SundayCloseTime1;
        public DateTime SundayOpenTime2;
        public DateTime SundayCloseTime2;
        /// <summary>
        /// A plain bool that reads false until it is set.
        /// </summary>
        public bool IsCustom;
    }
}
