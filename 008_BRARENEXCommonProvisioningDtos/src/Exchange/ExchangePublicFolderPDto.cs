/*
 * Describes a public folder by identity, type and quota, along with the status members of
 * StatusPDto. Either constructor can build it. The two-argument one fills only Identity and Quota.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePublicFolderPDto: StatusPDto
    {
        private string _PublicFolderType;
        private string _Identity;
        /// <summary>
        /// Kept exactly as the string supplied. It is never parsed or range-checked.
        /// </summary>
        private string _Quota;

        public ExchangePublicFolderPDto()
        {

        }
        /// <summary>
        /// PublicFolderType is not a parameter here, so it stays null until its setter is used.
        /// </summary>
        public ExchangePublicFolderPDto(string identity, string quota)
        {
            _Identity = identity;
            _Quota = quota;
        }

        public string PublicFolderType
        {
            get
            {
                return _PublicFolderType;
            }
            set
            {
                _PublicFolderType = value;
            }
        }

        public string Identity
        {
            get
            {
                return _Identity;
            }
            set
            {
                _Identity = value;
            }
        }

        public string Quota
        {
            get
            {
                return _Quota;
            }
            set
            {
                _Quota = value;
            }
        }
    }
}
