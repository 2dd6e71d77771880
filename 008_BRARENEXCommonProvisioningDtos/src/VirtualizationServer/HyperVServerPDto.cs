/*
 * Defines a subtype of VirtualizationServerPDto that adds no members of its own.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class HyperVServerPDto : VirtualizationServerPDto
    {
    }
}
