/*
 * Adds nothing: the fields of ApplicationPoolProcessInfoPDto under another type name.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class ProcessInfoPDto : ApplicationPoolProcessInfoPDto
    {
    }
}
