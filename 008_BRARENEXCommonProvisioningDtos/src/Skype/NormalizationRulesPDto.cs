namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class NormalizationRulesPDto : SkypeServerSettingsPDto
    {
    }
}
