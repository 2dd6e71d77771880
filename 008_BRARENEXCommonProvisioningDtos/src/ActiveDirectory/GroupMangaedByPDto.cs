/*
 * Names a group by ObjectName and ObjectDn and carries a ManagedBy string with it, on top of the
 * inherited directory settings.
 */
using System.Runtime.CompilerServices;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class GroupMangaedByPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupMangaedByPDto()
        {
        }
        /// <summary>
        /// Carries the same Logging tag as AdObjectPDto.ObjectName, keyed "ObjectName".
        /// </summary>
        [global::BRARENEX.Common.Provisioning.Dtos.Exchange.Logging("ObjectName")]
        public string ObjectName {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string ObjectDn {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// A plain string, and this type does not check its form.
        /// </summary>
        public string ManagedBy {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
