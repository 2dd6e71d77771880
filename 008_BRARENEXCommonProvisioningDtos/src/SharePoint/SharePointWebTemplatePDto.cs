/*
 * A plain record of one site template: identifiers, title, description, category and a hidden
 * flag, with no base class and no status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointWebTemplatePDto
    {
        public string TemplateId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Lcid is held as text here, with no numeric alias.
        /// </summary>
        public string Lcid { get; set; }
        public int ID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DisplayCategory { get; set; }
        public bool IsHidden { get; set; }
    }
}
