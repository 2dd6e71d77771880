namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class NormalizationRulesListPDto : StatusPDto
    {
    }
}
