/*
 * Holds one workflow's settings: its name, URIs and numbers, its language and type, manager URIs,
 * business hours, holidays, and the call actions for the default, holiday and non-business-hours
 * cases. These are built from the business-hours, call-action and holiday classes. Every member is
 * a public settable property with no checks, so the nested objects and the holiday list stay null
 * until assigned.
 */
using System;
using System.Collections.ObjectModel;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public class HCLyncResponseWorkflowSettings
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string PrimarySIPUri { get; set; }
        public string LineUri { get; set; }
        public string DisplayNumber { get; set; }
        public string Language { get; set; }
        public string WorkflowType { get; set; }
        public string ApplicationService { get; set; }
        public bool IsActive { get; set; }
        public bool IsManaged { get; set; }
        public string[] ManagersByUri { get; set; }
        /// <summary>
        /// UseDefaultBusinessHours and BusinessHours are separate properties, and setting one does
        /// not change the other.
        /// </summary>
        public bool UseDefaultBusinessHours { get; set; }
        public bool IsAnonymous { get; set; }
        public HCLyncResponseGroupBusinessHours BusinessHours { get; set; }
        public string CustomMusicOnHoldFile { get; set; }
        public HCLyncResponseGroupCallAction DefaultAction { get; set; }
        public HCLyncResponseGroupCallAction HolidayAction { get; set; }
        public Collection<HCLyncResponseGroupHoliday> HolidayList { get; set; }
        public HCLyncResponseGroupCallAction NonBusinessHoursAction { get; set; }
        public string TimeZone { get; set; }
        public bool EnabledForFederation { get; set; }
        public string MusicOnHoldFilePath { get; set; }
    }
}
