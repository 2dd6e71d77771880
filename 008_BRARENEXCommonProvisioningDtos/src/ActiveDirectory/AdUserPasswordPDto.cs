/*
 * Bundles the data for a password operation on one user: the UserName, OuPath and UserDn strings,
 * the password as a plain string, and a flag about the next logon, with the inherited directory
 * settings.
 */
using System.Runtime.CompilerServices;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class AdUserPasswordPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdUserPasswordPDto()
        {
        }
        public string UserName {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string OuPath {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string Password {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string UserDn {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Defaults to false, so a request that leaves it unset does not require a password at next
        /// logon.
        /// </summary>
        public bool RequirePasswordOnNextLogon {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
