/*
 * Carries an organization's OU path, its name and a list of suffix strings, along with the
 * inherited directory settings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationSubOuPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrganizationSubOuPDto()
        {
        }
        public string OrgOuPath {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string OrganizationName {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Null unless assigned, so readers must tell a null list apart from an empty one.
        /// </summary>
        public IList<string> OrganizationSuffixes {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
