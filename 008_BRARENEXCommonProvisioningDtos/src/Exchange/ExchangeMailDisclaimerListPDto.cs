/*
 * Carries the result of listing mail disclaimers. It inherits the status members of StatusPDto and
 * adds an organization name, a count and the list itself. All three start as null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailDisclaimerListPDto : StatusPDto
    {
        /// <summary>
        /// Held as text, not a number. Nothing here derives it from MailDisclaimers, so the count
        /// and the list only agree if the caller sets both.
        /// </summary>
        private string _TotalCount;
        private string _OrganizationName;
        /// <summary>
        /// Never initialized here, so readers must handle null when nothing was assigned.
        /// </summary>
        private List<ExchangeMailDisclaimerPDto> _MailDisclaimers;

        public ExchangeMailDisclaimerListPDto()
        {
        }

        public string TotalCount
        {
            get
            {
                return _TotalCount;
            }
            set
            {
                _TotalCount = value;
            }
        }

        public string OrganizationName
        {
            get
            {
                return _OrganizationName;
            }
            set
            {
                _OrganizationName = value;
            }
        }

        public List<ExchangeMailDisclaimerPDto> MailDisclaimers
        {
            get
            {
                return _MailDisclaimers;
            }
            set
            {
                _MailDisclaimers = value;
            }
        }
    }
}
