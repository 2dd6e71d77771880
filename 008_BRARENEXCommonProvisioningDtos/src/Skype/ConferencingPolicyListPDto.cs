namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class ConferencingPolicyListPDto : StatusPDto
    {
    }
}
