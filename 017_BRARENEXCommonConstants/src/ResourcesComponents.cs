/*
 * Holds the BaseOsType token string under Resources.ResourcesComponents.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class ResourcesComponents
        {
            //Token
            public const string BaseOsType = "BaseOsType";
        }
    }
}
