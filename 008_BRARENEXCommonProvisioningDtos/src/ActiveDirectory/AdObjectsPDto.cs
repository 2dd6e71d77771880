/*
 * Groups AdObjectPDto items with an object type string and an OU path, on top of the inherited
 * directory settings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class AdObjectsPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdObjectsPDto()
        {
        }
        /// <summary>
        /// Declared as IList, so any list implementation can be assigned, and it stays null until
        /// then.
        /// </summary>
        public IList<AdObjectPDto> AdObjects {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string ObjectType {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string OuPath {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
