/*
 * Wraps a list of AdObjectPDto items, a single ObjectDn string and the inherited directory
 * settings, and the list stays null until a caller assigns one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class AdObjectsListPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdObjectsListPDto()
        {
        }
        public IList<AdObjectPDto> Objects {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string ObjectDn {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
