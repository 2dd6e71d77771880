namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchAdvancePropertiesPDto : StatusPDto
    {
    }
}
