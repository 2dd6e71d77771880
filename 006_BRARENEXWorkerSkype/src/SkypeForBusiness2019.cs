using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Worker.Skype
{
    /// <summary>
    /// Every operation here returns null, so callers must treat a null result as "no settings or
    /// status returned" rather than dereference it.
    /// </summary>
    public class SkypeForBusiness2019 : SkypeBase
    {
        #region Skype Forwarding Delegates
        public override SkypeUserForwardingSettingsPDto AddSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return null;
        }
        public override SkypeUserForwardingSettingsPDto RemoveSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return null;
        }
        /// <summary>
        /// Not an override, so it is reachable only through a SkypeForBusiness2019 reference, not
        /// through SkypeBase.
        /// </summary>
        public SkypeUserForwardingSettingsPDto GetSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return null;
        }
        #endregion

        #region Skype Team
        public override SkypeUserForwardingSettingsPDto AddSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return null;
        }
        public override SkypeUserForwardingSettingsPDto RemoveSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return null;
        }
        #endregion

        #region Skype Forwarding
        public override SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettings(SkypeUserPDto user)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than a StatusPDto, so a caller cannot tell success from failure by
        /// the result.
        /// </summary>
        public override StatusPDto UpdateSkypeUserForwardingSettings(SkypeUserForwardingSettingsPDto user)
        {
            return null;
        }
        #endregion
    }
}
