/*
 * Meeting configuration data. MeetingConfigurationPDto holds one named configuration, and
 * MeetingConfigurationListPDto carries several of them alongside the status members inherited from
 * StatusPDto.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class MeetingConfigurationPDto
    {
        [Logging("Name")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// This and the other two bool settings start true, so a freshly constructed object has
        /// them enabled unless a caller sets them to false.
        /// </summary>
        public bool PstnCallersBypassLobby
        {
            get;
            set;
        } = true;

        public string DesignateAsPresenter
        {
            get;
            set;
        }

        public bool AssignedConferenceTypeByDefault
        {
            get;
            set;
        } = true;

        public bool AdmitAnonymousUsersByDefault
        {
            get;
            set;
        } = true;

        public string LogoURL
        {
            get;
            set;
        }

        public string HelpURL
        {
            get;
            set;
        }

        public string LegalURL
        {
            get;
            set;
        }

        public string CustomFooterText
        {
            get;
            set;
        }
    }

    public class MeetingConfigurationListPDto : StatusPDto
    {
        /// <summary>
        /// A field with no initializer, so it stays null until assigned.
        /// </summary>
        public System.Collections.Generic.List<MeetingConfigurationPDto> MeetingConfiguration;
    }
}
