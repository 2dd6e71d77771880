/*
 * Describes one custom error entry for a website as plain properties over StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class CustomErrorPDto : StatusPDto
    {

        public string WebsiteName { get; set; }
        public string HttpError { get; set; }
        public string Type { get; set; }
        public string Contents { get; set; }
        public string SubCode { get; set; }
        public string WebserverConfigFile { get; set; }
        /// <summary>
        /// OldType and OldContents pair with Type and Contents, so one object can carry two sets of
        /// these values.
        /// </summary>
        public string OldType { get; set; }
        public string OldContents { get; set; }

    }
}
