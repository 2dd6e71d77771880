/*
 * Input for organization statistics: the organization's OU path and a count-only flag, along with
 * the inherited directory settings.
 */
using System.Runtime.CompilerServices;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationStatsInputPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrganizationStatsInputPDto()
        {
        }
        public string OrgOuPath {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Defaults to false when a caller leaves it unset.
        /// </summary>
        public bool OnlyTotalCount {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
