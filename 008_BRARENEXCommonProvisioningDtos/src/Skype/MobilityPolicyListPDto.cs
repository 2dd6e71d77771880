namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class MobilityPolicyListPDto : StatusPDto
    {
    }
}
