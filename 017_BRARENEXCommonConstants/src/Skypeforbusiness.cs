/*
 * Names Skype for Business product strings under Resources.SkypeForBusiness.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class SkypeForBusiness
        {
            //Product Names
            public const string SIPDomains = "sipdomains";
            /// <summary>
            /// Its value is communicationusers rather than a word with skype in it, so lookups must
            /// match that exact string.
            /// </summary>
            public const string SkypeUsers = "communicationusers";
            public const string EnterpriseVoice = "enterprisevoice";
            public const string SkypeGroup = "responsegroup";
            public const string SkypeQueue = "responsequeue";
            public const string SkypeWokflow = "skypeworkflow";
        }
    }
}
