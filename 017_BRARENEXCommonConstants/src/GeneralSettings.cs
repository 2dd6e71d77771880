/*
 * Holds a settings key for the panel URL and a sales mailto link.
 */
namespace BRARENEX.Common.Constants
{
    public class GeneralSettings
    {
        #region Property
        public const string PanelUrl = "PanelUrl";
        public const string MailTo = "mailto:sales@vendor.example";
        #endregion
    }
}
