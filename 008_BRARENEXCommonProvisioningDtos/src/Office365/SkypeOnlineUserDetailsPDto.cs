/*
 * Declares no members of its own: a separate type with exactly the fields of
 * SkypeOnlineSettingsPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineUserDetailsPDto : SkypeOnlineSettingsPDto
    {
    }
}
