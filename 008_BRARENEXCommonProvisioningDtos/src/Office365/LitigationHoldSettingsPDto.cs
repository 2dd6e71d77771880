/*
 * Describes litigation hold settings as public fields rather than properties, with the hold
 * duration held as a string.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class LitigationHoldSettingsPDto : StatusPDto
    {
        public bool LitigationHoldEnabled;

        public string RetentionUrl;

        public string RetentionComment;

        public string LitigationHoldDuration;
    }
}
