/*
 * Overrides SkypeBase so that delegate, team-member and forwarding operations go to the
 * 2019-specific HcPowerShell calls. Each delegate or team change hands its status and DTO to
 * Forwarding, which either reads the settings back or wraps the error. Forwarding reads and
 * updates return the HcPowerShell result unchanged.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Worker.Skype
{
    /// <summary>
    /// Skype for Business 2019: delegates, team members and forwarding through the server's own cmdlets;
    /// the delegate and team operations answer the user's forwarding settings after the change.
    /// </summary>
    public class SkypeForBusiness2019 : SkypeBase
    {
        public SkypeForBusiness2019(SkypeServerSettingsPDto settings, HCLogging logger) : base(settings, logger) { }

        private SkypeUserForwardingSettingsPDto Forwarding(StatusPDto status, SkypeUserPDto user)
        {
            // The read-back happens only after a successful change, so the caller sees the
            // post-change settings. On failure no read is made: only ErrorCode and ErrorDesc are
            // copied into an otherwise empty settings object.
            return status.IsSuccess ? GetSkypeUserForwardingSettings(user) : new SkypeUserForwardingSettingsPDto { ErrorCode = status.ErrorCode, ErrorDesc = status.ErrorDesc };
        }

        #region Skype Forwarding Delegates
        public override SkypeUserForwardingSettingsPDto AddSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return Forwarding(HcPowerShell.AddSkypeUserDelegateS4B2019(delegateMember), delegateMember);
        }
        public override SkypeUserForwardingSettingsPDto RemoveSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return Forwarding(HcPowerShell.RemoveSkypeUserDelegateS4B2019(delegateMember), delegateMember);
        }
        public SkypeUserForwardingSettingsPDto GetSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            // This method is not an override, so it can only be reached through a
            // SkypeForBusiness2019 reference. Whether it reads anything depends on the IsSuccess
            // of a default-constructed StatusPDto.
            return Forwarding(new StatusPDto(), delegateMember);
        }
        #endregion

        #region Skype Team
        public override SkypeUserForwardingSettingsPDto AddSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return Forwarding(HcPowerShell.AddSkypeUserTeamMemberS4B2019(teamMember), teamMember);
        }
        public override SkypeUserForwardingSettingsPDto RemoveSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return Forwarding(HcPowerShell.RemoveSkypeUserTeamMemberS4B2019(teamMember), teamMember);
        }
        #endregion

        #region Skype Forwarding
        public override SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettings(SkypeUserPDto user)
        {
            // Forwarding calls this override, so changing it also changes what every delegate and
            // team operation returns.
            return HcPowerShell.GetSkypeUserForwardingSettingsS4B2019(user);
        }
        public override StatusPDto UpdateSkypeUserForwardingSettings(SkypeUserForwardingSettingsPDto user)
        {
            return HcPowerShell.UpdateSkypeUserForwardingSettingsS4B2019(user);
        }
        #endregion
    }
}
