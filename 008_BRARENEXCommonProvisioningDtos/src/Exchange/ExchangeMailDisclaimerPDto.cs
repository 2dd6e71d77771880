/*
 * Holds one mail disclaimer as settable state layered on ExchangeOrganizationPDto: its text,
 * placement, targeted recipients, fallback behaviour and whether it is turned off. Each property
 * only stores and returns its backing field, with no checks, so values pass through exactly as
 * set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailDisclaimerPDto : ExchangeOrganizationPDto
    {
        /// <summary>
        /// An int, so an instance that never had it assigned reports 0 rather than null.
        /// </summary>
        private int _OrganizationId;
        private string _DisplayName;
        private string _RecipientLocation;
        private string _DisclaimerText;
        /// <summary>
        /// Location, RecipientLocation and FallbackAction are free text, and nothing here limits
        /// them to a fixed set of values.
        /// </summary>
        private string _Location;
        private string _FallbackAction;
        /// <summary>
        /// Defaults to false, so a newly built disclaimer reads as enabled until this is set.
        /// </summary>
        private bool _IsDisabled;

        public ExchangeMailDisclaimerPDto()
        {
        }

        public int OrganizationId
        {
            get
            {
                return _OrganizationId;
            }
            set
            {
                _OrganizationId = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        public string RecipientLocation
        {
            get
            {
                return _RecipientLocation;
            }
            set
            {
                _RecipientLocation = value;
            }
        }

        public string DisclaimerText
        {
            get
            {
                return _DisclaimerText;
            }
            set
            {
                _DisclaimerText = value;
            }
        }

        public string Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
            }
        }

        public string FallbackAction
        {
            get
            {
                return _FallbackAction;
            }
            set
            {
                _FallbackAction = value;
            }
        }

        public bool IsDisabled
        {
            get
            {
                return _IsDisabled;
            }
            set
            {
                _IsDisabled = value;
            }
        }
    }
}
